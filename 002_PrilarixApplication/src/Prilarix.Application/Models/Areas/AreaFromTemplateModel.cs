/*
 * Plain carrier of an area's code, name, description and color.
 */
namespace Prilarix.Application.Models.Areas;

public class AreaFromTemplateModel
{
    public string Code { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Color { get; set; }
}
