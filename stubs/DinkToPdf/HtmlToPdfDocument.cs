// Stand-in for DinkToPdf's document and settings types (the DinkToPdf package is not served by NuGet).
namespace DinkToPdf
{
    public enum ColorMode { Color, Grayscale }

    public enum Orientation { Portrait, Landscape }

    /// <summary>
    /// DinkToPdf's PaperKind lists many paper sizes, but this stub defines only A4.
    /// </summary>
    public enum PaperKind { A4 }

    public class PechkinPaperSize
    {
        public PechkinPaperSize(string width, string height)
        {
            Width = width;
            Height = height;
        }

        public string Width { get; }
        public string Height { get; }

        // A4, the only paper kind that PdfService names.
        public static implicit operator PechkinPaperSize(PaperKind paperKind) => new PechkinPaperSize("210mm", "297mm");
    }

    /// <summary>Margins in millimetres.</summary>
    public class MarginSettings
    {
        public double? Top { get; set; }
        public double? Bottom { get; set; }
        public double? Left { get; set; }
        public double? Right { get; set; }
    }

    public class GlobalSettings
    {
        public ColorMode? ColorMode { get; set; }
        public Orientation? Orientation { get; set; }
        public PechkinPaperSize PaperSize { get; set; }
        public MarginSettings Margins { get; set; } = new MarginSettings();
    }

    public class WebSettings
    {
        public string DefaultEncoding { get; set; }
        public string UserStyleSheet { get; set; }
    }

    public class HeaderSettings
    {
        public int? FontSize { get; set; }
        public double? Spacing { get; set; }
    }

    public class ObjectSettings
    {
        public string HtmlContent { get; set; }
        public WebSettings WebSettings { get; set; } = new WebSettings();
        public HeaderSettings HeaderSettings { get; set; } = new HeaderSettings();
    }

    public class HtmlToPdfDocument
    {
        public GlobalSettings GlobalSettings { get; set; } = new GlobalSettings();
        public List<ObjectSettings> Objects { get; } = new List<ObjectSettings>();
    }
}
