/*
 * Requests a single code by identifier, reusing the generic by-id query.
 */
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Codes;

namespace Prilarix.Application.Features.Codes.Queries.GetCodeById
{
    public class GetCodeByIdQuery : GetByIdQuery<CodeViewModel>
    {
    }
}
