/*
 * Full cargo transport view with stored fields, plus three read-only values recomputed on every
 * get: GrossWeight, LoadComplete and TransportType.
 */
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

namespace Prilarix.Application.Models.Cargoes;

public class CargoTransportViewModel : BaseAuditableEntity
{
	public Guid? CargoProjectId { get; set; }
	public Guid? CargoId { get; set; }
	public string Transport { get; set; }
	public TransportStatus? Status { get; set; }
	public string Shipment { get; set; }
	public string ShippingTo { get; set; }
	public string Type { get; set; }
	public DateTime ShippingDate { get; set; }
	public DateTime Arrived { get; set; }
	public DateTime? Departure { get; set; }
    public DateTime? LoadingDate { get; set; }
    public string TruckNr { get; set; }
	public string TrailerNr { get; set; }
	public string CMR { get; set; }
	public string DriversName { get; set; }
	public CargoType? CargoType { get; set; }
	public float? Tare { get; set; }
	public string ContainerNr { get; set; }
	public float? Net { get; set; }
	public string SealNr { get; set; }
	public string PackingType { get; set; }
	public string CountryOfOrigin { get; set; }
	public string PortOfLoading { get; set; }
	public string PortOfDischarge { get; set; }
	public string Shipper { get; set; }
	public string Info { get; set; }

	/// <summary>
	/// Sum of Tare and Net, or null if either is missing. For example, Tare 2.5 and Net 10 give
	/// 12.5, while Tare 2.5 with a null Net gives null.
	/// </summary>
	public float? GrossWeight
	{
		get
		{
			var tare = this.Tare;
			var net = this.Net;
			if (tare.HasValue && net.HasValue)
			{
				return tare.GetValueOrDefault() + net.GetValueOrDefault();
			}
			else
				return null;
		}
	}

	/// <summary>
	/// True only when Status is LoadedAndShipped or LoadedAndWaiting. A null Status gives false.
	/// </summary>
	public bool LoadComplete
	{
		get
		{
			return this.Status == TransportStatus.LoadedAndShipped ||
				   this.Status == TransportStatus.LoadedAndWaiting;
		}
	}
    public int? PhotosCount { get; set; }

	/// <summary>
	/// Returns Unknown Type when CargoType is null, and Trailer for Truck3Axles or any enum value
	/// numerically above it. Every lower value gives Container, so reordering the CargoType enum
	/// changes this result.
	/// </summary>
	public string TransportType
	{
		get
		{
			if (this.CargoType == null)
			{
				return "Unknown Type";
			}

			if (this.CargoType >= Domain.Enums.CargoType.Truck3Axles)
			{
				return "Trailer";
			}

			return "Container";
		}
	}

    public float? TotalWeight { get; set; }
    public string[] PhotoUrls { get; set; }
}
