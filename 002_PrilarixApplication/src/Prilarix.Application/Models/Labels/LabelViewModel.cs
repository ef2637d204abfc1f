/*
 * Label view holding its code and part data, the owning section, and left and right icons kept
 * both as ids and as raw bytes. It also carries the code type, an optional parent link, and
 * printing and photo state.
 */
using Prilarix.Application.Models.Codes;
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

namespace Prilarix.Application.Models.Labels;

public class LabelViewModel : BaseAuditableEntity
{
    public string Code { get; set; }
    public string? ParentCode { get; set; }
    public string PartName { get; set; }
    public string Description { get; set; }
    public string Tag { get; set; }
    public string GeneratedCodeFilepath { get; set; }
    public int Pic { get; set; }
    public Guid SectionId { get; set; }
    public Guid? LeftIconId { get; set; }
    public byte[] LeftIconBytes { get; set; }
    public Guid? RightIconId { get; set; }
    public byte[] RightIconBytes { get; set; }
    public Guid? CodeTypeId { get; set; }
    public CodeViewModel CodeType { get; set; }
    /// <summary>
    /// ParentLabelId links to another label. IsParent is a separate nullable flag and is not
    /// derived from this id.
    /// </summary>
    public Guid? ParentLabelId { get; set; }
    public int PrintingCount { get; set; }
    public bool PhotosNeeded { get; set; }
    public bool? IsParent { get; set; }
    public bool? IsPrintable { get; set; }
    public LabelSize? LastPrintedSize { get; set; }
    public string OrderNr { get; set; }
    public string OrderItem { get; set; }
    public string Quantity { get; set; }
    public int? LpOffline { get; set; }
	public int? UserLp { get; set; }
	public string BaseCode { get; set; }
}
