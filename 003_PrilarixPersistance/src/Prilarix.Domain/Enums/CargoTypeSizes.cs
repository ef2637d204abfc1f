/*
 * Holds inside dimensions per cargo type: CargoTypeSizes carries a length, width and height in
 * millimetres, and CargoTypeSizesData maps each of the fourteen CargoType members to one fixed
 * instance. Example: Sizes[CargoType.FortyFtStandardDryContainer] gives 12032 long, 2352 wide and
 * 2393 high.
 */
namespace Prilarix.Domain.Enums;

/// <summary>
/// Inside dimensions of a cargo type, in millimetres.
/// </summary>
public class CargoTypeSizes
{
    /// <summary>
    /// Leaves all three sizes at 0.
    /// </summary>
    public CargoTypeSizes() { }

    public CargoTypeSizes(int length, int width, int height)
    {
        Length = length;
        Width = width;
        Height = height;
    }

    public int Length { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
}

public static class CargoTypeSizesData
{
    /// <summary>
    /// Indexing with a value that is not a defined member, such as an int cast to CargoType, throws
    /// KeyNotFoundException; TryGetValue avoids that. The entries are shared objects with public
    /// setters, so a change to one is seen by every later lookup.
    /// </summary>
    public static readonly IReadOnlyDictionary<CargoType, CargoTypeSizes> Sizes = new Dictionary<CargoType, CargoTypeSizes>
    {
        [CargoType.TwentyFtFlatRackContainer] = new(5638, 2208, 2233),
        [CargoType.TwentyFtHighCubeDryContainers] = new(5898, 2352, 2698),
        [CargoType.TwentyFtOpenTopContainers] = new(5894, 2347, 2348),
        [CargoType.TwentyFtStandardDryContainer] = new(5898, 2352, 2393),
        [CargoType.FortyFtFlatRackContainer] = new(12064, 2369, 1943),
        [CargoType.FortyFtHighCubeDryContainers] = new(12032, 2352, 2698),
        [CargoType.FortyFtHighCubeReeferContainer] = new(11583, 2294, 2550),
        [CargoType.FortyFtOpenTopContainer] = new(12027, 2344, 2347),
        [CargoType.FortyFtStandardDryContainer] = new(12032, 2352, 2393),
        [CargoType.FortyFiveFtHighCubeDryContainers] = new(13556, 2352, 2698),
        [CargoType.FortyFiveFtHighCubeReeferContainer] = new(13102, 2286, 2509),
        [CargoType.Truck3Axles] = new(7300, 2480, 2600),
        [CargoType.TruckSemitrailer] = new(13600, 2480, 2700),
        [CargoType.TruckSemitrailerFlatbed] = new(13600, 2480, 2700)
    };
}
