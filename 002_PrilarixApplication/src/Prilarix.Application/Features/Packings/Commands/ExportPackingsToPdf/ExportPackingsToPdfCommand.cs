/*
 * Packing export request that extends the CSV export command with an optional cargo transport id
 * and a flag.
 */
using Prilarix.Application.Features.Common.Commands.ExportToCsv;
using System;

namespace Prilarix.Application.Features.Packings.Commands.ExportPackingsToPdf
{
	public class ExportPackingsToPdfCommand : ExportToCsvCommand
	{
		public Guid? CargoTransportId { get; set; }

		public bool Packing { get; set; }
	}
}
