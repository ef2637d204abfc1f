/*
 * AutoMapper profile that maps a cargo entity onto itself, into a select-list entry and into a
 * cargo view model. The view model's counters and weight totals are all computed from the cargo's
 * Transports collection when the map runs.
 */
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Application.Models.Customers;
using Prilarix.Domain.Entities;
using Prilarix.Domain.Enums;
using System;
using System.Linq;

namespace Prilarix.Application.Profiles
{
    public class CargoProfile : Profile
    {
        public CargoProfile()
        {
            // Same-type map, so a mapper call can copy members from one CargoEntity onto another.
            CreateMap<CargoEntity, CargoEntity>();
            // Label is Description, a space, then Created in its default string form.
            CreateMap<CargoEntity, SelectlistResult>()
                .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Description + " " + src.Created));

            // Each status counter counts only transports with that exact status. TodayArrived
            // compares only the date part of Arrived with the local date. TotalTare, TotalNet and
            // Weight sum Tare, Net and GrossWeight respectively.
            CreateMap<CargoEntity, CargoViewModel>()
                .ForMember(dest => dest.Partner, opt =>
                {
                    // The view model calls the customer a partner, so Partner and PartnerId take
                    // Customer and CustomerId.
                    opt.MapFrom(src => src.Customer);
                })
                .ForMember(dest => dest.ProjectName, opt =>
                {
                    // Prefers the linked project's name and falls back to the entity's own
                    // ProjectName when Project is null.
                    opt.MapFrom(src => src.Project != null ? src.Project.Name : src.ProjectName);
                })
                .ForMember(dest => dest.PartnerId, opt =>
                {
                    opt.MapFrom(src => src.CustomerId);
                })
                .ForMember(dest => dest.Waiting, opt =>
                    opt.MapFrom(src => src.Transports.Count(t => t.Status == TransportStatus.Waiting)))
                .ForMember(dest => dest.LoadingInProgress, opt =>
                    opt.MapFrom(src => src.Transports.Count(t => t.Status == TransportStatus.Loading)))
                .ForMember(dest => dest.LoadedAndWaiting, opt =>
                    opt.MapFrom(src => src.Transports.Count(t => t.Status == TransportStatus.LoadedAndWaiting)))
                .ForMember(dest => dest.LoadedAndShipped, opt =>
                    opt.MapFrom(src => src.Transports.Count(t => t.Status == TransportStatus.LoadedAndShipped)))
                .ForMember(dest => dest.TransportsCount, opt =>
                    opt.MapFrom(src => src.Transports.Count()))
                .ForMember(dest => dest.TodayArrived, opt =>
                    opt.MapFrom(src => src.Transports.Count(t => t.Arrived.Date == DateTime.Today.Date)))
                .ForMember(dest => dest.TotalTare, opt =>
                    opt.MapFrom(src => src.Transports.Sum(t => t.Tare)))
                .ForMember(dest => dest.TotalNet, opt =>
                    opt.MapFrom(src => src.Transports.Sum(t => t.Net)))
                .ForMember(dest => dest.Weight, opt =>
                    opt.MapFrom(src => src.Transports.Sum(t => t.GrossWeight)));

        }
    }
}
