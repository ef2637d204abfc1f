/*
 * Returns the photos of one entity as byte arrays, read from the folder the subclass gives through
 * SetDirectory. Photos whose file is not on disk are skipped without an error. The entity comes
 * from the inherited GetFilteredQuery, so an unknown or inactive Id gets the base 404 response.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Features.Common.Queries.GetPhotosById
{
    public abstract class GetPhotosByIdQueryHandler<TEntity, TRequest>
        : GetByIdQueryHandler<TEntity, TRequest, IEnumerable<PhotoViewModel>>
        where TEntity : BaseAuditableEntity, IHasPhotos
        where TRequest : GetByIdQuery<IEnumerable<PhotoViewModel>>
    {
        protected GetPhotosByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        public abstract string SetDirectory();

        public override async Task<BaseResponse<IEnumerable<PhotoViewModel>>> Handle(TRequest request, CancellationToken cancellationToken)
        {
            var entity = await GetFilteredQuery(request).FirstOrDefaultAsync(x => x.Id.Equals(request.Id), cancellationToken);
            if (entity == null)
            {
                return NotFound(request);
            }

            var uploadsFolder = SetDirectory();
            var result = new List<PhotoViewModel>();
            // Each photo costs one file read and a separate Comments query. HasComments is true
            // when at least one active comment points at the photo.
            foreach (var photo in entity.Photos)
            {
                var path = Path.Combine(uploadsFolder, photo.FileName);
                if (File.Exists(path))
                {
                    result.Add(new PhotoViewModel
                    {
                        Id = photo.Id,
                        Name = photo.FileName,
                        FileBytes = await File.ReadAllBytesAsync(path, cancellationToken),
                        HasComments = DbContext.Comments.Any(x => x.IsActive && x.PhotoId == photo.Id),
                    });
                }
            }

            return new BaseResponse<IEnumerable<PhotoViewModel>>(HttpStatusCode.OK, result);
        }
    }
}
