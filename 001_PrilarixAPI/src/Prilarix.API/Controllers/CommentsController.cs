/*
 * Returns the comments for a photo or for an attachment, each chosen by the Id in the route and
 * fetched through the mediator.
 */
using Prilarix.Application.Features.Comments.Queries.GetCommentsForAttachment;
using Prilarix.Application.Features.Comments.Queries.GetCommentsForPhoto;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Comments;
using Microsoft.AspNetCore.Mvc;

namespace Prilarix.API.Controllers
{
    /// <summary>
    /// Through the base class prefix, the actions are routed as api/Comments/{Id} for photos and
    /// api/Comments/attachments/{Id} for attachments.
    /// </summary>
    public class CommentsController : BaseApiController
    {
        /// <summary>
        /// Get Comments
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet("{Id}")]
        public async Task<ActionResult<BaseResponse<IEnumerable<CommentViewModel>>>> GetCommentsForPhoto([FromRoute] GetCommentsForPhotoQuery request)
        {
            var response = await Mediator.Send(request);
            // Returned without ExecuteRequest, so the HTTP status stays 200 regardless of the
            // StatusCode inside the response.
            return response;
        }

        /// <summary>
        /// Get Comments
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet("attachments/{Id}")]
        public async Task<ActionResult<BaseResponse<IEnumerable<CommentViewModel>>>> GetCommentsForAttachment([FromRoute] GetCommentsForAttachmentQuery request)
        {
            var response = await Mediator.Send(request);
            return response;
        }
    }
}
