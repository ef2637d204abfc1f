/*
 * Paging request for history groups with one optional id per kind of related record. Its handler
 * uses only the first non-null id, in the order the properties are declared here. It ignores the
 * others.
 */
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.History;
using System;

namespace Prilarix.Application.Features.Cargoes.Queries.GetPageableHistory
{
    public class GetPageableHistoryQuery : GetPageableQuery<HistoryGroupViewModel>
    {
        public Guid? ProjectId { get; set; }
        public Guid? AreaId { get; set; }
        public Guid? SectionId { get; set; }
        public Guid? CustomerId { get; set; }
        public Guid? VehicleId { get; set; }
        public Guid? CargoId { get; set; }
        public Guid? CargoTransportId { get; set; }
        public Guid? CodeId { get; set; }
        public Guid? EmployeeId { get; set; }
        public Guid? IconId { get; set; }
        public Guid? LabelId { get; set; }
        public Guid? PhotoId { get; set; }
        public Guid? TaskId { get; set; }
        public Guid? UserProjectPermissionId { get; set; }
    }
}
