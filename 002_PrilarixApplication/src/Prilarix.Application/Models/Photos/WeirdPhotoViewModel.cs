using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Photos;

public class WeirdPhotoViewModel : BaseAuditableEntity
{
	public string[]? PhotoUrls { get; set; }
}
