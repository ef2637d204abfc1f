/*
 * Generic request for one item by Id, with its response type as a parameter.
 */
namespace Prilarix.Application.Features.Common.Queries.GetById
{
    public class GetByIdQuery<TResponse> : BaseIdentifiableRequest<TResponse>
    {
    }
}
