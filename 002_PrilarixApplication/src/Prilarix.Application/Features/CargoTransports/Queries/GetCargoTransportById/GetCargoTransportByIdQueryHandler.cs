/*
 * Looks up one cargo transport by Id, together with its cargo and active photos, and maps it to a
 * view model. It then adds the summed weight of the active packing-list entries linked to that
 * transport. The result is wrapped in a BaseResponse with status OK, or NotFound when there is no
 * match.
 */
using AutoMapper;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Net;
using Prilarix.Persistance.Context;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Domain.Entities;
using Prilarix.Infrastructure.Configuration;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetCargoTransportById;

public class GetCargoTransportByIdQueryHandler : GetByIdQueryHandler<CargoTransportEntity,
    GetCargoTransportByIdQuery, CargoTransportViewModel>
{
    private readonly FilesConfiguration _filesConfig;

    public GetCargoTransportByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper, IOptions<FilesConfiguration> filesConfig)
        : base(dbContext, mapper)
    {
        _filesConfig = filesConfig.Value;
    }

    /// <summary>
    /// There is no IsActive filter on the transport itself, so inactive transports are still found.
    /// Only photos are limited to active ones, through a filtered Include.
    /// </summary>
    protected override IQueryable<CargoTransportEntity> GetFilteredQuery(GetCargoTransportByIdQuery request)
    {
        return DbSet
            .Include(p => p.Cargo)
            .Include(p => p.Photos.Where(x => x.IsActive));
    }

    public override async Task<BaseResponse<CargoTransportViewModel>> Handle(GetCargoTransportByIdQuery request, CancellationToken cancellationToken)
    {
        var entity = await GetFilteredQuery(request)
            .FirstOrDefaultAsync(x => x.Id.Equals(request.Id), cancellationToken);

        if (entity != null)
        {
            // This second database query runs only when the transport exists. If there are no
            // matching packing-list rows, the weight sums to zero.
            var totalTransportWeight = await DbContext.PackingList.Where(x => x.TransportId == request.Id && x.IsActive).Select(x => x.Weight).SumAsync(cancellationToken);

            var result = Mapper.Map<CargoTransportViewModel>(entity);
            
            // TotalWeight is assigned after mapping, so it replaces any value the mapper produced.
            result.TotalWeight = totalTransportWeight;

            return new BaseResponse<CargoTransportViewModel>(HttpStatusCode.OK,
                result, null);
        }
        else
        {
            return new BaseResponse<CargoTransportViewModel>(HttpStatusCode.NotFound, null,
                $"Object of type \"{typeof(CargoTransportEntity).Name}\" with Id = {request.Id} was not found.");
        }
    }
}
