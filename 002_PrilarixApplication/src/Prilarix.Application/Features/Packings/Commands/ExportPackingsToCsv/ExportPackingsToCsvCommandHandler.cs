/*
 * Exports the active packings of one cargo transport as CSV bytes. Handle builds a list whose
 * first entry is a header row of column titles. It then appends one AutoMapper-mapped model per
 * packing taken from the base handler's GetResult, and gives the whole list to the CSV service.
 */
using AutoMapper;
using Prilarix.Application.Features.FileActions;
using Prilarix.Application.Models.PackingLists;
using Prilarix.Application.Services.CsvService;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Packings.Commands.ExportPackingsToCsv;

public class ExportPackingsToCsvCommandHandler :
    ExportToFileBaseHandler<PackingEntity, ExportPackingsToCsvCommand, byte[]>
{
    private readonly ICsvService _csvService;

    public ExportPackingsToCsvCommandHandler(IPrilarixDbContext dbContext, IMapper mapper, ICsvService csvService) : base(dbContext, mapper)
    {
        this._csvService = csvService;
    }

    public override async Task<byte[]> Handle(ExportPackingsToCsvCommand request, CancellationToken cancellationToken)
    {
      
        var csvList = this._csvService.ToCsv(await GenerateCsvModel(request));

        return csvList;
    }

    private async Task<List<PackingCsvViewModel>> GenerateCsvModel(ExportPackingsToCsvCommand request)
    {
        var selectedPackings = new List<PackingCsvViewModel>();
        // The header is an ordinary model instance whose properties hold column titles, so it is
        // serialized like a data row and must stay first in the list.
        var column = new PackingCsvViewModel() { Partcode = "Label Part Code", Description = "Description", 
                AreaColor = "Area Color", ProjectName = "Project Name", AreaCode = "Area Code", 
                SectionCode = "Section Code",Tag = "Tag", Transport = "Transport",Weight = "Weight",Info= "Info",Created="Created",CreatedBy="Created By",Lp="Lp" };
        selectedPackings.Add(column);
        foreach (var item in await GetResult(request).ToListAsync())
        {
            var model = Mapper.Map<PackingCsvViewModel>(item);
            selectedPackings.Add(model);
        }

        return selectedPackings;
    }

    protected override IQueryable<PackingEntity> GetFilteredQuery(ExportPackingsToCsvCommand request)
    {
        // Only active packings of the requested transport are kept; the includes load the
        // transport and the label's section, area and project for mapping.
        return this.DbSet.Where(x => x.IsActive && x.TransportId == request.CargoTransportId)
            .Include(p => p.Transport)
            .Include(p => p.Label)
            .ThenInclude(p=>p.Section)
            .ThenInclude(p=>p.Area)
            .ThenInclude(p=>p.Project);

    }

    protected override System.Linq.Expressions.Expression<Func<PackingEntity, bool>> FilterExpression(string word)
    {
        // No text filtering here: every packing matches.
        return (PackingEntity c) => true;
    }

    protected override IQueryable<PackingEntity> GetOrderBy(IQueryable<PackingEntity> query, string orderBy, bool desc)
    {

        // Sorting ignores orderBy and desc and always orders by Lp ascending.
        return query.OrderBy(_ => _.Lp);
    }
}
