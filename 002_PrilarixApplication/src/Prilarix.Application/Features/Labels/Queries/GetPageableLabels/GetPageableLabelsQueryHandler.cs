/*
 * Lists a section's labels, filtered by a search term and ordered either in the database or in
 * memory as a parent-child tree. GetResultAsync loads the search-filtered, ordered query into
 * memory. For code or createDate ordering of active labels with no search term, it regroups them
 * using GetFirstPart, GetLastPart and the recursive Sort. It then maps every loaded entity and
 * pairs the result with the count of the filtered query. GetFilteredQuery and FilterExpression are
 * overrides for the base handler, and GetOrderBy is applied here.
 */
namespace Prilarix.Application.Features.Labels.Queries.GetPageableLabels;

public class GetPageableLabelsQueryHandler : GetPageableQueryHandler<LabelEntity, GetPageableLabelsQuery, LabelViewModel>
{
    public GetPageableLabelsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
    {
    }


    /// <summary>
    /// Appends label, then walks its children depth first in the order they appear in entities, so
    /// each child follows its parent and comes before the parent's next sibling. Example: root R
    /// with children C1 and C2, where C1 has child D, gives R, C1, D, C2.
    /// </summary>
    private List<LabelEntity> Sort(
        List<LabelEntity> list, List<LabelEntity> entities,
        LabelEntity label)
    {
        var entries = entities.Where(x => x.ParentLabelId == label.Id).ToList();
        list.Add(label);

        foreach (var item in entries)
        {
            // The same list instance is passed down and returned, so reassigning it keeps the
            // accumulated order.
            list = Sort(list, entities, item);
        }

        return list;
    }

    protected override async Task<PaginationResult<LabelViewModel>> GetResultAsync(GetPageableLabelsQuery request)
    {
        var queryTotal = GetSearchTermFilteredQuery(request);

        // Known columns sort in the database, while an unknown or null OrderBy leaves the query
        // unsorted. "createDate" lowercases to "createdate", which no case matches, so for that
        // value the code-based tree order below is the only ordering.
        var entities = await GetOrderBy(queryTotal, request.OrderBy, request.Desc).ToListAsync();

        // custom sorting by code
        if ((request.OrderBy?.ToLower() == "code" || request.OrderBy == "createDate") && request.IsActive &&
            request.SearchTerm == null)
        {
            // Orders by the text before the trailing digits and then by the numeric suffix, giving
            // A2, A10, B1 instead of the string order A10, A2, B1. Sort keeps this order among
            // siblings.
            entities = entities.OrderBy(item => GetFirstPart(item)).ThenBy(item => GetLastPart(item)).ToList();

            // Sorting
            var list = new List<LabelEntity>();
            // A label is a root when it has no parent or its parent is not among the loaded
            // labels, so a child of a filtered-out parent appears at top level. Only labels
            // reachable from a root are placed in the list.
            var rootLabels = entities.Where(x => x.ParentLabelId == null || entities.All(p => p.Id != x.ParentLabelId)).ToList();
            foreach (var item in rootLabels)
            {
                list = Sort(list, entities, item);
            }

            entities = list;
            // Reversing flips the whole tree sequence, which puts children ahead of their parent;
            // createDate ordering is not reversed here.
            if (request.OrderBy?.ToLower() == "code" && request.Desc)
            {
                entities.Reverse();
            }
        }

        // The total counts the search-filtered query regardless of any in-memory regrouping. The
        // count is started before mapping and awaited afterwards.
        var totalTask = queryTotal.CountAsync();
        var result = Mapper.Map<IEnumerable<LabelViewModel>>(entities);
        entities.Clear();
        var total = await totalTask;

        return new PaginationResult<LabelViewModel>(result, total);
    }

