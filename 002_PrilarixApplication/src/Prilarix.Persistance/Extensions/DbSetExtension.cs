/*
 * Narrows a query by each space-separated word of a search term, using the caller's filter built
 * from the word's like-expression form.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Prilarix.Application.Extensions;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Persistance.Extensions;

public static class DbSetExtension
{
    public static IQueryable<TEntity> ForSearchTerm<TEntity>(this IQueryable<TEntity> query, string searchTerm,
        Func<string, Expression<Func<TEntity, bool>>> filterExpression)
    {
        if (searchTerm == null || searchTerm.Length == 0)
            return query;

        // Where calls chain, so every word must match: "red box" adds two filters. Doubled spaces
        // yield empty words that still add a filter.
        foreach (var propName in searchTerm.Trim().Split(" ")) query = query.Where(filterExpression(propName.ToLikeExpression()));
        return query;
    }
}
