/*
 * Supplies the cargo-transport specifics to the generic photos-by-Id handler. The query is
 * narrowed to the requested transport and loads only its active photos. The directory for
 * transport photos comes from the TransportsPath setting, which is bound through IOptions.
 */
using AutoMapper;
using Prilarix.Application.Features.Common.Queries.GetPhotosById;
using Prilarix.Application.Models.Photos;
using Prilarix.Domain.Entities;
using Prilarix.Infrastructure.Configuration;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetCargoTransportPhotos;

public class GetCargoTransportPhotosQueryHandler
    : GetPhotosByIdQueryHandler<CargoTransportEntity, GetCargoTransportPhotosQuery>
{
    private readonly FilesConfiguration _filesConfig;

    public GetCargoTransportPhotosQueryHandler(
        IPrilarixDbContext dbContext,
        IMapper mapper,
        IOptions<FilesConfiguration> filesConfig)
        : base(dbContext, mapper)
    {
        _filesConfig = filesConfig.Value;
    }

    /// <summary>
    /// The handler extends the base query instead of replacing it, then adds the filtered Include
    /// and restricts the results to the requested Id.
    /// </summary>
    protected override IQueryable<CargoTransportEntity> GetFilteredQuery(GetCargoTransportPhotosQuery request)
    {
        return base.GetFilteredQuery(request)
            .Include(x => x.Photos.Where(p => p.IsActive.Equals(true)))
            .Where(x => x.Id == request.Id);
    }

    /// <summary>
    /// Returns the configured transports folder for the base handler to use for photo files.
    /// </summary>
    public override string SetDirectory()
    {
        return _filesConfig.TransportsPath;
    }
}
