/*
 * Request type for a pageable list of codes returned as CodeViewModel; all its request fields come
 * from the generic pageable query.
 */
using MediatR;
using AutoMapper;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Codes;

namespace Prilarix.Application.Features.Codes.Queries.GetPageableCodes
{
    public class GetPageableCodesQuery : GetPageableQuery<CodeViewModel>
    { }
}
