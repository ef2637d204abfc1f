/*
 * Pages through the photo records of one transport, loads each photo's file bytes from the
 * configured transports folder, and returns the photos in inner lists of up to 100. The base
 * handler applies search terms, GetFilteredQuery narrows the results to the requested transport,
 * and FilterExpression matches each word against the file name with SQL LIKE. GetResultAsync
 * sorts, skips and takes the page, reads the files in order, then counts the unpaged filtered
 * query to get the total.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Photos;
using Prilarix.Domain.Entities;
using Prilarix.Infrastructure.Configuration;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetPageablePhotosForTransport
{
    public class GetPageablePhotosForTransportQueryHandler :GetPageableQueryHandler<PhotoEntity, GetPageablePhotosForTransportQuery, IEnumerable<PhotoViewModel>>
    {
        private readonly FilesConfiguration _filesConfig;

        public GetPageablePhotosForTransportQueryHandler(IPrilarixDbContext dbContext, IMapper mapper, IOptions<FilesConfiguration> filesConfig) : base(dbContext, mapper)
        {
            _filesConfig = filesConfig.Value;
        }
        protected override async Task<PaginationResult<IEnumerable<PhotoViewModel>>> GetResultAsync(
            GetPageablePhotosForTransportQuery request)
        {
            var queryTotal = GetSearchTermFilteredQuery(request);

            var query = GetOrderBy(queryTotal, request.OrderBy, request.Desc);

            // Pages are numbered from 1, so page 3 of size 20 skips 40 rows and takes the next 20,
            // while page 1 or lower skips nothing.
            if (request.PageNumber > 1)
            {
                query = query.Skip((request.PageNumber - 1) * request.PageSize);
            }

            query = query.Take(request.PageSize);

            var entities = await query.ToListAsync();

            var uploadsFolder = SetDirectory();

            var result = new List<List<PhotoViewModel>>();

            int count = 0;
            int inRow = 0;

            byte[] photoBytes;
            PhotoViewModel photoVm;

            // Photos are split into inner lists of 100: count indexes the current list and inRow
            // counts its entries, so 250 photos give lists of 100, 100 and 50.
            foreach (var entity in entities)
            {
                if (inRow == 0)
                {
                    result.Add(new List<PhotoViewModel>());
                }

                // Each file is read whole from the transports folder, and a file name that is not
                // on disk makes the read throw and fails the request.
                photoBytes = await File.ReadAllBytesAsync(Path.Combine(uploadsFolder, entity.FileName));
                photoVm = new PhotoViewModel()
                {
                    Id = entity.Id,
                    Name = entity.FileName,
                    FileBytes = photoBytes
                };
                result[count].Add(photoVm);

                if (++inRow == 100)
                {
                    inRow = 0;
                    count++;
                }
            }

            // The total counts the filtered query before sorting and paging, so it reports every
            // matching photo of the transport and not just this page.
            var resultTotalCountTask = queryTotal.CountAsync();

            entities.Clear();

            return new PaginationResult<IEnumerable<PhotoViewModel>>(result, await resultTotalCountTask);
        }

        public string SetDirectory()
        {
            return _filesConfig.TransportsPath;
        }

        protected override IQueryable<PhotoEntity> GetFilteredQuery(GetPageablePhotosForTransportQuery request)
        {
            return base.GetFilteredQuery(request).Where(p => p.TransportId == request.TransportId);
        }
        protected override Expression<Func<PhotoEntity, bool>> FilterExpression(string word)
        {
            return c => EF.Functions.Like(c.FileName, word);
        }

        protected override IQueryable<PhotoEntity> GetOrderBy(IQueryable<PhotoEntity> query, string? orderBy,
            bool desc)
        {
            orderBy = orderBy?.ToLower();

            // For lp, shorter text forms sort first and ties are broken by Lp itself, so 9 comes
            // before 10. An unknown or missing key falls back to the newest Created first.
            var result = orderBy switch
            {
                "lp" => desc ? query.OrderByDescending(_ => _.Lp.ToString().Length).ThenByDescending(_=>_.Lp) : query.OrderBy(_ => _.Lp.ToString().Length).ThenBy(_ => _.Lp),
                "filename" => desc ? query.OrderByDescending(_ => _.FileName) : query.OrderBy(_ => _.FileName),
                "createdby" => desc ? query.OrderByDescending(_ => _.CreatedBy) : query.OrderBy(_ => _.CreatedBy),
                _ => query.OrderByDescending(_ => _.Created)
            };

            return result;
        }
    }
}
