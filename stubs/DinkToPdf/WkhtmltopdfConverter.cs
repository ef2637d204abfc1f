// Stand-in for DinkToPdf's converter: hands the document to the wkhtmltopdf program
// (Debian's wkhtmltopdf package, the engine that DinkToPdf wraps) and returns the PDF's bytes.
using System.Diagnostics;
using System.Globalization;
using DinkToPdf.Contracts;

namespace DinkToPdf
{
    public class WkhtmltopdfConverter : IConverter
    {
        public byte[] Convert(HtmlToPdfDocument document)
        {
            var folder = Directory.CreateTempSubdirectory("wkhtmltopdf").FullName;
            try
            {
                var global = document.GlobalSettings;
                var arguments = new List<string> { "--quiet" };
                if (global.PaperSize != null)
                    arguments.AddRange(new[] { "--page-width", global.PaperSize.Width, "--page-height", global.PaperSize.Height });
                if (global.Orientation != null)
                    arguments.AddRange(new[] { "--orientation", global.Orientation.ToString() });
                if (global.ColorMode == ColorMode.Grayscale)
                    arguments.Add("--grayscale");
                AddMargin(arguments, "--margin-top", global.Margins.Top);
                AddMargin(arguments, "--margin-bottom", global.Margins.Bottom);
                AddMargin(arguments, "--margin-left", global.Margins.Left);
                AddMargin(arguments, "--margin-right", global.Margins.Right);

                for (var i = 0; i < document.Objects.Count; i++)
                {
                    var settings = document.Objects[i];
                    var page = Path.Combine(folder, $"page{i}.html");
                    File.WriteAllText(page, settings.HtmlContent ?? "");
                    arguments.AddRange(new[] { "page", page });
                    if (settings.WebSettings.DefaultEncoding != null)
                        arguments.AddRange(new[] { "--encoding", settings.WebSettings.DefaultEncoding });
                    if (settings.WebSettings.UserStyleSheet != null)
                        arguments.AddRange(new[] { "--user-style-sheet", settings.WebSettings.UserStyleSheet });
                    if (settings.HeaderSettings.FontSize != null)
                        arguments.AddRange(new[] { "--header-font-size", settings.HeaderSettings.FontSize.Value.ToString(CultureInfo.InvariantCulture) });
                    if (settings.HeaderSettings.Spacing != null)
                        arguments.AddRange(new[] { "--header-spacing", settings.HeaderSettings.Spacing.Value.ToString(CultureInfo.InvariantCulture) });
                }

                var output = Path.Combine(folder, "document.pdf");
                arguments.Add(output);

                // DinkToPdf calls the native wkhtmltox library inside its own process. This stub
                // instead starts a separate wkhtmltopdf process, found by name through PATH.
                // Setting QT_QPA_PLATFORM to offscreen selects Qt's offscreen platform, so the
                // process needs no display server.
                var startInfo = new ProcessStartInfo("wkhtmltopdf") { RedirectStandardError = true };
                foreach (var argument in arguments)
                    startInfo.ArgumentList.Add(argument);
                startInfo.Environment["QT_QPA_PLATFORM"] = "offscreen";

                using var process = Process.Start(startInfo)!;
                var errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (!File.Exists(output))
                    throw new InvalidOperationException($"wkhtmltopdf failed ({process.ExitCode}): {errors}");

                return File.ReadAllBytes(output);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static void AddMargin(List<string> arguments, string option, double? millimetres)
        {
            if (millimetres != null)
                arguments.AddRange(new[] { option, millimetres.Value.ToString(CultureInfo.InvariantCulture) + "mm" });
        }
    }
}
