/*
 * A project with an optional customer, barcode settings for its labels, template fields and its
 * areas. Deleting it deletes its areas, then their sections and labels.
 */
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

namespace Prilarix.Domain.Entities;

public class ProjectEntity : BaseAuditableEntity
{
    public string Name { get; set; }
    public string? Code { get; set; }
    public Guid? CustomerId { get; set; }
    public CustomerEntity? Customer { get; set; }
    /// <summary>
    /// A raw byte, not an enum, so its allowed values are not defined in this type.
    /// </summary>
    public byte Status { get; set; }
    public bool UseBarcodesOnLabels { get; set; }
    /// <summary>
    /// Both barcode enums are stored as ints, so reordering their members changes the meaning of
    /// rows already saved.
    /// </summary>
    public BarcodeType BarcodeType { get; set; }
    public BarcodeStandard BarcodeStandard { get; set; }
    public bool IsTemplate { get; set; }
    public string? TemplateName { get; set; }
    public bool UseSpecialLabels { get; set; }
    public bool UseOldLabels { get; set; }
    public string? Destination { get; set; }
    public string? Departure { get; set; }
    public Guid? AddressId { get; set; }
    public ICollection<AreaEntity> Areas { get; set; } = new List<AreaEntity>();
}
