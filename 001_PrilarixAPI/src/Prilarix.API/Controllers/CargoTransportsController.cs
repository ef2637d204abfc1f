/*
 * Serves cargo transport data: a single lookup, a preview list, paged lists of transports and
 * their photos, and CSV and PDF exports. Route and query values bind into request objects that are
 * sent through the mediator. Most actions return the BaseResponse directly. The photo list goes
 * through ExecuteRequest for status mapping, and the exports go through ExecuteFileReturnQuery to
 * return bytes.
 */
using Prilarix.Application.Features.CargoTransports.Commands.ExportCargoTransportsToCsv;
using Prilarix.Application.Features.CargoTransports.Commands.ExportCargoTransportsToPdf;
using Prilarix.Application.Features.CargoTransports.Queries.GetCargoTransportById;
using Prilarix.Application.Features.CargoTransports.Queries.GetCargoTransportPhotos;
using Prilarix.Application.Features.CargoTransports.Queries.GetPageableCargoTransports;
using Prilarix.Application.Features.CargoTransports.Queries.GetPageablePhotosForTransport;
using Prilarix.Application.Features.CargoTransports.Queries.GetTransportList;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Application.Models.Labels;
using Prilarix.Application.Models.Photos;
using Microsoft.AspNetCore.Mvc;

namespace Prilarix.API.Controllers
{
    /// <summary>
    /// Repeats the route and ApiController attributes already on BaseApiController, giving the same
    /// api/CargoTransports prefix.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class CargoTransportsController : BaseApiController
    {
        /// <summary>
        /// Get cargo transport
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet("{Id}")]
        public async Task<ActionResult<BaseResponse<CargoTransportViewModel>>> GetCargoTransportById([FromRoute] GetCargoTransportByIdQuery request)
        {
            var response = await Mediator.Send(request);
            // Returning the BaseResponse directly uses the implicit conversion to ActionResult, so
            // the reply goes out as 200 whatever StatusCode the handler set; only ExecuteRequest
            // maps codes.
            return response;
        }

        /// <summary>
        /// Get cargo transport list with preview details
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet("previewList")]
        public async Task<ActionResult<BaseResponse<List<CargoTransportPreviewListViewModel>>>> GetCargoTransportList([FromQuery] GetTransportListQuery request)
        {
            var response = await Mediator.Send(request);
            return response;
        }

        /// <summary>
        /// Get cargo transports with filter and paginate
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet("pageable")]
        public async Task<ActionResult<BaseResponse<PaginationResult<CargoTransportViewModel>>>> GetPageableCargoTransports([FromQuery] GetPageableCargoTransportsQuery request)
        {
            BaseResponse<PaginationResult<CargoTransportViewModel>> response = await Mediator.Send(request);
            return response;
        }

        /// <summary>
        /// Literal segments outrank parameters in routing, so a request to Photos/pageable reaches
        /// the paged action below rather than binding "pageable" as an Id.
        /// </summary>
        [HttpGet("Photos/{Id}")]
        [ProducesResponseType(typeof(BaseResponse<LabelViewModel>), 200)]
        [ProducesResponseType(typeof(BaseResponse<LabelViewModel>), 404)]
        public async Task<ActionResult<BaseResponse<IEnumerable<PhotoViewModel>>>> GetCargoTransportPhotos([FromRoute] GetCargoTransportPhotosQuery request)
            => await ExecuteRequest(request);

        [HttpGet("Photos/pageable")]
        public async Task<ActionResult<BaseResponse<PaginationResult<IEnumerable<PhotoViewModel>>>>> GetPageablePhotosForTransport([FromQuery] GetPageablePhotosForTransportQuery request)
        {
            BaseResponse<PaginationResult<IEnumerable<PhotoViewModel>>> response = await Mediator.Send(request);
            return response;
        }

        /// <summary>
        /// The command must resolve to a byte array. CSV and PDF both use the same
        /// application/force-download type, so the client gets a generic download rather than a
        /// typed document.
        /// </summary>
        [HttpGet("export-to-csv")]
        public async Task<ActionResult> GetCsv([FromQuery] ExportCargoTransportsToCsvCommand command)
            => await ExecuteFileReturnQuery(command, "application/force-download");
        [HttpGet("export-to-pdf")]
        public async Task<ActionResult> GetPdf([FromQuery]ExportCargoTransportsToPdfCommand command)
            => await ExecuteFileReturnQuery(command, "application/force-download");

    }
}
