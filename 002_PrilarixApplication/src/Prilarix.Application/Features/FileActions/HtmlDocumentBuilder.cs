/*
 * Builds an HTML string by loading a template into one StringBuilder and replacing placeholder
 * text with generated markup. Callers start with WithTemplate, chain any of the Set methods and
 * AddFilters, and finish with Build. Each replacement edits the shared buffer in place, so a
 * placeholder that has already been replaced is gone for later calls. Table row cells are
 * HTML-encoded, while parameter values, header names, filters and image data are inserted as
 * given.
 */
using Prilarix.Application.Models.Cargoes;
using Prilarix.Application.Models.PackingLists;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace Prilarix.Application.Features.FileActions
{
    public class HtmlDocumentBuilder
    {
        /// <summary>
        /// WithTemplate clears this buffer, so loading a new template discards every earlier
        /// replacement.
        /// </summary>
        private readonly StringBuilder _sb;
        public HtmlDocumentBuilder()
        {
            _sb = new StringBuilder();
        }
        /// <summary>
        /// Sets HTML Template content
        /// </summary>
        /// <param name="content">HTML string or text file content</param>
        /// <returns></returns>
        public HtmlDocumentBuilder WithTemplate(string content)
        {
            _sb.Clear();
            _sb.Append(content);
            return this;
        }
        /// <summary>
        /// Replace parameter in HTML
        /// </summary>
        /// <param name="name">placeholder key in html file.
        /// For example: @title</param>
        /// <param name="values">values written to html, joined with line breaks.</param>
        public HtmlDocumentBuilder SetParameter(string name, params string[] values)
        {
            // Every occurrence of the name is replaced, not only the first. For example,
            // SetParameter("@title", "A", "B") turns "@title" into "A<br/>B". The values are not
            // encoded, so any markup in them is kept.
            _sb.Replace(name, string.Join("<br/>", values));
            return this;
        }
        public HtmlDocumentBuilder SetImage(string name, string photoUrl)
        {
            // The second argument is placed after a base64 JPEG data URI prefix, so it must
            // already be base64 image data and not a link.
            _sb.Replace(name, $"<div class=\"zdjecie\"><img src=\"data:image/jpeg;base64,{photoUrl}\" alt=\"Zdjęcie\"></div>");
            return this;
        }

        public HtmlDocumentBuilder SetTableNames(string name, string[] values)
        {
            // Each value becomes one header cell without encoding, so ["Lp", "Name"] gives
            // "<th>Lp</th><th>Name</th>".
            _sb.Replace(name, string.Join("", values.Select(row => $"<th>{row}</th>")));
            return this;
        }
        public HtmlDocumentBuilder SetModelTable<T>(string name, List<T> models)
        { 
            // Each row is chosen by a type test on the model, and a model of none of the three
            // handled types yields an empty "<tr></tr>". Null or empty text becomes an empty cell,
            // and other text is HTML-encoded.
            var rows = string.Join("", models.Select((model, index) =>
            {
                // Transport rows emit eleven cells in a fixed order, which has to line up with the
                // header columns in the template.
                if(model is CargoTransportCsvViewModel transport)
                {
                    var td1 = !string.IsNullOrEmpty(transport.Transport) ? $"<td>{WebUtility.HtmlEncode(transport.Transport)}</td>" : "<td></td>";
                    var td2 = !string.IsNullOrEmpty(transport.ShippingDate) ? $"<td>{WebUtility.HtmlEncode(transport.ShippingDate)}</td>" : "<td></td>";
                    var td3 = !string.IsNullOrEmpty(transport.Shipment) ? $"<td>{WebUtility.HtmlEncode(transport.Shipment)}</td>" : "<td></td>";
                    var td4 = !string.IsNullOrEmpty(transport.Arrived) ? $"<td>{WebUtility.HtmlEncode(transport.Arrived)}</td>" : "<td></td>";
                    var td5 = !string.IsNullOrEmpty(transport.CargoType) ? $"<td>{WebUtility.HtmlEncode(transport.CargoType)}</td>" : "<td></td>";
                    var td6 = !string.IsNullOrEmpty(transport.GrossWeight) ? $"<td>{WebUtility.HtmlEncode(transport.GrossWeight)}</td>" : "<td></td>";
                    var td7 = !string.IsNullOrEmpty(transport.Net) ? $"<td>{WebUtility.HtmlEncode(transport.Net)}</td>" : "<td></td>";
                    var td8 = !string.IsNullOrEmpty(transport.SealNr) ? $"<td>{WebUtility.HtmlEncode(transport.SealNr)}</td>" : "<td></td>";
                    var td9 = !string.IsNullOrEmpty(transport.Status) ? $"<td>{WebUtility.HtmlEncode(transport.Status)}</td>" : "<td></td>";
                    var td10 = !string.IsNullOrEmpty(transport.ShippingTo) ? $"<td>{WebUtility.HtmlEncode(transport.ShippingTo)}</td>" : "<td></td>";
                    var td11 = !string.IsNullOrEmpty(transport.CreatedBy) ? $"<td>{WebUtility.HtmlEncode(transport.CreatedBy)}</td>" : "<td></td>";

                    return $"<tr>{td1}{td2}{td3}{td4}{td5}{td6}{td7}{td8}{td9}{td10}{td11}</tr>";
                }
                if (model is PackingCsvViewModel packing) 
                {
                    // The first cell is a 1-based running number taken from the list position, so
                    // the third item gets 3. The third cell is always the constant 1.
                    var td1 = $"<td>{index + 1}</td>";
                    var td2 = !string.IsNullOrEmpty(packing.Description) ? $"<td>{WebUtility.HtmlEncode(packing.Description)}</td>" : "<td></td>";
                    var td3 = $"<td>1</td>";
                    var td4 = !string.IsNullOrEmpty(packing.Weight) ? $"<td>{WebUtility.HtmlEncode(packing.Weight)}</td>" : "<td></td>";
                    var td5 = !string.IsNullOrEmpty(packing.Info) ? $"<td>{WebUtility.HtmlEncode(packing.Info)}</td>" : "<td></td>";
                    return $"<tr>" + td1 + td2 + td3 + td4 + td5 + "</tr>";
                }
                if (model is PartcodeViewModel partcode)
                {
                    // Here the numbering comes from the model's own Lp followed by a dot, not from
                    // the list position. The other cells read from its Label.
                    var td1 = $"<td>{partcode.Lp}.</td>";
                    var td2 = !string.IsNullOrEmpty(partcode.Label.Code) ? $"<td>{WebUtility.HtmlEncode(partcode.Label.Code)}</td>" : "<td></td>";
                    var td3 = !string.IsNullOrEmpty(partcode.Label.Tag) ? $"<td>{WebUtility.HtmlEncode(partcode.Label.Tag)}</td>" : "<td></td>";
                    var td4 = !string.IsNullOrEmpty(partcode.Label.Description) ? $"<td>{WebUtility.HtmlEncode(partcode.Label.Description)}</td>" : "<td></td>";

                    return $"<tr>" + td1 + td2 + td3 + td4 + "</tr>";
                }
                else return "<tr></tr>";
            
            }));

            // All occurrences of the name receive the same concatenated rows.
            _sb.Replace(name, rows);
            return this;
        }
        /// <summary>
        /// Replace parameter in HTML with Filters
        /// </summary>
        /// <param name="values">values written to html, each preceded by a line break.</param>
        /// <returns></returns>
        public HtmlDocumentBuilder AddFilters(string[] values)
        {
            // The placeholder is fixed as @filters, and ["A", "B"] becomes "<br/>A<br/>B". An
            // empty array removes the placeholder entirely.
            var items = string.Join("", values.Select(item => "<br/>" + item));
            _sb.Replace("@filters", $"{items}");
            return this;
        }
        /// <summary>
        /// Returns HTML as a string
        /// </summary>
        /// <returns></returns>
        public string Build()
        {
            return _sb.ToString();
        }
    }
}
