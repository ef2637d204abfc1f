/*
 * Entity fields plus an optional array of photo URLs, which may be null.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Photos;

public class PhotoUrlsViewModel : BaseAuditableEntity
{
	public string[]? PhotoUrls { get; set; }
}
