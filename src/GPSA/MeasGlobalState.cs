/*
 * Builds the unit parameters behind the GPSA Y axis. The YAxisUnitsStateFactory constructor
 * creates three parameters in order. The first is the main Y axis unit, whose enum members are
 * switched on or off and given the error text shown when a disabled unit is chosen. The second is
 * a separate unit parameter for the log Y axis. The third is an amplitude parameter that takes the
 * main unit parameter as its unit and reads its impedance from the dictionary passed in.
 * MeasGlobalStateFactory only names itself to StateFactoryBase, and the nested AmplitudeUnitPower
 * enum maps SCPI unit choices onto AntennaAmplitudeUnit values.
 */
using System;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application;

using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.Ccl.Api.UI.Scpi;

namespace Agilent.SA.GPSA {
	/// <summary>
	/// State factory for the state that is global to all GPSA measurements.
	/// This class derives from StateFactoryBase.
	/// </summary>

	internal class MeasGlobalStateFactory : StateFactoryBase {
		/// <summary>
		/// Class constructor.
		/// </summary>
		public MeasGlobalStateFactory(IDataDictionary data)
			: base("MeasGlobalStateFactory") {
		}

	}
	#region Y Axis Units
	/// <summary>
	/// Unit description and amplitude values
	/// </summary>
	public class YAxisUnitsStateFactory : StateFactoryBase {
		// variables
		private IAmplitudeUnitParameter m_units;
		/// <summary>
		/// Log Y axis unit, also starting at dBm; nothing in this constructor links it to m_units.
		/// </summary>
		private IAmplitudeUnitParameter m_logYAxisUnit;
		/// <summary>
		/// Persistent amplitude value that carries m_units as its AmplitudeUnit, so it follows
		/// whichever unit m_units holds.
		/// </summary>
		private IAmplitudeParameter parameterForUnitConversion;
		/// <summary>
		/// Static, so every construction overwrites it and all instances see the dictionary given
		/// to the most recent constructor.
		/// </summary>
		private static IDataDictionary m_state;
		#region Public Methods
		/// <summary>
		/// Constructor
		/// </summary>
		public YAxisUnitsStateFactory(IDataDictionary state) :
			base("YAxisUnitsStateFactory") {
			// Must be assigned before the impedance lookup at the end of the constructor, which
			// reads from this field.
			m_state = state;
			// Y Axis units
			m_units = new AmplitudeUnitParameter(null);
			m_units.Key = "Y Axis Unit";
			m_units.DefaultValue = AntennaAmplitudeUnit.dBm;
			m_units.Value = AntennaAmplitudeUnit.dBm;

			// Watts, Volts, Amps, Hertz and Sample are all disabled and share this not-applicable
			// message, so choosing any of them reports the same text.
			Enum key = Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.IDS_ERROR_NOT_APPLICABLE_FOR_CURRENT_SETTINGS;
			string disabledErrorMessage = ApplicationResourceHelper.GetMessage(key);
			m_units.DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Watts).Enabled = false;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Volts).Enabled = false;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Amps).Enabled = false;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Hertz).Enabled = false;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Sample).Enabled = false;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Watts).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Volts).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Amps).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Hertz).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Sample).DisabledErrorMessage = disabledErrorMessage;
			// Dbv is off both now and by default, and its message is the license text with its
			// placeholder filled by dB.
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbv).Enabled = false;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbv).DefaultEnableState = false;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbv).DisabledErrorMessage = String.Format (
			ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.IDS_ERROR_UNAVAILABLE_LICENSE_NEEDED_WITH_PARAM),"dB");

            // Only the message is attached here: Dbuv through Db, dBm included, stay enabled, so
            // this zero-span text appears only once other code disables one of them.
            key = Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.IDS_ERROR_PROPERTY_DISABLED_AS_IN_ZERO_SPAN;
			disabledErrorMessage = ApplicationResourceHelper.GetMessage(key);
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbuv).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbmv).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbua).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbpw).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbpt).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.dBm).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.DbmHz).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Dbuv_m).DisabledErrorMessage = disabledErrorMessage;
			m_units.GetEnumMemberInfo(AntennaAmplitudeUnit.Db).DisabledErrorMessage = disabledErrorMessage;

			// Log Y Axis Units - For Sweep or swept SA 
			m_logYAxisUnit = new AmplitudeUnitParameter(null);
			m_logYAxisUnit.Key = "LogYAxisUnits";
			m_logYAxisUnit.DefaultValue = AntennaAmplitudeUnit.dBm;
			// Copies the default so that value and default agree at construction.
			m_logYAxisUnit.Value = m_logYAxisUnit.DefaultValue;

			// used only for amplitude agnostic changes
			parameterForUnitConversion = new AmplitudeParameter();
			parameterForUnitConversion.Key = "UnitConversionForYAxisUnit";
			parameterForUnitConversion.FormatString = "{0:A4}dBm";
			parameterForUnitConversion.SaveRecallType = ParameterDataType.Persistent;
			parameterForUnitConversion.Accuracy = AccuracyFactory.Fixed(3);
			parameterForUnitConversion.AmplitudeUnit = m_units;
			// Links to the impedance parameter stored under this key in the dictionary given to
			// the constructor.
			parameterForUnitConversion.Impedance = m_state.SafeGet<IImpedanceParameter>( "Impedance" );
		}
		#endregion

		#region Public Types
		/// <summary>
		/// The :UNIT:POWer choices: each has the value of the AntennaAmplitudeUnit of the same name;
		/// ALL, the initial value of the SCPI data element, is no unit.
		/// </summary>
		public enum AmplitudeUnitPower {
			/// <summary>
			/// Each member is its AntennaAmplitudeUnit counterpart cast to int, so an int cast
			/// converts between the two enums by name; ALL, at -1, has no counterpart.
			/// </summary>
			DBM = (int)AntennaAmplitudeUnit.DBM,
			DBMV = (int)AntennaAmplitudeUnit.DBMV,
			DBUV = (int)AntennaAmplitudeUnit.DBUV,
			DBUA = (int)AntennaAmplitudeUnit.DBUA,
			DBUVM = (int)AntennaAmplitudeUnit.DBUVM,
			DBMVM = (int)AntennaAmplitudeUnit.DBMVM,
			DBMINUSDBUV = (int)AntennaAmplitudeUnit.DBMINUSDBUV,
			DBMV_1K = (int)AntennaAmplitudeUnit.DBMV_1K,
			DBMV_10K = (int)AntennaAmplitudeUnit.DBMV_10K,
			DBMHZ = (int)AntennaAmplitudeUnit.DBMHZ,
			DB = (int)AntennaAmplitudeUnit.DB,
			V = (int)AntennaAmplitudeUnit.V,
			W = (int)AntennaAmplitudeUnit.W,
			A = (int)AntennaAmplitudeUnit.A,
			NA = (int)AntennaAmplitudeUnit.NA,
			ALL = -1
		}
		#endregion
	}
	#endregion
}
