/*
 * Holds three lookup tables of unit conversion factors for lengths, areas and volumes, and hands
 * out the table entry for a pair of units. The constructor fills all three lists once, in full,
 * and GetConvertor only reads them afterwards. GetConvertor takes two bits of the source unit's
 * enum value to pick which list to search, then searches that list for an exact from/to pair.
 * Callers get a Conversion object whose ConversionFactor turns a value in the source unit into the
 * target unit by multiplication, or null when no entry matches.
 */
using System;
using System.Collections.Generic;
using BIMReader;
using System.Linq;

namespace BIMReaderForms.Controllers
{
    /// <summary>
    /// Reached through the lazily created Instance, but the constructor is public too, so each
    /// extra instance builds its own copy of the three lists.
    /// </summary>
    public class MeasurementConversionChart
    {
        /// <summary>
        /// Stays null until Instance is first read, then holds the one object every later read
        /// returns.
        /// </summary>
        private static MeasurementConversionChart instance;

        /// <summary>
        /// Lineal lengths: 6 units, every ordered pair including identity pairs, so 36 entries.
        /// </summary>
        private IList<Conversion<Measurement>> linealConversionChart;
        /// <summary>
        /// Area table with the same 6-by-6 shape as the lineal one. Each factor is the matching
        /// lineal factor squared.
        /// </summary>
        private IList<Conversion<Measurement>> areaConversionChart;
        /// <summary>
        /// Volume table with the same 6-by-6 shape. Each factor is the matching lineal factor
        /// cubed.
        /// </summary>
        private IList<Conversion<Measurement>> cubicConversionChart;

        /// <summary>
        /// One row of a chart. The setters are private, so after construction a row cannot be
        /// changed from outside this class.
        /// </summary>
        public class Conversion<T>
        {
            public Conversion(T convertFrom, T convertTo, double conversionFactor)
            {
                ConvertFrom = convertFrom;
                ConvertTo = convertTo;
                ConversionFactor = conversionFactor;
            }

            public T ConvertFrom { get; private set; }
            public T ConvertTo { get; private set; }
            /// <summary>
            /// Multiply a value in ConvertFrom units by this to get ConvertTo units. For example, 2
            /// m with the m-to-cm factor 100 gives 200 cm.
            /// </summary>
            public double ConversionFactor { get; private set; }
        }

        /// <summary>
        /// All three tables must be filled before GetConvertor is called. A chart left unset would
        /// make its switch branch throw on a null list instead of returning null.
        /// </summary>
        public MeasurementConversionChart()
        {
            SetupLinealConvertionChart();
            SetupAreaConvertionChart();
            SetupCubicConvertionChart();
        }

        /// <summary>
        /// Creates the shared chart on the first read and returns that same object on every later
        /// read.
        /// </summary>
        public static MeasurementConversionChart Instance
        {
            get
            {
                if (instance == null) { instance = new MeasurementConversionChart(); }
                return instance;
            }
        }

        /// <summary>
        /// Only wraps the Conversion constructor so the table rows stay short. The factor is stored
        /// as given, with no check that it is positive or matches the unit pair.
        /// </summary>
        private Conversion<Measurement> CreateConvertChartEntity(Measurement convertFrom, Measurement convertTo, double convertFactor)
        {
            return new Conversion<Measurement>(convertFrom, convertTo, convertFactor);
        }

