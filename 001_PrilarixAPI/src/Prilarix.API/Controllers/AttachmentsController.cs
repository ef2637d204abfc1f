/*
 * Exposes attachment reads over HTTP as two GET actions. Each binds query-string values into a
 * request object and passes it to ExecuteRequest from the base controller, which sends it through
 * the mediator and turns the response's status code into the matching HTTP result.
 */
using Prilarix.Application.Features.Attachments.Queries.DownloadAttachment;
using Prilarix.Application.Features.Attachments.Queries.GetAttachments;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Attachments;
using Prilarix.Application.Models.Labels;
using Microsoft.AspNetCore.Mvc;

namespace Prilarix.API.Controllers
{
    /// <summary>
    /// Inherits the api/[controller] route and the ApiController behavior from BaseApiController,
    /// so the actions answer at api/Attachments/list and api/Attachments/download.
    /// </summary>
    public class AttachmentsController : BaseApiController
    {
        /// <response code="200">Returns the list of attachments</response>
        /// <response code="404">If the item is null</response>  
        [HttpGet("list")]
        [ProducesResponseType(typeof(BaseResponse<LabelViewModel>), 200)]
        [ProducesResponseType(typeof(BaseResponse<LabelViewModel>), 404)]
        public async Task<ActionResult<BaseResponse<IEnumerable<AttachmentViewModel>>>> GetAttachmentsList([FromQuery] GetAttachmentsQuery request)
            => await ExecuteRequest(request);

        /// <response code="200">Returns the list of attachments</response>
        /// <response code="404">If the item is null</response>  
        [HttpGet("download")]
        [ProducesResponseType(typeof(BaseResponse<LabelViewModel>), 200)]
        [ProducesResponseType(typeof(BaseResponse<LabelViewModel>), 404)]
        public async Task<ActionResult<BaseResponse<IEnumerable<AttachmentViewModel>>>> DownloadAttachments([FromQuery] DownloadAttachmentsQuery request)
            => await ExecuteRequest(request);
    }
}
