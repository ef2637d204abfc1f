/*
 * Renders HTML into PDF bytes, either plainly or as labels styled from a stylesheet path with
 * optional size.
 */
namespace Prilarix.Application.Services.PdfService;

public interface IPdfService
{
    byte[] GetLabelPdfBytesArray(string html, string stylesPath, int size = 0);
    byte[] GetLabelinLinePdfBytesArray(string html, string stylesPath, int height = 0, int width = 0);
    byte[] ToPdf(string html);
}
