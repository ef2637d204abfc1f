/*
 * Contract for objects exposing a writable Guid Id.
 */
namespace Prilarix.Application.Interfaces
{
    public interface IIdentifiable
    {
        Guid Id { get; set; }
    }
}
