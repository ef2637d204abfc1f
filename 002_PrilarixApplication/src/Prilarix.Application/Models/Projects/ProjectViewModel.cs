/*
 * Project view with address and contact fields, barcode and label settings, template flags, the
 * customer and its areas, which start as an empty list. The using directives follow the
 * file-scoped namespace, so they apply within it.
 */
namespace Prilarix.Application.Models.Projects;

using Prilarix.Application.Models.Areas;
using Prilarix.Application.Models.Customers;
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

public class ProjectViewModel : BaseAuditableEntity
{
    public string Name { get; set; }
    public string FullName { get; set; }
    public string Street { get; set; }
    public string PostalCode { get; set; }
    public string City { get; set; }
    public string Country { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public byte Status { get; set; }
    public bool UseBarcodesOnLabels { get; set; }
    public BarcodeType BarcodeType { get; set; }
    public BarcodeStandard BarcodeStandard { get; set; }
    public bool IsTemplate { get; set; }
    public string TemplateName { get; set; }
    public bool? isAccess { get; set; }
    public bool UseSpecialLabels { get; set; }
    public bool UseOldLabels { get; set; }
    public CustomerViewModel Customer { get; set; }
    public string Destination { get; set; }
    public string Departure { get; set; }

    public IEnumerable<AreaViewModel> Areas { get; set; } = new List<AreaViewModel>();
    public Guid? AddressId { get; set; }

    /// <summary>
    /// True whenever AddressId holds a value. It is read-only and recomputed on each access.
    /// </summary>
    public bool ExistingAddress { get
        {
            return this.AddressId.HasValue;
        }
    }
}
