// Stand-in for the state checkers, range checkers and formatters of InstrumentStudio's RFmx framework, written from what the plug-in calls.
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// Enables an attribute while each attribute it names holds a given boolean value; names none, so always enables.
    /// RBW and sweep time are enabled while their auto attribute is off, a result while its measurement is enabled,
    /// a trace while its measurement and its traces are enabled.
    /// </summary>
    public class DefaultStateChecker
    {
        private readonly bool enablingValue;
        private readonly string[] tags;

        public DefaultStateChecker()
            : this(true)
        {
        }

        protected DefaultStateChecker(bool enablingValue, params string[] tags)
        {
            this.enablingValue = enablingValue;
            this.tags = tags;
        }

        public bool IsEnabled(IEnumerable<IDriverAttribute> attributes)
        {
            return tags.All(tag => enablingValue.Equals(AttributeUtility.GetAttributeFromTag(attributes, tag).Value));
        }
    }

    public sealed class RBWStateChecker : DefaultStateChecker
    {
        public RBWStateChecker(string autoTag)
            : base(false, autoTag)
        {
        }
    }

    public sealed class SweepTimeStateChecker : DefaultStateChecker
    {
        public SweepTimeStateChecker(string autoTag)
            : base(false, autoTag)
        {
        }
    }

    public sealed class MeasurementResultStateChecker : DefaultStateChecker
    {
        public MeasurementResultStateChecker(string measurementEnabledTag)
            : base(true, measurementEnabledTag)
        {
        }
    }

    public sealed class MeasurementTraceStateChecker : DefaultStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string traceEnabledTag)
            : base(true, measurementEnabledTag, traceEnabledTag)
        {
        }
    }

    /// <summary>
    /// Names the units of an attribute; the formatter shows them.
    /// </summary>
    public sealed class DefaultMetricUnitsChecker
    {
        public DefaultMetricUnitsChecker(Units units)
        {
        }
    }

    /// <summary>
    /// Refuses values outside [minimum, maximum].
    /// </summary>
    public class DefaultDoubleRangeChecker
    {
        private readonly double minimum;
        private readonly double maximum;

        public DefaultDoubleRangeChecker(double minimum, double maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        public void Check(double value)
        {
            if (value < minimum || value > maximum)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, "The value is out of range.");
            }
        }
    }

    public sealed class DefaultIntegerRangeChecker : DefaultDoubleRangeChecker
    {
        public DefaultIntegerRangeChecker(int minimum, int maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>
    /// Formats a number with its unit, and an SI prefix where the unit takes one.
    /// </summary>
    public abstract class ValueFormatter
    {
        private const string Prefixes = "pnµm kMGT";
        private readonly string unit;
        private readonly bool takesPrefix;

        protected ValueFormatter(string unit, bool takesPrefix)
        {
            this.unit = unit;
            this.takesPrefix = takesPrefix;
        }

        public string Format(double value)
        {
            int exponent = 0;
            if (takesPrefix && value != 0 && !double.IsNaN(value) && !double.IsInfinity(value))
            {
                exponent = Math.Max(-4, Math.Min(4, (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3)));
            }
            return (value / Math.Pow(1000, exponent)).ToString("G6", CultureInfo.InvariantCulture) + " " + Prefixes[exponent + 4].ToString().Trim() + unit;
        }
    }

    public sealed class FrequencyFormatter : ValueFormatter
    {
        public FrequencyFormatter()
            : base("Hz", true)
        {
        }
    }

    public sealed class SecondsFormatter : ValueFormatter
    {
        public SecondsFormatter()
            : base("s", true)
        {
        }
    }

    public sealed class LogUnitsFormatter : ValueFormatter
    {
        public LogUnitsFormatter()
            : base("dBm", false)
        {
        }
    }
}
