/*
 * Plain data holder pairing a Measurement with a description string.
 */
namespace BIMReader
{
    public class MeasurementLookupItem
    {
        public Measurement AttributeColumnNewField { get; set; }
        public string Description { get; set; }
    }
}
