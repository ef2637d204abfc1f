/*
 * Returns a label's active photos together with their file contents read from disk. Handle loads
 * the label through GetFilteredQuery, which narrows the query to the requested Id and includes
 * only active photos. It then reads each photo file from the folder that SetDirectory returns and
 * flags whether that photo has active comments.
 */
namespace Prilarix.Application.Features.Labels.Queries.GetLabelPhotos;

public class GetLabelPhotosQueryHandler : GetPhotosByIdQueryHandler<LabelEntity, GetLabelPhotosQuery>
{
    private readonly FilesConfiguration _filesConfig;

    public GetLabelPhotosQueryHandler(IPrilarixDbContext dbContext, IMapper mapper,
        IOptions<FilesConfiguration> filesConfig) : base(dbContext, mapper)
    {
        _filesConfig = filesConfig.Value;
    }

    public override async Task<BaseResponse<IEnumerable<PhotoViewModel>>> Handle(GetLabelPhotosQuery request,
        CancellationToken cancellationToken)
    {
        // A label that is missing or filtered out yields null, which leads to the NotFound
        // response below.
        var entity = await GetFilteredQuery(request).FirstOrDefaultAsync(x => x.Id.Equals(request.Id), cancellationToken);
        if (entity != null)
        {
            var photos = entity.Photos.ToList();
            List<PhotoViewModel> result = new();
            if (photos.Count > 0)
            {
                var uploadsFolder = SetDirectory();

                foreach (var photo in photos)
                {
                    // A photo whose file is absent from the folder is skipped silently, so the
                    // result can hold fewer items than the label has active photos.
                    if (File.Exists(Path.Combine(uploadsFolder, photo.FileName)))
                    {
                        // This runs one database check per file found on disk, and only active
                        // comments count.
                        var hasComments = DbContext.Comments.Any(x => x.IsActive && x.PhotoId == photo.Id);
                        var fileBytes = await File.ReadAllBytesAsync(
                            Path.Combine(uploadsFolder, photo.FileName));

                        var photoViewModel = new PhotoViewModel
                        {
                            Id = photo.Id,
                            Name = photo.FileName,
                            FileBytes = fileBytes,
                            HasComments = hasComments,
                        };

                        result.Add(photoViewModel);
                    }
                }
            }

            // A label with no active photos, or with none present on disk, still gets OK with an
            // empty list.
            return new BaseResponse<IEnumerable<PhotoViewModel>>(HttpStatusCode.OK, result);
        }

        return new BaseResponse<IEnumerable<PhotoViewModel>>(HttpStatusCode.NotFound, null,
            $"Object of type \"{typeof(LabelEntity).Name}\" with Id = {request.Id} was not found.");
    }

    /// <summary>
    /// The filtered Include drops inactive photos from the loaded collection, so Handle never sees
    /// them.
    /// </summary>
    protected override IQueryable<LabelEntity> GetFilteredQuery(GetLabelPhotosQuery request)
    {
        return base.GetFilteredQuery(request)
            .Include(x => x.Photos.Where(p => p.IsActive.Equals(true)))
            .Where(x => x.Id == request.Id);
    }

    /// <summary>
    /// Photo reads use the label-photo folder taken from FilesConfiguration.
    /// </summary>
    public override string SetDirectory()
    {
        return _filesConfig.LabelPhotosPath;
    }
}
