/*
 * Exports active cargo transports as CSV bytes. The rows come from GetResult on the base handler,
 * which is inherited and not overridden here. This class supplies three overrides of that handler.
 * GetFilteredQuery narrows rows by optional ids and arrival day. FilterExpression gives a LIKE
 * search over text and date columns. GetOrderBy picks a sort column.
 * GenerateCargoTransportCsvModel puts a header row first, maps each entity, and hands the whole
 * list to the CSV service, which turns it into the returned byte array.
 */
using Prilarix.Domain.Entities;
using MediatR;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq.Expressions;
using Prilarix.Persistance.Context;
using AutoMapper;
using Prilarix.Application.Features.FileActions;
using System.Collections.Generic;
using System.Linq;
using Prilarix.Application.Services.CsvService;
using Prilarix.Application.Models.Cargoes;

namespace Prilarix.Application.Features.CargoTransports.Commands.ExportCargoTransportsToCsv
{
    public class ExportCargoTransportsToCsvCommandHandler : ExportToFileBaseHandler<CargoTransportEntity, ExportCargoTransportsToCsvCommand, byte[]>
    {
        private readonly ICsvService _csvService;

        public ExportCargoTransportsToCsvCommandHandler(IPrilarixDbContext dbContext, IMapper mapper, ICsvService csvService) : base(dbContext, mapper)
        {
            _csvService = csvService;
        }

        /// <summary>
        /// All the work runs synchronously, and Task.FromResult only wraps the finished bytes to
        /// fit the async signature.
        /// </summary>
        public override async Task<byte[]> Handle(ExportCargoTransportsToCsvCommand request, CancellationToken cancellationToken)
        {
            byte[] csv = _csvService.ToCsv(GenerateCargoTransportCsvModel(request));
            return await Task.FromResult(csv);
        }

        /// <summary>
        /// The result always has at least one element, the header row, so an empty query still
        /// yields a list of one.
        /// </summary>
        private List<CargoTransportCsvViewModel> GenerateCargoTransportCsvModel(ExportCargoTransportsToCsvCommand request)
        {
            var cargoTransportsCsvViewModel = new List<CargoTransportCsvViewModel>();

            // The header is an ordinary model whose string properties hold their own names. The
            // column labels therefore reach the CSV service as the first data row, and a new
            // property needs a matching label here.
            var cargoTransportLabelCsv = new CargoTransportCsvViewModel
            {
                Transport = "Transport",
                ShippingDate = "ShippingDate",
                Shipment = "Shipment",
                Type = "Type",
                Arrived = "Arrived",
                TruckNr = "TruckNr",
                TrailerNr = "TrailerNr",
                CMR = "CMR",
                CargoType = "CargoType",
                ContainerNr = "ContainerNr",
                Tare = "Tare",
                Net = "Net",
                GrossWeight = "GrossWeight",
                SealNr = "SealNr",
                Status = "Status",
                LoadComplete = "LoadComplete",
                ShippingTo = "ShippingTo",
                PhotosCount = "PhotosCount",
                Info = "Info",
                Id = "Id",
                CreatedBy = "CreatedBy",
                Created = "Created",
                CargoProjectId = "CargoProjectId",
                CargoId = "CargoId",
                DriversName = "DriversName",
                Departure = "Departure",
                PackingType = "PackingType",
                CountryOfOrigin = "CountryOfOrigin",
                PortOfLoading = "PortOfLoading",
                PortOfDischarge = "PortOfDischarge",
                Shipper = "Shipper",
            };

            cargoTransportsCsvViewModel.Add(cargoTransportLabelCsv);

            // ToList runs the query once before mapping starts.
            foreach (var queryItem in GetResult(request).ToList())
            {
                // Each entity is mapped twice, first to CargoTransportViewModel and then to the
                // CSV model, so AutoMapper needs a map for both steps.
                var cargoTransportViewModel = Mapper.Map<CargoTransportViewModel>(queryItem);
                var cargoTransportCsvViewModel = Mapper.Map<CargoTransportCsvViewModel>(cargoTransportViewModel);

                cargoTransportsCsvViewModel.Add(cargoTransportCsvViewModel);
            }
            return cargoTransportsCsvViewModel;
        }

        protected override IQueryable<CargoTransportEntity> GetFilteredQuery(ExportCargoTransportsToCsvCommand request)
        {
            // Each optional filter tests its request value inside the expression. When the value
            // is null the predicate is just true and every row passes. ProjectId is matched
            // through the included Cargo navigation. ArrivalDate compares date parts only, so an
            // arrival at 17:30 on the requested day matches a request for that day at any time.
            var query = DbSet.Where(x => x.IsActive == true)
                .Include(p => p.Photos)
                .Include(p => p.Cargo)
                .Where(p => request.CargoId != null ? p.CargoId == request.CargoId : true)
                .Where(p => request.ProjectId != null ? p.Cargo.ProjectId == request.ProjectId : true)
                .Where(p => request.CargoTransportId != null ? p.Id == request.CargoTransportId : true)
                .Where(p => request.ArrivalDate != null ? p.Arrived.Date == request.ArrivalDate.Value.Date : true);

            return query;
        }

        protected override Expression<Func<CargoTransportEntity, bool>> FilterExpression(string word)
        {
            // The word goes to LIKE as given, and no wildcards are added here. Nullable text
            // columns are null-checked before matching. ShippingDate and Arrived are turned to
            // strings first, so they match on their text form.
            return c => (c.Transport != null && EF.Functions.Like(c.Transport, word)) ||
                        (EF.Functions.Like(c.ShippingDate.ToString(), word)) ||
                        (c.Shipment != null && EF.Functions.Like(c.Shipment, word)) ||
                        (EF.Functions.Like(c.Arrived.ToString(), word)) ||
                        (c.SealNr != null && EF.Functions.Like(c.SealNr, word)) ||
                        (c.ShippingTo != null && EF.Functions.Like(c.ShippingTo, word));
        }

        protected override IQueryable<CargoTransportEntity> GetOrderBy(IQueryable<CargoTransportEntity> query, string orderBy, bool desc)
        {
            // Matching ignores case, so "GrossWeight" with desc true gives OrderByDescending on
            // GrossWeight. A null or unknown name falls to the default, which sorts by Created
            // ascending whatever desc says.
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
