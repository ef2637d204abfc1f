/*
 * Requests one page of photos for the transport given by TransportId, returned as groups of photo
 * view models.
 */
using System;
using System.Collections.Generic;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Photos;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetPageablePhotosForTransport
{
    public class GetPageablePhotosForTransportQuery : GetPageableQuery<IEnumerable<PhotoViewModel>>
    {
        public Guid TransportId { get; set; }
    }
}
