using Prilarix.Application.Features.Codes.Queries.GetCodeById;
using Prilarix.Application.Features.Codes.Queries.GetPageableCodes;
using Prilarix.Application.Features.Codes.Queries.GetSelectableCodes;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Codes;
using Microsoft.AspNetCore.Mvc;

namespace Prilarix.API.Controllers
{
    /// <summary>
    /// Route and [ApiController] come from BaseApiController, giving api/Codes. Each action hands
    /// its query to ExecuteRequest, so the HTTP status follows the handler's StatusCode: NotFound
    /// gives 404, and any code not mapped there gives 400. The {Id} route value binds to the
    /// query's Id property through [FromRoute].
    /// </summary>
    public class CodesController : BaseApiController
    {
        /// <summary>
        /// Get Code
        /// </summary>
        /// <param name="request"></param>
        /// <response code="200">Returns the Code</response>
        /// <response code="404">If the item is null</response>  
        [HttpGet("{Id}")]
        public async Task<ActionResult<BaseResponse<CodeViewModel>>> GetCodeById([FromRoute] GetCodeByIdQuery request)
            => await ExecuteRequest(request);

        /// <summary>
        /// Get pageable codes
        /// </summary>
        /// <param name="request"></param>
        /// <response code="200">Returns the Code</response>
        /// <response code="404">If the item is null</response>  
        [HttpGet("pageable")]
        [ProducesResponseType(typeof(BaseResponse<PaginationResult<CodeViewModel>>), 200)]
        public async Task<ActionResult<BaseResponse<PaginationResult<CodeViewModel>>>> GetPageableCodes([FromQuery] GetPageableCodesQuery request)
            => await ExecuteRequest(request);

        /// <summary>
        /// Get names and ids for combobox
        /// </summary>
        /// <param name="request"></param>
        /// <response code="200">Returns the Code</response>
        /// <response code="404">If the item is null</response>  
        [HttpGet("selectable")]
        [ProducesResponseType(typeof(BaseResponse<IEnumerable<SelectlistResult>>), 200)]
        public async Task<ActionResult<BaseResponse<IEnumerable<SelectlistResult>>>> GetSelectableCodes([FromQuery] GetSelectableCodesQuery request)
            => await ExecuteRequest(request);
    }
}
