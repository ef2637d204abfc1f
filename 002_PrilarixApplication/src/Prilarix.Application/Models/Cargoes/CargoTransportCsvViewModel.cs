/*
 * Flat cargo transport row in which every column, including ids, dates, weights and flags, is a
 * string already formatted as text.
 */
using System;

namespace Prilarix.Application.Models.Cargoes
{
    public class CargoTransportCsvViewModel
    {
		public string Id { get; set; }
		public string Created { get; set; }
		public string CreatedBy { get; set; }
		public string CargoProjectId { get; set; }
		public string CargoId { get; set; }
		public string Transport { get; set; }
		public string Status { get; set; }
		public string Shipment { get; set; }
		public string ShippingTo { get; set; }
		public string Type { get; set; }
		public string ShippingDate { get; set; }
		public string Arrived { get; set; }
		public string Departure { get; set; }
		public string TruckNr { get; set; }
		public string TrailerNr { get; set; }
		public string CMR { get; set; }
		public string DriversName { get; set; }
		public string CargoType { get; set; }
		public string Tare { get; set; }
		public string ContainerNr { get; set; }
		public string Net { get; set; }
		public string SealNr { get; set; }
		public string PackingType { get; set; }
		public string CountryOfOrigin { get; set; }
		public string PortOfLoading { get; set; }
		public string PortOfDischarge { get; set; }
		public string Shipper { get; set; }
		public string Info { get; set; }
		/// <summary>
		/// In CargoTransportViewModel this value is computed as Tare plus Net, and it is null
		/// unless both are set.
		/// </summary>
		public string GrossWeight { get; set; }
		/// <summary>
		/// In CargoTransportViewModel this is a bool derived from Status. Here it is text.
		/// </summary>
		public string LoadComplete { get; set; }
        public string PhotosCount { get; set; }

	}
}
