/*
 * Transport progress from waiting to shipped, stored as int 0 to 3.
 */
namespace Prilarix.Domain.Enums;

public enum TransportStatus
{
    Waiting = 0,
    Loading = 1,
    LoadedAndWaiting = 2,
    LoadedAndShipped = 3
}
