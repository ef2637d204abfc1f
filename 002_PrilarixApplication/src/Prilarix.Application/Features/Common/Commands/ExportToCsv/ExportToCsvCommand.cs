/*
 * Carries search, sort and active-flag options for a CSV export that is returned as raw bytes.
 */
using MediatR;

namespace Prilarix.Application.Features.Common.Commands.ExportToCsv
{
    public class ExportToCsvCommand : IRequest<byte[]>
    {
        public string SearchTerm { get; set; }
        public bool Desc { get; set; }
        public string OrderBy { get; set; }
        public bool IsActive { get; set; }
    }
}
