/*
 * Converts a DWF property's unit text into a Measurement value through one string switch, where
 * several spellings can map to the same kind.
 */
namespace BIMReaderForms
{
    using BIMReader;
    using BIMReaderCommon;

    public static class ExtensionMethods
    {
        /// <summary>
        /// Maps a unit string to a measurement kind: the package's spelling or the Measurement
        /// name a conversion writes. Matching is exact and case-sensitive, and unknown or null
        /// units give Measurement.none.
        /// </summary>
        public static Measurement GetMeasurement(this DWFProperty property)
        {
            Measurement measure = Measurement.none;
            switch (property.Units)
            {
                // Length units each have a single accepted spelling, with inches written as inch
                // rather than in.
                case "m":
                    measure = Measurement.m;
                    break;
                case "cm":
                    measure = Measurement.cm;
                    break;
                case "mm":
                    measure = Measurement.mm;
                    break;
                case "yd":
                    measure = Measurement.yd;
                    break;
                case "ft":
                    measure = Measurement.ft;
                    break;
                case "inch":
                    measure = Measurement.inch;
                    break;
                // Metric areas use a trailing 2; imperial areas also accept the sq-prefixed
                // Measurement names.
                case "m2":
                    measure = Measurement.m2;
                    break;
                case "cm2":
                    measure = Measurement.cm2;
                    break;
                case "mm2":
                    measure = Measurement.mm2;
                    break;
                // Square yards are matched by "yd2" or "ya2"; cubic yards use "yd3".
                case "yd2":
                case "ya2":
                case "sqyd":
                    measure = Measurement.sqyd;
                    break;
                case "ft2":
                case "sqft":
                    measure = Measurement.sqft;
                    break;
                case "in2":
                case "sqin":
                    measure = Measurement.sqin;
                    break;
                // Volumes mirror the areas, with a trailing 3 or a cu prefix for the imperial
                // ones.
                case "m3":
                    measure = Measurement.m3;
                    break;
                case "cm3":
                    measure = Measurement.cm3;
                    break;
                case "mm3":
                    measure = Measurement.mm3;
                    break;
                case "yd3":
                case "cuyd":
                    measure = Measurement.cuyd;
                    break;
                case "ft3":
                case "cuft":
                    measure = Measurement.cuft;
                    break;
                case "in3":
                case "cuin":
                    measure = Measurement.cuin;
                    break;
                // Both each and count give Measurement.count.
                case "each":
                case "count":
                    measure = Measurement.count;
                    break;
            }

            return measure;
        }
    }
}
