/*
 * MediatR request bases answered by BaseResponse or BaseResponse<TResponse>, with AddHistory off
 * by default.
 */
using MediatR;

namespace Prilarix.Application.Features.Common;

public class BaseRequest : IRequest<BaseResponse>
{
    public bool AddHistory { get; set; } = false;
}

public class BaseRequest<TResponse> : IRequest<BaseResponse<TResponse>>
{
    public bool AddHistory { get; set; } = false;
}
