// Stand-in for DinkToPdf's converter contract (the DinkToPdf package is not served by NuGet).
namespace DinkToPdf.Contracts
{
    public interface IConverter
    {
        byte[] Convert(HtmlToPdfDocument document);
    }
}
