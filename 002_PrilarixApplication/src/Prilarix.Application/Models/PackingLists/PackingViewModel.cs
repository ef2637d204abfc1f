/*
 * One packing-list item linking a label to a transport, with quantity, area color, optional weight
 * and free info.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.PackingLists;

public class PackingViewModel : BaseAuditableEntity
{

    public string AreaColor { get; set; }
    public string Item { get; set; }
    public int Qty { get; set; }
    public Guid LabelId { get; set; }
	public Guid TransportId { get; set; }
	public float? Weight { get; set; } 
    public string Info { get; set; }
}
