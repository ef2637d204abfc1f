/*
 * Returns every active transport of one cargo as a lightweight preview item, ordered by status and
 * wrapped in an OK response.
 */
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Persistance.Context;
using MediatR;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetTransportList
{
    public class GetTransportListQuery : IRequest<BaseResponse<List<CargoTransportPreviewListViewModel>>>
    {
        public Guid CargoId { get; set; }
    }

    /// <summary>
    /// Reads the context directly as a MediatR handler without the generic pageable base, so no
    /// paging, search or sorting options apply.
    /// </summary>
    public class GetTransportListQueryHandler : IRequestHandler<GetTransportListQuery, BaseResponse<List<CargoTransportPreviewListViewModel>>>
    {
        private readonly IPrilarixDbContext _dbContext;

        public GetTransportListQueryHandler(IPrilarixDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<BaseResponse<List<CargoTransportPreviewListViewModel>>> Handle(
            GetTransportListQuery request, CancellationToken cancellationToken)
        {
            // Only rows with IsActive true are loaded, and the whole result is loaded into memory
            // before the copy below.
            var transports = await _dbContext.CargoTransports.Where(x => x.CargoId == request.CargoId && x.IsActive == true).OrderBy(x => x.Status).ToListAsync();
            List<CargoTransportPreviewListViewModel> vm = new();

            if (transports is not null)
            {
                foreach (var t in transports)
                {
                    // Fields are copied by hand, so a new preview property stays unset until it is
                    // assigned here.
                    var oneVm = new CargoTransportPreviewListViewModel()
                    {
                        Transport = t.Transport,
                        TruckNr = t.TruckNr,
                        TrailerNr = t.TrailerNr,
                        Status = t.Status,
                        ShippingDate = t.ShippingDate,
                        Id = t.Id
                    };
                    vm.Add(oneVm);
                }
            }

            // The status is OK even when the cargo has no active transports, and in that case the
            // list is empty.
            return new BaseResponse<List<CargoTransportPreviewListViewModel>>(HttpStatusCode.OK, vm);

        }
    }
}
