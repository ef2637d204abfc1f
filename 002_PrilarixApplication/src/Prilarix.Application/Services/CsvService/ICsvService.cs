/*
 * Turns a list of objects, or a project's structure, into CSV bytes.
 */
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Services.CsvService;

public interface ICsvService
{
    byte[] ToCsv<T>(IEnumerable<T> objects);
    byte[] ProjectStructureToCsv(ProjectEntity project);
}
