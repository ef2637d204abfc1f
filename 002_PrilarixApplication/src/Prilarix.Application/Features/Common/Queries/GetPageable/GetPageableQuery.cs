/*
 * Paging, sorting and search parameters shared by list requests. By default a request asks for
 * page 1 of 10 active rows, with Desc off.
 */
namespace Prilarix.Application.Features.Common.Queries.GetPageable
{
    public class GetPageableQuery<TResponse> : BaseRequest<PaginationResult<TResponse>>
    {
        public string? SearchTerm { get; set; }
        public string? OrderBy { get; set; }
        public bool Desc { get; set; }
        public bool IsActive { get; set; } = true;
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;
    }
}
