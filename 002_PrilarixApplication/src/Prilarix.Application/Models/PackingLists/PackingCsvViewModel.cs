/*
 * Flat packing-list row in which every column is a string. It combines part code and label fields
 * with area, section, project and transport fields.
 */
namespace Prilarix.Application.Models.PackingLists
{
    public class PackingCsvViewModel
    {
        public string Partcode { get; set; }
        public string Description { get; set; }
        public string AreaColor { get; set; }
        public string ProjectName { get; set; }
        public string AreaCode { get; set; }
        public string SectionCode { get; set; }
        public string Tag { get; set; }
        public string Transport { get; set; }
        public string Weight { get; set; }
        public string Info { get; set; }
        public string Created { get; set; }
        public string CreatedBy { get; set; }
        public string Lp { get; set; }
    }
}
