/*
 * Renders HTML strings to PDF bytes through the injected DinkToPdf converter, the only state this
 * class holds. Each method builds a color, portrait HtmlToPdfDocument with one page object and
 * passes it to Convert. The two label methods use zero margins and a user stylesheet path, one on
 * A4 and one on a page sized in millimetres. ToPdf uses A4 without a stylesheet and sets header
 * font and spacing.
 */
using System;
using DinkToPdf;
using DinkToPdf.Contracts;

namespace Prilarix.Application.Services.PdfService;

public class PdfService : IPdfService
{
    private readonly IConverter _converter;

    public PdfService(IConverter converter)
    {
        _converter = converter;
    }

    public byte[] GetLabelPdfBytesArray(string html, string stylesPath, int size = 0)
    {
        var margins = new MarginSettings
        {
            Top = 0,
            Bottom = 0,
            Left = 0,
            Right = 0
        };
        var doc = new HtmlToPdfDocument
        {
            GlobalSettings = {
                ColorMode = ColorMode.Color,
                Orientation = Orientation.Portrait,
                PaperSize = PaperKind.A4,
                Margins = margins
            },
            Objects = {
                new ObjectSettings {
                    HtmlContent = html,
                    WebSettings = {
                        DefaultEncoding = "utf-8", UserStyleSheet = stylesPath },
                }
            }
        };
        return _converter.Convert(doc);
    }

    public byte[] GetLabelinLinePdfBytesArray(string html, string stylesPath, int height = 0, int width = 0)
    {
        var margins = new MarginSettings
        {
            Top = 0,
            Bottom = 0,
            Left = 0,
            Right = 0
        };
        var doc = new HtmlToPdfDocument
        {
            GlobalSettings = {
                ColorMode = ColorMode.Color,
                Orientation = Orientation.Portrait,
                PaperSize = new PechkinPaperSize($"{width}mm", $"{height}mm"),
                Margins = margins
            },
            Objects = {
                new ObjectSettings {
                    HtmlContent = html,
                    WebSettings = {
                        DefaultEncoding = "utf-8", UserStyleSheet = stylesPath },
                }
            }
        };
        return _converter.Convert(doc);
    }

    public byte[] ToPdf(string html)
    {
        // No margins are set here, so the converter's default margins apply, unlike the label
        // methods.
        var doc = new HtmlToPdfDocument
        {
            GlobalSettings = {
                ColorMode = ColorMode.Color,
                Orientation = Orientation.Portrait,
                PaperSize = PaperKind.A4,
            },
            Objects = {
                new ObjectSettings {
                    HtmlContent = html,
                    WebSettings = { DefaultEncoding = "utf-8" },
                    HeaderSettings = { FontSize = 9, Spacing = 2.812 }
                }
            }
        };
        return _converter.Convert(doc);
    }
}
