/*
 * Requests one section by id, returned as a SectionViewModel through the shared get-by-id query.
 */
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Sections;

namespace Prilarix.Application.Features.Sections.Queries.GetSectionById;

public class GetSectionByIdQuery : GetByIdQuery<SectionViewModel>
{
}
