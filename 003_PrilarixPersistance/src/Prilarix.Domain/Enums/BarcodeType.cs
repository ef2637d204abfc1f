/*
 * Chooses linear barcode or QR code; stored as int.
 */
namespace Prilarix.Domain.Enums;

public enum BarcodeType
{
    Barcode,
    QrCode
}
