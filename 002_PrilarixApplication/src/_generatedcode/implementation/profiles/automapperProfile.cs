using AutoMapper;

namespace Prilarix.Application.Profiles;

public class AutomapperProfile : Profile
{
}
