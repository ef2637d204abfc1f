/*
 * An employee holding only the inherited key and audit fields.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class EmployeeEntity : BaseAuditableEntity
{
}
