/*
 * Counts a section's active labels and, among them, those that need photos but have no active
 * photo, and returns both with OK.
 */
namespace Prilarix.Application.Features.Labels.Queries.GetStats;

public class GetStatsQueryHandler : BaseQueryHandler<LabelEntity, GetStatsQuery, LabelsCountModel>
{
    public GetStatsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
    {
    }

    public override async Task<BaseResponse<LabelsCountModel>> Handle(
        GetStatsQuery request,
        CancellationToken cancellationToken)
    {
        // The filtered Include loads only active photos, so a label whose photos are all inactive
        // counts as having none.
        var labels = await DbSet.Include(x => x.Photos.Where(p => p.IsActive))
            .Where(x => x.SectionId == request.SectionId && x.IsActive)
            .ToListAsync(cancellationToken);
        // Example: three labels, where one needs photos and has none active and another does not
        // need photos and has none, give Count 3 and CountWithoutPhotos 1.
        var model = new LabelsCountModel
        {
            Count = labels.Count,
            CountWithoutPhotos = labels.Count(x => x.Photos.Count == 0 && x.PhotosNeeded)
        };
        return new BaseResponse<LabelsCountModel>(HttpStatusCode.OK, model);
    }
}
