/*
 * Turns objects, or one project's tree, into tab-delimited UTF-8 CSV bytes where each record is a
 * single field whose parts are joined by semicolons. ToCsv copies every object with line feeds in
 * its string properties replaced, then GetCsvFile writes one row per copy. ProjectStructureToCsv
 * hands the project's name, customer and areas to GetProjectStructureCsvFile, which writes a
 * nested project, customer, area, section and label outline with blank lines between blocks. Both
 * writers flush before copying the in-memory stream out.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Services.CsvService;

public class CsvService : ICsvService
{
    private const string TAB_DELIMITER = "\t";
    private const string SEMICOLON_DELIMITER = ";";
    /// <summary>
    /// Column captions for label rows; the two leading empty parts line up with label rows, which
    /// also start with two semicolons.
    /// </summary>
    private const string LABELS_HEADER = ";;Code;Tag;Description;Print;Size";

    public byte[] ToCsv<T>(IEnumerable<T> objects)
    {
        var list = new List<T>();
        foreach (var obj in objects)
        {
            var properties = obj.GetType().GetProperties();
            // MemberwiseClone makes a shallow copy, so the replacement below changes the copy and
            // leaves the caller's object as it was.
            var newObj = (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, null);
            foreach (var property in properties)
                if (property.PropertyType == typeof(string) && property.CanWrite)
                {
                    var propertyValue = (string)property.GetValue(obj);
                    if (propertyValue != null)
                    {
                        // Only line feeds are replaced: "a\nb" becomes "a b", while "a\r\nb"
                        // becomes "a\r b".
                        var newPropertyValue = propertyValue.Replace("\n", " ");
                        property.SetValue(newObj, newPropertyValue);
                    }
                }

            list.Add(newObj);
        }

        return GetCsvFile(list);
    }

    private static byte[] GetCsvFile<T>(IEnumerable<T> records)
    {
        var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
        {
            HasHeaderRecord = false,
            Delimiter = TAB_DELIMITER
        };

        using var memoryStream = new MemoryStream();
        using var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8);
        using var csvWriter = new CsvWriter(streamWriter, csvConfiguration);

        foreach (var record in records)
        {
            // Properties come from the declared T in reflection order; nulls become empty and
            // other values are trimmed, so values "x ", null and 3 give "x;;3".
            var properties = typeof(T).GetProperties();
            var itemRowRecord = properties.Select(prop => prop.GetValue(record)?.ToString() == null ? "" : prop.GetValue(record)?.ToString()?.Trim()
            ).ToArray();
            var line = string.Join(SEMICOLON_DELIMITER, itemRowRecord);
            // The whole joined row goes out as one CsvHelper field, so tabs never separate the
            // values.
            csvWriter.WriteField(line);
            csvWriter.NextRecord();
        }

        // StreamWriter buffers its output, so without this flush the returned array could miss the
        // last rows; Encoding.UTF8 also puts a byte order mark first.
        streamWriter.Flush();
        return memoryStream.ToArray();
    }

    public byte[] ProjectStructureToCsv(ProjectEntity project)
    {
        var name = project.Name;
        var customer = project.Customer;
        // A null Areas throws here, and a null Customer throws later when its Name is read.
        var areas = project.Areas.ToList();
        return GetProjectStructureCsvFile(name, customer, areas);
    }

    private static byte[] GetProjectStructureCsvFile(string name, CustomerEntity customer, List<AreaEntity> areas)
    {
        var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
        {
            HasHeaderRecord = false,
            Delimiter = TAB_DELIMITER
        };

        using var memoryStream = new MemoryStream();
        using var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8);
        using var csvWriter = new CsvWriter(streamWriter, csvConfiguration);

        csvWriter.WriteField($"Project{SEMICOLON_DELIMITER}{name}{SEMICOLON_DELIMITER}");
        csvWriter.NextRecord();
        // With no pending field, NextRecord writes an empty line, so two calls end the project row
        // and add one blank line.
        csvWriter.NextRecord();
        csvWriter.WriteField(
            $"Customer{SEMICOLON_DELIMITER}{customer.Name}{SEMICOLON_DELIMITER}{customer.Country}{SEMICOLON_DELIMITER}{customer.City}{SEMICOLON_DELIMITER}{customer.Street}{SEMICOLON_DELIMITER}{customer.PostalCode}{SEMICOLON_DELIMITER}" +
            $"{customer.Phone}{SEMICOLON_DELIMITER}{customer.Fax}{SEMICOLON_DELIMITER}{customer.Email}{SEMICOLON_DELIMITER}Nip: {customer.Nip}{SEMICOLON_DELIMITER}");
        csvWriter.NextRecord();
        csvWriter.NextRecord();
        foreach (var area in areas)
        {
            // An area heading reads Area;Code - Name; and section rows below it start with one
            // empty part, label rows with two.
            csvWriter.WriteField($"Area{SEMICOLON_DELIMITER}{area.Code} - {area.Name}{SEMICOLON_DELIMITER}");
            csvWriter.NextRecord();

            foreach (var section in area.Sections)
            {
                csvWriter.WriteField($"{SEMICOLON_DELIMITER}Section{SEMICOLON_DELIMITER}{section.Code} - {section.Name}{SEMICOLON_DELIMITER}");
                csvWriter.NextRecord();
                csvWriter.WriteField(LABELS_HEADER);
                csvWriter.NextRecord();

                foreach (var label in section.Labels)
                {
                    csvWriter.WriteField($"{SEMICOLON_DELIMITER}{SEMICOLON_DELIMITER}{label.Code}" +
                                         $"{SEMICOLON_DELIMITER}{label.Tag}" +
                                         $"{SEMICOLON_DELIMITER}{label.Description}" +
                                         $"{SEMICOLON_DELIMITER}{label.PrintingCount}" +
                                         $"{SEMICOLON_DELIMITER}{label.LastPrintedSize}" +
                                         $"{SEMICOLON_DELIMITER}");
                    csvWriter.NextRecord();
                }

                // One blank line closes each section; the extra one after an area gives two blank
                // lines when its last block was a section.
                csvWriter.NextRecord();
            }

            csvWriter.NextRecord();
        }

        streamWriter.Flush();
        return memoryStream.ToArray();
    }
}