    protected override IQueryable<LabelEntity> GetFilteredQuery(GetPageableLabelsQuery request)
    {
        // Base filtering is applied first, then related data is loaded with each label and the
        // query is restricted to the requested section.
        return base.GetFilteredQuery(request)
            .Include(x => x.Section)
            .Include(x => x.CodeType)
            .Include(x => x.Photos)
            .Include(x => x.ParentLabel)
            .Include(x => x.RightIcon)
            .Include(x => x.LeftIcon)
            .Where(x => x.SectionId.Equals(request.SectionId));
    }


    protected override Expression<Func<LabelEntity, bool>> FilterExpression(string word)
    {
        // A label matches when Code matches, or when any non-null Description, Tag or
        // GeneratedCodeFilepath matches. The null checks keep Like away from null columns, and
        // word is used as the LIKE pattern as given.
        return c => EF.Functions.Like(c.Code, word)
                    || c.Description != null && EF.Functions.Like(c.Description, word)
                    || c.Tag != null && EF.Functions.Like(c.Tag, word)
                    || c.GeneratedCodeFilepath != null && EF.Functions.Like(c.GeneratedCodeFilepath, word);
    }

    protected override IQueryable<LabelEntity> GetOrderBy(
        IQueryable<LabelEntity> query,
        string orderBy,
        bool desc)
    {
        orderBy = orderBy?.ToLower();
        // Keys are compared in lower case. "code" sorts by length first, so A2 (2 characters)
        // precedes A10 (3 characters) in ascending order. Unmatched keys return the query
        // unchanged.
        return orderBy switch
        {
            "lp" => desc ? query.OrderByDescending(_ => _.Lp) : query.OrderBy(_ => _.Lp),
            "created" => desc ? query.OrderByDescending(_ => _.Created) : query.OrderBy(_ => _.Created),
            "createdby" => desc ? query.OrderByDescending(_ => _.CreatedBy) : query.OrderBy(_ => _.CreatedBy),
            "lastmodified" => desc ? query.OrderByDescending(_ => _.LastModified) : query.OrderBy(_ => _.LastModified),
            "lastmodifiedby" => desc
                ? query.OrderByDescending(_ => _.LastModifiedBy)
                : query.OrderBy(_ => _.LastModifiedBy),
            "code" => desc
                ? query.OrderByDescending(_ => _.Code.Length).ThenByDescending(_ => _.Code)
                : query.OrderBy(_ => _.Code.Length).ThenBy(_ => _.Code),
            "description" => desc ? query.OrderByDescending(_ => _.Description) : query.OrderBy(_ => _.Description),
            "tag" => desc ? query.OrderByDescending(_ => _.Tag) : query.OrderBy(_ => _.Tag),
            "generatedcodefilepath" => desc
                ? query.OrderByDescending(_ => _.GeneratedCodeFilepath)
                : query.OrderBy(_ => _.GeneratedCodeFilepath),

            "prnt" => desc ? query.OrderByDescending(_ => _.PrintingCount) : query.OrderBy(_ => _.PrintingCount),
            "pic" => desc ? query.OrderByDescending(_ => _.Photos.Count) : query.OrderBy(_ => _.Photos.Count),
            "photosneeded" => desc ? query.OrderByDescending(_ => _.PhotosNeeded) : query.OrderBy(_ => _.PhotosNeeded),
            _ => query
        };
    }

    // Extract the first part (string part) of the input
    private static string GetFirstPart(LabelEntity input)
    {
        // The lazy prefix leaves the trailing digits to the second group. "AB 12" gives "AB" after
        // trimming, "AB" gives "AB", and "42" gives an empty string.
        var match = Regex.Match(input.Code, @"^(.*?)(\d*)$");
        return match.Success ? match.Groups[1].Value.Trim() : input.Code;
    }

    // Extract the last part (integer part) of the input
    private static int GetLastPart(LabelEntity input)
    {
        // Reads trailing digits only, so "AB12" gives 12. Codes without trailing digits, or with
        // digits too large for int, get -1 and sort before numbered codes that share their prefix.
        var match = Regex.Match(input.Code, @"\d+$");
        return match.Success && int.TryParse(match.Value, out var result) ? result : -1;
    }
}
