/*
 * Query for a page of cargo transport view models that adds optional filter fields to the common
 * paging options; any nullable field may be left unset.
 */
using System;
using System.Collections.Generic;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Domain.Enums;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetPageableCargoTransports
{
    public class GetPageableCargoTransportsQuery : GetPageableQuery<CargoTransportViewModel>
    {
        public Guid? CargoId { get; set; }
        public Guid? ProjectId { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public string? GrossWeight { get; set; }
        public TransportStatus? Status { get; set; }
        /// <summary>
        /// AddedBy starts as an empty list instead of null, so it can be enumerated without a null
        /// check.
        /// </summary>
        public IEnumerable<string> AddedBy { get; set; } = new List<string>();
        public string? TransportType { get; set; }
    }
}
