/*
 * Holds four text fields that AutoMapper copies by matching names onto a section entity.
 */
namespace Prilarix.Application.Models.Sections
{
    public class SectionFromTemplateModel
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Tag { get; set; }
    }
}
