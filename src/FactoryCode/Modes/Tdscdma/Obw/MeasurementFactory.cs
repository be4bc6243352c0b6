/*
 * Registers the occupied bandwidth measurement under the export names "Occupied Bandwidth" and
 * "Tdscdma". It forwards the name and enabled identifier from Measurement's static members, so
 * both are available before any measurement exists, and CreateMeasurement builds a new Measurement
 * on each call.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Obw
{
    /// <summary>
    /// This class exports the Occupied Bandwidth measurement.
    /// </summary>
    [ExportMeasurementFactory("Occupied Bandwidth", "Tdscdma")]
    public sealed class MeasurementFactory : IMeasurementFactory
	{
        /// <inheritdoc/>
        public string MeasurementName
        {
            get
            {
                return Measurement.MeasurementName;
            }
        }

        /// <inheritdoc/>
        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                return Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <inheritdoc/>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, colorManager);
        }
    }
}
