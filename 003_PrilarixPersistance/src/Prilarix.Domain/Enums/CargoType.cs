/*
 * Container and truck kinds for a transport, numbered from 1 so that 0 is no defined member; every
 * member keys an entry in CargoTypeSizesData.
 */
namespace Prilarix.Domain.Enums;

public enum CargoType
{
    TwentyFtFlatRackContainer = 1,
    TwentyFtHighCubeDryContainers = 2,
    TwentyFtOpenTopContainers = 3,
    TwentyFtStandardDryContainer = 4,
    FortyFtFlatRackContainer = 5,
    FortyFtHighCubeDryContainers = 6,
    FortyFtHighCubeReeferContainer = 7,
    FortyFtOpenTopContainer = 8,
    FortyFtStandardDryContainer = 9,
    FortyFiveFtHighCubeDryContainers = 10,
    FortyFiveFtHighCubeReeferContainer = 11,
    Truck3Axles = 12,
    TruckSemitrailer = 13,
    TruckSemitrailerFlatbed = 14
}
