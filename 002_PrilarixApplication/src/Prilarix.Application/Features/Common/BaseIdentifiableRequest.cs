/*
 * Request bases that carry a settable Guid Id, one with a plain response and one whose response
 * wraps TResponse.
 */
using System;
using Prilarix.Application.Interfaces;

namespace Prilarix.Application.Features.Common
{
    public class BaseIdentifiableRequest : BaseRequest, IIdentifiable
    {
        public Guid Id { get; set; }
    }

    public class BaseIdentifiableRequest<TResponse> : BaseRequest<TResponse>, IIdentifiable
    {
        public Guid Id { get; set; }
    }
}
