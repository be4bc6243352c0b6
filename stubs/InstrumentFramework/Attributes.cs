// Stand-in for the attribute factory of InstrumentStudio's RFmx framework, written from what the plug-in calls.
// The flags the host uses only for display are taken and ignored.
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class AttributeFactory
    {
        public static IDriverAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, int allTracesEnabledIdentifier, IDictionary<string, int> selectors, bool isVisible, bool isResult, string displayName, string tag, string folder, DefaultStateChecker stateChecker, bool defaultValue)
        {
            return new DriverAttribute(access, updateBehavior, identifier, selectors, displayName, tag, folder, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectors, bool isVisible, bool isResult, string displayName, string tag, string folder, DefaultStateChecker stateChecker, bool defaultValue, bool isPersisted)
        {
            return new DriverAttribute(access, updateBehavior, identifier, selectors, displayName, tag, folder, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectors, bool isVisible, bool isResult, string displayName, string tag, string folder, DefaultStateChecker stateChecker, bool defaultValue, bool isPersisted)
        {
            return new DriverAttribute(access, updateBehavior, identifier, selectors, displayName, tag, folder, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectors, bool isVisible, bool isResult, string displayName, string tag, string folder, DefaultStateChecker stateChecker, IDictionary<long, string> choices, long defaultValue, bool isPersisted, bool isAdvanced)
        {
            return new DriverAttribute(access, updateBehavior, identifier, selectors, displayName, tag, folder, stateChecker, defaultValue) { Choices = choices };
        }

        public static IDriverAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectors, bool isVisible, bool isResult, string displayName, string tag, string folder, DefaultStateChecker stateChecker, int defaultValue, DefaultMetricUnitsChecker unitsChecker, DefaultIntegerRangeChecker rangeChecker, bool isPersisted)
        {
            return new DriverAttribute(access, updateBehavior, identifier, selectors, displayName, tag, folder, stateChecker, defaultValue) { RangeChecker = rangeChecker };
        }

        public static IDriverAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectors, bool isVisible, bool isResult, string displayName, string tag, string folder, DefaultStateChecker stateChecker, double defaultValue, DefaultMetricUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, ValueFormatter formatter, bool isPersisted)
        {
            return new DriverAttribute(access, updateBehavior, identifier, selectors, displayName, tag, folder, stateChecker, defaultValue) { RangeChecker = rangeChecker, Formatter = formatter };
        }

        /// <summary>
        /// Creates a spectrum attribute that a hardware read takes from <paramref name="fetch"/>.
        /// </summary>
        public static IDriverAttribute CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectors, bool isVisible, string displayName, string tag, string folder, DefaultStateChecker stateChecker, Func<DriverSession, string, float[]> fetch, DefaultMetricUnitsChecker unitsChecker)
        {
            return new DriverAttribute(access, updateBehavior, identifier, selectors, displayName, tag, folder, stateChecker, new float[0]) { Fetch = fetch };
        }
    }

    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute.Tag == tag);
        }
    }

    /// <summary>
    /// An attribute: hardware ones talk to the driver session, software ones keep their value.
    /// </summary>
    internal sealed class DriverAttribute : IDriverAttribute
    {
        private readonly AttributeAccess access;
        private readonly UpdateBehavior updateBehavior;
        private readonly DefaultStateChecker stateChecker;
        private object currentValue;

        public DriverAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectors, string displayName, string tag, string folder, DefaultStateChecker stateChecker, object defaultValue)
        {
            this.access = access;
            this.updateBehavior = updateBehavior;
            this.stateChecker = stateChecker;
            currentValue = defaultValue;
            Identifier = identifier;
            SelectorString = string.Join("/", selectors.Select(selector => selector.Key + "::" + selector.Value));
            DisplayName = displayName;
            Tag = tag;
            Folder = folder;
        }

        public DefaultDoubleRangeChecker RangeChecker { get; set; }

        public ValueFormatter Formatter { get; set; }

        public IDictionary<long, string> Choices { get; set; }

        public Func<DriverSession, string, float[]> Fetch { get; set; }

        public int Identifier { get; private set; }

        public string Tag { get; private set; }

        public string DisplayName { get; private set; }

        public string Folder { get; private set; }

        public string SelectorString { get; private set; }

        public object Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                if (RangeChecker != null)
                {
                    RangeChecker.Check(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                }
                currentValue = value;
            }
        }

        public string FormattedValue
        {
            get
            {
                if (Choices != null)
                {
                    return Choices[Convert.ToInt64(currentValue, CultureInfo.InvariantCulture)];
                }
                return Formatter != null ? Formatter.Format(Convert.ToDouble(currentValue, CultureInfo.InvariantCulture)) : Convert.ToString(currentValue, CultureInfo.InvariantCulture);
            }
        }

        public bool IsEnabled(IEnumerable<IDriverAttribute> attributes)
        {
            return stateChecker.IsEnabled(attributes);
        }

        public void Update(DriverSession session)
        {
            object read;
            if (updateBehavior != UpdateBehavior.Hardware)
            {
                return;
            }
            if (Fetch != null)
            {
                currentValue = Fetch(session, SelectorString);
            }
            else if (access == AttributeAccess.ReadWrite)
            {
                session.SetValue(SelectorString, Identifier, currentValue);
            }
            else if (session.TryGetValue(SelectorString, Identifier, out read))
            {
                Value = read;
            }
        }
    }
}
