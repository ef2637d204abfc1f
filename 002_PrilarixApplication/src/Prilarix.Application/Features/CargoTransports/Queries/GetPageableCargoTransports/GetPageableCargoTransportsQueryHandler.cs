/*
 * Builds the query behind the pageable cargo transport list by filling in the hooks of the generic
 * pageable handler. GetFilteredQuery takes the base query, which keeps rows whose IsActive equals
 * the request's, and narrows it with the request's optional filters. FilterExpression supplies the
 * search condition that the base handler applies through ForSearchTerm, and GetOrderBy picks the
 * sort column. The base handler counts the filtered, searched query for the total and only then
 * orders and pages it, so none of these methods count or page on their own.
 */
using Prilarix.Application.Extensions;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Domain.Enums;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetPageableCargoTransports
{
    public class GetPageableCargoTransportsQueryHandler : GetPageableQueryHandler<CargoTransportEntity, GetPageableCargoTransportsQuery, CargoTransportViewModel>
    {
        public GetPageableCargoTransportsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        protected override IQueryable<CargoTransportEntity> GetFilteredQuery(GetPageableCargoTransportsQuery request)
        {
            // The LIKE pattern is built once, outside the expression tree. A GrossWeight of "3000"
            // becomes "%3000%", which matches a weight whose text is 3000 and also one like 13000.
            var grossWeight = request.GrossWeight?.ToLikeExpression();
            // AddedBy must not be null, since ToList is called on it. An empty list turns the
            // creator filter off, and a non-empty one keeps rows whose CreatedBy is in the list.
            var addedBy = request.AddedBy.ToList();

            // Each Where keeps every row when its filter is unset. ArrivalDate compares date parts
            // only, so a transport that arrived in the afternoon still matches a date-only value
            // for that day. TransportType "Trailer" keeps CargoType from Truck3Axles upward and
            // "Container" keeps the types below it. Any other value, null included, applies no
            // type filter.
            return base.GetFilteredQuery(request)
                .Include(p => p.Photos)
                .Include(p => p.Cargo)
                .Where(p => request.CargoId != null ? p.CargoId == request.CargoId : true)
                .Where(p => request.ProjectId != null ? p.Cargo.ProjectId == request.ProjectId : true)
                .Where(p => request.ArrivalDate != null ? p.Arrived.Date == request.ArrivalDate.Value.Date : true)
                .Where(p => grossWeight != null ? EF.Functions.Like(p.GrossWeight.ToString(), grossWeight) : true)
                .Where(p => request.Status != null ? p.Status == request.Status : true)
                .Where(p => addedBy.Count > 0 ? addedBy.Contains(p.CreatedBy) : true)
                .Where(p => request.TransportType == "Trailer" ? p.CargoType >= CargoType.Truck3Axles
                    : request.TransportType == "Container" ? p.CargoType < CargoType.Truck3Axles : true);
        }

        /// <summary>
        /// A row matches when any non-null text column, or the text of ShippingDate or Arrived, is
        /// LIKE the given pattern. The null checks keep null columns from taking part.
        /// </summary>
        protected override Expression<Func<CargoTransportEntity, bool>> FilterExpression(string word)
        {
            return c => (c.Transport != null && EF.Functions.Like(c.Transport, word)) ||
                        (EF.Functions.Like(c.ShippingDate.ToString(), word)) ||
                        (c.Shipment != null && EF.Functions.Like(c.Shipment, word)) ||
                        (EF.Functions.Like(c.Arrived.ToString(), word)) ||
                        (c.SealNr != null && EF.Functions.Like(c.SealNr, word)) ||
                        (c.ShippingTo != null && EF.Functions.Like(c.ShippingTo, word));
        }

        protected override IQueryable<CargoTransportEntity> GetOrderBy(IQueryable<CargoTransportEntity> query, string orderBy, bool desc)
        {
            // Lower-casing makes the column name case-insensitive. Null or an unknown name falls
            // to the default arm, which sorts by Created ascending and ignores desc.
            orderBy = orderBy?.ToLower();
            var result = orderBy switch
            {
                "transport" => desc ? query.OrderByDescending(_ => _.Transport) : query.OrderBy(_ => _.Transport),
                "shipment" => desc ? query.OrderByDescending(_ => _.Shipment) : query.OrderBy(_ => _.Shipment),
                "type" => desc ? query.OrderByDescending(_ => _.Type) : query.OrderBy(_ => _.Type),
                "trucknr" => desc ? query.OrderByDescending(_ => _.TruckNr) : query.OrderBy(_ => _.TruckNr),
                "cmr" => desc ? query.OrderByDescending(_ => _.CMR) : query.OrderBy(_ => _.CMR),
                "tare" => desc ? query.OrderByDescending(_ => _.Tare) : query.OrderBy(_ => _.Tare),
                "net" => desc ? query.OrderByDescending(_ => _.Net) : query.OrderBy(_ => _.Net),
                "grossweight" => desc ? query.OrderByDescending(_ => _.GrossWeight) : query.OrderBy(_ => _.GrossWeight),
                "sealnr" => desc ? query.OrderByDescending(_ => _.SealNr) : query.OrderBy(_ => _.SealNr),
                "shippingto" => desc ? query.OrderByDescending(_ => _.ShippingTo) : query.OrderBy(_ => _.ShippingTo),
                "info" => desc ? query.OrderByDescending(_ => _.Info) : query.OrderBy(_ => _.Info),
                "status" => desc ? query.OrderByDescending(_ => _.Status) : query.OrderBy(_ => _.Status),
                "cargotype" => desc ? query.OrderByDescending(_ => _.CargoType) : query.OrderBy(_ => _.CargoType),
                _ => query.OrderBy(_ => _.Created),
            };
            return result;
        }
    }
}
