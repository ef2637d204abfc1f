/*
 * A label inside one section, with an optional parent label, code type and left and right icons,
 * plus printing state, order details and photos. Deleting its section deletes the label and its
 * packing rows.
 */
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

namespace Prilarix.Domain.Entities;

public class LabelEntity : BaseAuditableEntity, IHasPhotos
{
    public string Code { get; set; }
    public string? PartName { get; set; }
    public string? Description { get; set; }
    public string? Tag { get; set; }
    public string? GeneratedCodeFilepath { get; set; }
    public Guid SectionId { get; set; }
    public SectionEntity Section { get; set; }
    /// <summary>
    /// Self-reference; a label named as parent by other labels can't be deleted while they remain.
    /// </summary>
    public Guid? ParentLabelId { get; set; }
    public LabelEntity? ParentLabel { get; set; }
    public Guid? CodeTypeId { get; set; }
    public CodeEntity? CodeType { get; set; }
    public Guid? LeftIconId { get; set; }
    public IconEntity? LeftIcon { get; set; }
    public Guid? RightIconId { get; set; }
    public IconEntity? RightIcon { get; set; }
    public int PrintingCount { get; set; }
    public bool PhotosNeeded { get; set; }
    public LabelSize? LastPrintedSize { get; set; }
    public string? OrderNr { get; set; }
    public string? OrderItem { get; set; }
    public string? Quantity { get; set; }
    /// <summary>
    /// LpOffline and UserLp are optional numbers kept beside the required inherited Lp.
    /// </summary>
    public int? LpOffline { get; set; }
    public int? UserLp { get; set; }
    public ICollection<PhotoEntity> Photos { get; set; } = new List<PhotoEntity>();
}
