/*
 * Loads one cargo by id together with its customer, its project and only its active transports,
 * through a filtered Include; the inherited handler runs the lookup itself.
 */
using Prilarix.Application.Models.Cargoes;

namespace Prilarix.Application.Features.Cargoes.Queries.GetCargoById
{
    public class GetCargoByIdQueryHandler : GetByIdQueryHandler<CargoEntity, GetCargoByIdQuery, CargoViewModel>
    {
        public GetCargoByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        protected override IQueryable<CargoEntity> GetFilteredQuery(GetCargoByIdQuery request)
        {
            return base.GetFilteredQuery(request)
                .Include(x => x.Customer)
                .Include(x => x.Project)
                .Include(x => x.Transports.Where(t => t.IsActive));
        }
    }
}
