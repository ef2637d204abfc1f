/*
 * Converts a bitmap to PNG bytes, and reads whole files into byte arrays either synchronously or
 * asynchronously.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;

namespace Prilarix.Application.Services.FileService;

public class FileService : IFileService
{
    public byte[] ConvertBitmapToByteArray(Bitmap bitmap)
    {
        // PNG encoding through System.Drawing runs only on Windows; every other system gets an
        // empty array instead.
        if (OperatingSystem.IsWindows())
        {
            using var ms = new MemoryStream();
            bitmap.Save(ms, ImageFormat.Png);
            var imageAsByteArray = ms.ToArray();
            ms.Dispose();
            return imageAsByteArray;
        }

        return Array.Empty<byte>();
    }

    public byte[] LoadFileBytes(string filePath)
    {
        return File.ReadAllBytes(filePath);
    }

    public async Task<byte[]> LoadFileBytesAsync(string filePath)
    {
        return await File.ReadAllBytesAsync(filePath);
    }
}
