/*
 * Response wrappers that carry an HTTP status, an optional error text and, in the generic form,
 * typed content.
 */
using System.Net;

namespace Prilarix.Application.Features.Common;

public class BaseResponse
{
    public BaseResponse(HttpStatusCode statusCode, string error = null!)
    {
        // Any status below 400 counts as success, so 200, 204 and 3xx codes give true while 400 or
        // 404 give false.
        IsSuccess = statusCode < HttpStatusCode.BadRequest;
        StatusCode = statusCode;
        Error = error;
    }

    public bool IsSuccess { get; set; }
    public HttpStatusCode StatusCode { get; set; }
    public string Error { get; set; }
}

public class BaseResponse<TContent> : BaseResponse
{
    public BaseResponse(HttpStatusCode statusCode, TContent content, string error = null!) : base(statusCode, error)
    {
        IsSuccess = statusCode < HttpStatusCode.BadRequest;
        StatusCode = statusCode;
        Content = content;
        Error = error;
    }

    public TContent Content { get; set; }
}
