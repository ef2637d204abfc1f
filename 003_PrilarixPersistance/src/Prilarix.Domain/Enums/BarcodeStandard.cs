/*
 * Barcode symbology for a project's labels, stored as int.
 */
namespace Prilarix.Domain.Enums;

public enum BarcodeStandard
{
    Code128,
    Code39,
    Ean13
}
