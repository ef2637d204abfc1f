/*
 * Reads the file at the given path into a byte array.
 */
namespace Prilarix.Application.Services.FileService;

public interface IFileService
{
    byte[] LoadFileBytes(string filePath);
}
