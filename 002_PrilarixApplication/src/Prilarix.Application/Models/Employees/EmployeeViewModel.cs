/*
 * Empty internal class with no members, visible only inside this assembly.
 */
namespace Prilarix.Application.Models.Employees;

internal class EmployeeViewModel
{
}
