/*
 * Cargo view with its project and partner. Its transport-status summaries, weights, totals and
 * departure are carried as strings rather than numbers or dates.
 */
using Prilarix.Application.Models.Customers;
using Prilarix.Application.Models.Projects;
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Cargoes;

public class CargoViewModel : BaseAuditableEntity
{
    public Guid? ProjectId { get; set; }
    public ProjectViewModel Project { get; set; }
    public string ProjectName { get; set; }
    public Guid? PartnerId { get; set; }
    public CustomerViewModel Partner { get; set; }
    public string Description { get; set; }
    public int TransportsCount { get; set; }
    public string Waiting { get; set; }
    public string LoadingInProgress { get; set; }
    public string LoadedAndWaiting { get; set; }
    public string LoadedAndShipped { get; set; }
    public string Weight { get; set; }
    public string TodayArrived { get; set; }
    public string TotalTare { get; set; }
    public string TotalNet { get; set; }
    public string CodesLoaded { get; set; }
    public string Departure { get; set; }

    public Guid? AddressId { get; set; }

    /// <summary>
    /// True whenever AddressId holds a value. It is recomputed on each read and cannot be assigned.
    /// </summary>
    public bool ExistingAddress
    {
        get
        {
            return this.AddressId.HasValue;
        }
    }
}
