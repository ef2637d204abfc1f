/*
 * An AutoMapper profile that registers no maps at all.
 */
using AutoMapper;

namespace Prilarix.Application.Profiles;

public class AttachmentProfile : Profile
{
}
