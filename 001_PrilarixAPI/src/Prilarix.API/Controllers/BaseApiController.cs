/*
 * Shared base for the API controllers: it resolves the MediatR sender for the current request,
 * sends request objects through it, and converts the result. It either reads the BaseResponse
 * status code or wraps a returned byte array as a file. Derived controllers inherit the route
 * prefix and ApiController conventions declared here.
 */
using Prilarix.Application.Features.Common;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Net;

namespace Prilarix.API.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class BaseApiController : ControllerBase
    {
        private ISender _mediator;

        /// <summary>
        /// Resolved lazily from the request's service provider on first use and cached in the
        /// field, so later calls on the same controller instance reuse it.
        /// </summary>
        protected ISender Mediator => _mediator ?? (_mediator = HttpContext.RequestServices.GetRequiredService<ISender>());

        /// <summary>
        /// Execute request with output response
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        protected async Task<ActionResult<BaseResponse<TResponse>>> ExecuteRequest<TResponse>(IRequest<BaseResponse<TResponse>> request)
        {
            var response = await Mediator.Send(request);
            // Only OK, Created, Accepted, NotFound and BadRequest are mapped; any other status,
            // such as 500, also goes out as 400. Created is given an empty location.
            return response.StatusCode switch
            {
                HttpStatusCode.OK => Ok(response),
                HttpStatusCode.Created => Created("", response),
                HttpStatusCode.Accepted => Accepted(response),
                HttpStatusCode.NotFound => NotFound(response),
                HttpStatusCode.BadRequest => BadRequest(response),
                _ => BadRequest(response),
            };
        }

        /// <summary>
        /// Execute request without output response, handle only statuscode and message
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        protected async Task<ActionResult<BaseResponse>> ExecuteRequest(IRequest<BaseResponse> request)
        {
            var response = await Mediator.Send(request);
            return response.StatusCode switch
            {
                HttpStatusCode.OK => Ok(response),
                HttpStatusCode.Created => Created("", response),
                HttpStatusCode.Accepted => Accepted(response),
                HttpStatusCode.NotFound => NotFound(response),
                HttpStatusCode.BadRequest => BadRequest(response),
                _ => BadRequest(response),
            };
        }

        protected async Task<ActionResult> ExecuteFileReturnQuery(IRequest<byte[]> request, string contentType)
        {
            var response = await Mediator.Send(request);
            // No status mapping happens here: the bytes go out as-is with the content type the
            // caller passed.
            return File(response, contentType);
        }
    }
}