        /// <summary>
        /// Builds 36 rows grouped by source unit: m, cm, mm, yd, ft, inch. Within each group the
        /// target order is the same.
        /// </summary>
        private void SetupLinealConvertionChart()
        {
            // Replaces any earlier list rather than appending, so calling this again would not
            // create duplicate rows.
            linealConversionChart = new List<Conversion<Measurement>>();

            linealConversionChart.Add(CreateConvertChartEntity(Measurement.m, Measurement.m, 1));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.m, Measurement.cm, 100));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.m, Measurement.mm, 1000));
            // Imperial factors from metric units are the reciprocals of the exact
            // metric-per-imperial values further down. For example, 1 / 0.3048 ≈ 3.280839895 for m
            // to ft. They are rounded, so a round trip such as m to ft to m can drift in the last
            // digits.
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.m, Measurement.yd, 1.0936132983));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.m, Measurement.ft, 3.280839895));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.m, Measurement.inch, 39.37007874));

            // The cm and mm groups reuse the m factors scaled by 0.01 and 0.001. For example, cm
            // to ft is 3.280839895 × 0.01 = 0.03280839895.
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.cm, Measurement.m, 0.01));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.cm, Measurement.cm, 1));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.cm, Measurement.mm, 10));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.cm, Measurement.yd, 0.010936132983));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.cm, Measurement.ft, 0.03280839895));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.cm, Measurement.inch, 0.3937007874));

            linealConversionChart.Add(CreateConvertChartEntity(Measurement.mm, Measurement.m, 0.001));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.mm, Measurement.cm, 0.1));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.mm, Measurement.mm, 1));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.mm, Measurement.yd, 0.0010936132983));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.mm, Measurement.ft, 0.003280839895));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.mm, Measurement.inch, 0.03937007874));

            // The imperial-to-metric factors are exact decimals: 1 yd = 0.9144 m, 1 ft = 0.3048 m,
            // 1 in = 0.0254 m.
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.yd, Measurement.m, 0.9144));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.yd, Measurement.cm, 91.44));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.yd, Measurement.mm, 914.4));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.yd, Measurement.yd, 1));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.yd, Measurement.ft, 3));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.yd, Measurement.inch, 36));

            linealConversionChart.Add(CreateConvertChartEntity(Measurement.ft, Measurement.m, 0.3048));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.ft, Measurement.cm, 30.48));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.ft, Measurement.mm, 304.8));
            // Rounded thirds and twelfths. Converting 3 ft to yd gives 0.99999999999, not exactly
            // 1.
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.ft, Measurement.yd, 0.33333333333));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.ft, Measurement.ft, 1));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.ft, Measurement.inch, 12));

            linealConversionChart.Add(CreateConvertChartEntity(Measurement.inch, Measurement.m, 0.0254));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.inch, Measurement.cm, 2.54));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.inch, Measurement.mm, 25.4));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.inch, Measurement.yd, 0.027777777778));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.inch, Measurement.ft, 0.083333333333));
            linealConversionChart.Add(CreateConvertChartEntity(Measurement.inch, Measurement.inch, 1));
        }

        /// <summary>
        /// Built in the same unit order as the lineal chart, with each factor computed at startup
        /// by squaring the lineal one.
        /// </summary>
        private void SetupAreaConvertionChart()
        {
            areaConversionChart = new List<Conversion<Measurement>>();

            areaConversionChart.Add(CreateConvertChartEntity(Measurement.m2, Measurement.m2, 1));
            // Squaring carries the scale over to area: 100 cm per m becomes 10000 cm² per m².
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.m2, Measurement.cm2, Math.Pow(100, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.m2, Measurement.mm2, Math.Pow(1000, 2)));
            // Squaring an already rounded lineal factor also squares its rounding error. Here
            // 1.0936132983² ≈ 1.19599.
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.m2, Measurement.sqyd, Math.Pow(1.0936132983, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.m2, Measurement.sqft, Math.Pow(3.280839895, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.m2, Measurement.sqin, Math.Pow(39.37007874, 2)));

            areaConversionChart.Add(CreateConvertChartEntity(Measurement.cm2, Measurement.m2, Math.Pow(0.01, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.cm2, Measurement.cm2, 1));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.cm2, Measurement.mm2, Math.Pow(10, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.cm2, Measurement.sqyd, Math.Pow(0.010936132983, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.cm2, Measurement.sqft, Math.Pow(0.03280839895, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.cm2, Measurement.sqin, Math.Pow(0.3937007874, 2)));

            areaConversionChart.Add(CreateConvertChartEntity(Measurement.mm2, Measurement.m2, Math.Pow(0.001, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.mm2, Measurement.cm2, Math.Pow(0.1, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.mm2, Measurement.mm2, 1));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.mm2, Measurement.sqyd, Math.Pow(0.0010936132983, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.mm2, Measurement.sqft, Math.Pow(0.003280839895, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.mm2, Measurement.sqin, Math.Pow(0.03937007874, 2)));

            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqyd, Measurement.m2, Math.Pow(0.9144, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqyd, Measurement.cm2, Math.Pow(91.44, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqyd, Measurement.mm2, Math.Pow(914.4, 2)));
            // Math.Pow(1, 2) is exactly 1, the same as the literal 1 used for the metric identity
            // rows.
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqyd, Measurement.sqyd, Math.Pow(1, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqyd, Measurement.sqft, Math.Pow(3, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqyd, Measurement.sqin, Math.Pow(36, 2)));

            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqft, Measurement.m2, Math.Pow(0.3048, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqft, Measurement.cm2, Math.Pow(30.48, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqft, Measurement.mm2, Math.Pow(304.8, 2)));
            // 0.33333333333² ≈ 0.1111111111, close to but not exactly one ninth.
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqft, Measurement.sqyd, Math.Pow(0.33333333333, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqft, Measurement.sqft, Math.Pow(1, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqft, Measurement.sqin, Math.Pow(12, 2)));

            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqin, Measurement.m2, Math.Pow(0.0254, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqin, Measurement.cm2, Math.Pow(2.54, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqin, Measurement.mm2, Math.Pow(25.4, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqin, Measurement.sqyd, Math.Pow(0.027777777778, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqin, Measurement.sqft, Math.Pow(0.083333333333, 2)));
            areaConversionChart.Add(CreateConvertChartEntity(Measurement.sqin, Measurement.sqin, Math.Pow(1, 2)));

        }

        /// <summary>
        /// Same unit order as the other charts, with each factor computed by cubing the lineal one.
        /// </summary>
        private void SetupCubicConvertionChart()
        {
            cubicConversionChart = new List<Conversion<Measurement>>();

            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.m3, Measurement.m3, 1));
            // Cubing turns 100 cm per m into 1000000 cm³ per m³.
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.m3, Measurement.cm3, Math.Pow(100, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.m3, Measurement.mm3, Math.Pow(1000, 3)));
            // Cubing an already rounded factor triples its relative rounding error.
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.m3, Measurement.cuyd, Math.Pow(1.0936132983, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.m3, Measurement.cuft, Math.Pow(3.280839895, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.m3, Measurement.cuin, Math.Pow(39.37007874, 3)));

            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cm3, Measurement.m3, Math.Pow(0.01, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cm3, Measurement.cm3, 1));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cm3, Measurement.mm3, Math.Pow(10, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cm3, Measurement.cuyd, Math.Pow(0.010936132983, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cm3, Measurement.cuft, Math.Pow(0.03280839895, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cm3, Measurement.cuin, Math.Pow(0.3937007874, 3)));

            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.mm3, Measurement.m3, Math.Pow(0.001, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.mm3, Measurement.cm3, Math.Pow(0.1, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.mm3, Measurement.mm3, 1));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.mm3, Measurement.cuyd, Math.Pow(0.0010936132983, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.mm3, Measurement.cuft, Math.Pow(0.003280839895, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.mm3, Measurement.cuin, Math.Pow(0.03937007874, 3)));

            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuyd, Measurement.m3, Math.Pow(0.9144, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuyd, Measurement.cm3, Math.Pow(91.44, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuyd, Measurement.mm3, Math.Pow(914.4, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuyd, Measurement.cuyd, Math.Pow(1, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuyd, Measurement.cuft, Math.Pow(3, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuyd, Measurement.cuin, Math.Pow(36, 3)));

            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuft, Measurement.m3, Math.Pow(0.3048, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuft, Measurement.cm3, Math.Pow(30.48, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuft, Measurement.mm3, Math.Pow(304.8, 3)));
            // For example, 27 cuft × (0.33333333333)³ ≈ 0.99999999997 cuyd.
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuft, Measurement.cuyd, Math.Pow(0.33333333333, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuft, Measurement.cuft, Math.Pow(1, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuft, Measurement.cuin, Math.Pow(12, 3)));

            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuin, Measurement.m3, Math.Pow(0.0254, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuin, Measurement.cm3, Math.Pow(2.54, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuin, Measurement.mm3, Math.Pow(25.4, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuin, Measurement.cuyd, Math.Pow(0.027777777778, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuin, Measurement.cuft, Math.Pow(0.083333333333, 3)));
            cubicConversionChart.Add(CreateConvertChartEntity(Measurement.cuin, Measurement.cuin, Math.Pow(1, 3)));
        }


        /// <summary>
        /// Returns the stored row for the exact (convertFrom, convertTo) pair, or null if there is
        /// none. A caller must check for null before reading ConversionFactor.
        /// </summary>
        public Conversion<Measurement> GetConvertor(Measurement convertFrom, Measurement convertTo)
        {
            // Masks the enum's integer value down to its two lowest bits, giving 0 to 3. That
            // number alone picks the chart, so a unit whose masked value does not match its
            // chart's case is looked up in the wrong list.
            int convertType = (int)convertFrom & 3;

            // Stays null when the masked value is 0, because no case handles that.
            Conversion<Measurement> conversion = null;
            switch (convertType)
            {
                // Both units must be in the same chart. If convertTo belongs to another chart, for
                // example a lineal source with an area target, no row matches and FirstOrDefault
                // returns null. With duplicate rows the first one added wins.
                case 1: conversion = linealConversionChart.FirstOrDefault(data => data.ConvertFrom == convertFrom && data.ConvertTo == convertTo); break;
                case 2: conversion = areaConversionChart.FirstOrDefault(data => data.ConvertFrom == convertFrom && data.ConvertTo == convertTo); break;
                case 3: conversion = cubicConversionChart.FirstOrDefault(data => data.ConvertFrom == convertFrom && data.ConvertTo == convertTo); break;
            }

            // The returned object is the chart's own shared row, not a copy. All callers see the
            // same instance for a given pair.
            return conversion;
        }
    }
}
