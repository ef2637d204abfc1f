using Prilarix.Application.Models.Cargoes;
using Prilarix.Application.Models.PackingLists;
using Prilarix.Domain.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace Prilarix.Application.Features.FileActions
{
    public class HtmlDocumentBuilder
    {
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
            _sb.Replace(name, string.Join("<br/>", values));
            return this;
        }
        public HtmlDocumentBuilder SetImage(string name, string photoUrl)
        {
            _sb.Replace(name, $"<div class=\"zdjecie\"><img src=\"data:image/jpeg;base64,{photoUrl}\" alt=\"Zdjęcie\"></div>");
            return this;
        }

        public HtmlDocumentBuilder SetTableNames(string name, string[] values)
        {
            _sb.Replace(name, string.Join("", values.Select(row => $"<th>{row}</th>")));
            return this;
        }
        public HtmlDocumentBuilder SetModelTable<T>(string name, List<T> models)
        { 
            var rows = string.Join("", models.Select((model, index) =>
            {
                if(model is CargoTransportCsvViewModel config)
                {
                    var td1 = !string.IsNullOrEmpty(config.Transport) ? $"<td>{WebUtility.HtmlEncode(config.Transport)}</td>" : "<td></td>";
                    var td2 = !string.IsNullOrEmpty(config.ShippingDate) ? $"<td>{WebUtility.HtmlEncode(config.ShippingDate)}</td>" : "<td></td>";
                    var td3 = !string.IsNullOrEmpty(config.Shipment) ? $"<td>{WebUtility.HtmlEncode(config.Shipment)}</td>" : "<td></td>";
                    var td4 = !string.IsNullOrEmpty(config.Arrived) ? $"<td>{WebUtility.HtmlEncode(config.Arrived)}</td>" : "<td></td>";
                    var td5 = !string.IsNullOrEmpty(config.CargoType) ? $"<td>{WebUtility.HtmlEncode(config.CargoType)}</td>" : "<td></td>";
                    var td6 = !string.IsNullOrEmpty(config.GrossWeight) ? $"<td>{WebUtility.HtmlEncode(config.GrossWeight)}</td>" : "<td></td>";
                    var td7 = !string.IsNullOrEmpty(config.Net) ? $"<td>{WebUtility.HtmlEncode(config.Net)}</td>" : "<td></td>";
                    var td8 = !string.IsNullOrEmpty(config.SealNr) ? $"<td>{WebUtility.HtmlEncode(config.SealNr)}</td>" : "<td></td>";
                    var td9 = !string.IsNullOrEmpty(config.Status) ? $"<td>{WebUtility.HtmlEncode(config.Status)}</td>" : "<td></td>";
                    var td10 = !string.IsNullOrEmpty(config.ShippingTo) ? $"<td>{WebUtility.HtmlEncode(config.ShippingTo)}</td>" : "<td></td>";
                    var td11 = !string.IsNullOrEmpty(config.CreatedBy) ? $"<td>{WebUtility.HtmlEncode(config.CreatedBy)}</td>" : "<td></td>";

                    return $"<tr>{td1}{td2}{td3}{td4}{td5}{td6}{td7}{td8}{td9}{td10}{td11}</tr>";
                }
                if (model is PackingCsvViewModel cg) 
                {
                    var td1 = $"<td>{index + 1}</td>";
                    var td2 = !string.IsNullOrEmpty(cg.Description) ? $"<td>{WebUtility.HtmlEncode(cg.Description)}</td>" : "<td></td>";
                    var td3 = $"<td>1</td>";
                    var td4 = !string.IsNullOrEmpty(cg.Weight) ? $"<td>{WebUtility.HtmlEncode(cg.Weight)}</td>" : "<td></td>";
                    var td5 = !string.IsNullOrEmpty(cg.Info) ? $"<td>{WebUtility.HtmlEncode(cg.Info)}</td>" : "<td></td>";
                    return $"<tr>" + td1 + td2 + td3 + td4 + td5 + "</tr>";
                }
                if (model is PartcodeViewModel lv)
                {
                    var td1 = $"<td>{((BaseEntity)lv).Lp}.</td>";
                    var td2 = !string.IsNullOrEmpty(lv.Label.Code) ? $"<td>{WebUtility.HtmlEncode(lv.Label.Code)}</td>" : "<td></td>";
                    var td3 = !string.IsNullOrEmpty(lv.Label.Tag) ? $"<td>{WebUtility.HtmlEncode(lv.Label.Tag)}</td>" : "<td></td>";
                    var td4 = !string.IsNullOrEmpty(lv.Label.Description) ? $"<td>{WebUtility.HtmlEncode(lv.Label.Description)}</td>" : "<td></td>";

                    return $"<tr>" + td1 + td2 + td3 + td4 + "</tr>";
                }
                else return "<tr></tr>";
            
            }));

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
