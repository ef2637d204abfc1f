/*
 * Label count pair. The int constructor sets Count only, which leaves CountWithoutPhotos at zero.
 */
namespace Prilarix.Application.Models.Labels;

public class LabelsCountModel
{
    public LabelsCountModel() { }

    public LabelsCountModel(int count)
    {
        Count = count;
    }
    public int Count { get; set; }
    public int CountWithoutPhotos { get; set; }
}
