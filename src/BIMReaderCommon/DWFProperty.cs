using System;
using System.Globalization;
using System.Text.RegularExpressions;
using ProtoBuf;

namespace BIMReaderCommon
{
    /// <summary>
    /// One property of a model object, as read from the file, with the takeoff settings the user
    /// gives it. An inherited property holds the total of the same property below its owner.
    /// </summary>
    [ProtoContract]
    public class DWFProperty
    {
        public const string NotDisplayed = "Not displayed";

        private static readonly Regex LeadingNumber = new Regex(@"^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");

        private string internalType;
        private string units;
        private double internalValue;

        private DWFProperty()
        {
        }

        public DWFProperty(string name, string displayType, string value, string category, string units)
        {
            this.Name = name;
            this.Value = value;
            this.Category = category;
            this.units = units;
            this.internalType = displayType;
            this.internalValue = ParseValue(value);
        }

        [ProtoMember(1)]
        public string Name { get; set; }

        /// <summary>
        /// The text as read from the file; setting it does not change InternalValue.
        /// </summary>
        [ProtoMember(2)]
        public string Value { get; set; }

        [ProtoMember(3)]
        public string Category { get; set; }

        [ProtoMember(4)]
        public string Units
        {
            get { return this.units; }
            set { this.SetAndNotify(ref this.units, value); }
        }

        /// <summary>
        /// The "Display as" choice: "Not displayed", "Area", "Volume", "Length", "Count" or
        /// "Custom"; empty when no mapping matched the property.
        /// </summary>
        [ProtoMember(5)]
        public string InternalType
        {
            get { return this.internalType; }
            set { this.SetAndNotify(ref this.internalType, value); }
        }

        [ProtoMember(6)]
        public double InternalValue
        {
            get { return this.internalValue; }
            set
            {
                if (this.internalValue != value)
                {
                    this.internalValue = value;
                    this.Owner?.RaisePropertyValueChanged();
                }
            }
        }

        [ProtoMember(7)]
        public double InternalRate { get; set; }

        [ProtoMember(8)]
        public double InternalMarkupPct { get; set; }

        [ProtoMember(9)]
        public bool IsInherited { get; set; }

        /// <summary>
        /// The quantity times the rate, with the markup added.
        /// </summary>
        public double InternalTotal
        {
            get { return this.InternalValue * this.InternalRate * (1 + this.InternalMarkupPct / 100); }
        }

        /// <summary>
        /// The quantity as the takeoff grid shows it, rounded to two decimals.
        /// </summary>
        public double DisplayValue
        {
            get { return Math.Round(this.InternalValue, 2); }
        }

        public bool ShouldBeDisplayed
        {
            get { return !string.IsNullOrEmpty(this.InternalType) && this.InternalType != NotDisplayed; }
        }

        /// <summary>
        /// The object the property belongs to; for an inherited property, the object whose
        /// descendants it totals.
        /// </summary>
        public DWFObject Owner { get; internal set; }

        internal DWFProperty Clone(DWFObject owner)
        {
            var copy = (DWFProperty)this.MemberwiseClone();
            copy.Owner = owner;
            return copy;
        }

        /// <summary>
        /// Reads the number at the start of the text, e.g. "12.5 m2" gives 12.5; text with no
        /// number gives 0.
        /// </summary>
        private static double ParseValue(string value)
        {
            var match = LeadingNumber.Match(value ?? string.Empty);
            double result;
            return match.Success && double.TryParse(match.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        private void SetAndNotify(ref string field, string value)
        {
            if (field != value)
            {
                field = value;
                this.Owner?.RaisePropertyValueChanged();
            }
        }
    }
}
