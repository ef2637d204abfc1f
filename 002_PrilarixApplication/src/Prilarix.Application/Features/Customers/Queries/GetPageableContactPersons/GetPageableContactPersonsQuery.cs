/*
 * Carries a customer identifier alongside the inherited paging parameters for a paged query whose
 * items are CustomerViewModel.
 */
using AutoMapper;
using MediatR;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Customers;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Customers.Queries.GetPageableContactPersons
{
    public class GetPageableContactPersonsQuery : GetPageableQuery<CustomerViewModel>
    {
        public Guid CustomerId { get; set; }
    }
}
