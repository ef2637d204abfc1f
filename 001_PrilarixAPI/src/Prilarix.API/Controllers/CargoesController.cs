/*
 * Reads cargo data through the mediator: one cargo by route Id, a paged list, and id/name pairs
 * for a selection box. Each action sends its bound request object and returns the BaseResponse
 * as-is.
 */
using Prilarix.Application.Features.Cargoes.Queries.GetCargoById;
using Prilarix.Application.Features.Cargoes.Queries.GetPageableCargoes;
using Prilarix.Application.Features.Cargoes.Queries.GetSelectableCargoes;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Cargoes;
using Microsoft.AspNetCore.Mvc;

namespace Prilarix.API.Controllers
{
    /// <summary>
    /// Uses the same prefix as the base class, so these actions live under api/Cargoes. The literal
    /// pageable and selectable routes take priority over {Id}.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class CargoesController : BaseApiController
    {
        /// <summary>
        /// Get cargo
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet("{Id}")]
        public async Task<ActionResult<BaseResponse<CargoViewModel>>> GetCargoById([FromRoute] GetCargoByIdQuery request)
        {
            var response = await Mediator.Send(request);

            // Converted implicitly to ActionResult, so the status code carried in the response
            // body is not applied to the HTTP reply.
            return response;
        }

        /// <summary>
        /// Get pageable cargo list
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns> 
        [HttpGet("pageable")]
        public async Task<ActionResult<BaseResponse<PaginationResult<CargoViewModel>>>> GetPageableCargoes([FromQuery] GetPageableCargoesQuery request)
        {
            BaseResponse<PaginationResult<CargoViewModel>> response = await Mediator.Send(request);

            return response;
        }

        /// <summary>
        /// Get cargo name and ids for combobox
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet("selectable")]
        public async Task<ActionResult<BaseResponse<IEnumerable<SelectlistResult>>>> GetSelectableCargoes([FromQuery] GetSelectableCargoesQuery request)
        {
            BaseResponse<IEnumerable<SelectlistResult>> response = await Mediator.Send(request);
            return response;
        }
    }
}
