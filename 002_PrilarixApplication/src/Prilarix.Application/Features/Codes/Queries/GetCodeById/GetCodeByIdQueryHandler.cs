/*
 * Looks up a CodeEntity by id and returns it as a CodeViewModel, relying entirely on the generic
 * GetByIdQueryHandler base with the context and mapper passed through.
 */
using AutoMapper;
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Codes;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;

namespace Prilarix.Application.Features.Codes.Queries.GetCodeById
{
    public class GetCodeByIdQueryHandler : GetByIdQueryHandler<CodeEntity, GetCodeByIdQuery, CodeViewModel>
    {
        public GetCodeByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }
    }
}
