/*
 * Marks entities that carry a photo collection, such as labels and transports.
 */
using Prilarix.Domain.Entities;

namespace Prilarix.Domain.Common;

public interface IHasPhotos
{
    ICollection<PhotoEntity> Photos { get; }
}
