/*
 * Folder paths for label photos, transports and attachments, bound from configuration.
 */
namespace Prilarix.Infrastructure.Configuration
{
    public class FilesConfiguration
    {
        public string LabelPhotosPath { get; set; }
        public string TransportsPath { get; set; }
        public string AttachmentsPath { get; set; }
    }
}
