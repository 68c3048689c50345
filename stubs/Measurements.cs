// Stand-in for the analyzer's measurement library (Agilent.SA.Measurements.*): the measurements
// with their own state, blank views that show the measurement's name, the save/recall panels,
// SCPI strings and the parameter factories GPSA calls. No measuring is modelled.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace Agilent.SA.Measurements
{
	/// <summary>A measurement: its names, and its own dictionary with the Y scale type and lin unit.</summary>
	public class MeasurementBase : IMeasurement
	{
		private readonly DataDictionary m_data = new DataDictionary();

		public MeasurementBase(string name, string scpiName)
		{
			Name = name;
			ScpiName = scpiName;
			EnumParameter<ScaleType> scaleType = new EnumParameter<ScaleType>(true, null) { Key = "Y Scale Type" };
			m_data[scaleType.Key] = scaleType;
			AmplitudeUnitParameter linUnit = new AmplitudeUnitParameter(null) { Key = "LinYAxisUnits", DefaultValue = AntennaAmplitudeUnit.V };
			linUnit.Value = linUnit.DefaultValue;
			m_data[linUnit.Key] = linUnit;
		}

		public string Name { get; private set; }
		public string ScpiName { get; private set; }
		public IDataDictionary DataDictionary { get { return m_data; } }
	}

	public class GPSAMeasurement : MeasurementBase { public GPSAMeasurement() : base("GPSA", "SANalyzer") { } }
	public class ListSweepMeasurement : MeasurementBase { public ListSweepMeasurement() : base("LIST", "LIST") { } }

	/// <summary>A blank measurement view that shows the measurement's name.</summary>
	public class MeasViewContainer : UserControl
	{
		public MeasViewContainer(string name)
		{
			BackColor = Color.Black;
			Controls.Add(new Label { Text = name, Dock = DockStyle.Fill, ForeColor = Color.Yellow, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 28f) });
		}
	}

	public class GpsaMeasViewContainer : MeasViewContainer
	{
		public GpsaMeasViewContainer(IMeasurement measurement, ApplicationView view) : base(measurement.Name) { }
	}

	public class ListSweepViewContainer : MeasViewContainer
	{
		public ListSweepViewContainer(IMeasurement measurement, ApplicationView view) : base(measurement.Name) { }
	}

	public class ExportTracePanel : SoftPanel { public ExportTracePanel() : base("Export Trace") { } }
	public class ImportTracePanel : SoftPanel { public ImportTracePanel() : base("Import Trace") { } }

	public class GPSAExportDataPanel : SoftPanel
	{
		public GPSAExportDataPanel(IDataDictionary data, IApplication application) : base("Export Data (.sa2)") { }
	}

	public class GPSAImportDataPanel : SoftPanel
	{
		public GPSAImportDataPanel(IDataDictionary data, IApplication application, GPSAMeasurement measurement)
			: base("Import Data (.sa2)")
		{
			OpenButton = AddKey("Open...");
			TraceButton = AddKey("Trace");
		}

		public SoftKey OpenButton { get; private set; }
		public SoftKey TraceButton { get; private set; }
	}

	public static class ScpiStrings
	{
		public const string TrigSeqExtLev = ":TRIGger[:SEQuence]:EXTernal1:LEVel";
		public const string TrigSeqExtSlop = ":TRIGger[:SEQuence]:EXTernal1:SLOPe";
		public const string TrigSeqExtDel = ":TRIGger[:SEQuence]:EXTernal1:DELay";
		public const string TrigSeqExtDelStat = ":TRIGger[:SEQuence]:EXTernal1:DELay:STATe";
		public const string TrigSeqExtDelComp = ":TRIGger[:SEQuence]:EXTernal1:DELay:COMPensation";
		public const string ServPowFeGain = ":SERVice:POWer:FE:GAIN";
		public const string ServPowFeGainMode = ":SERVice:POWer:FE:GAIN:MODE";
		public const string SensPowRfRange = "[:SENSe]:POWer[:RF]:RANGe";
		public const string SensPowRfRangeMixOffset = "[:SENSe]:POWer[:RF]:RANGe:MIXer:OFFSet";
		public const string SensPowRfAtt = "[:SENSe]:POWer[:RF]:ATTenuation";
		public const string SensPowRfAttAuto = "[:SENSe]:POWer[:RF]:ATTenuation:AUTO";
		public const string SensPowRfAttStep = "[:SENSe]:POWer[:RF]:ATTenuation:STEP[:INCRement]";
		public const string SensPowRfEatt = "[:SENSe]:POWer[:RF]:EATTenuation";
		public const string SensPowRfEattStat = "[:SENSe]:POWer[:RF]:EATTenuation:STATe";
		public const string SensPowRfRangOptAtt = "[:SENSe]:POWer[:RF]:RANGe:OPTimize:ATTenuation";
		public const string SensPowRfRangAuto = "[:SENSe]:POWer[:RF]:RANGe:AUTO";
		public const string SensPowRfFrat = "[:SENSe]:POWer[:RF]:FRATtenuation";
		public const string SensPowRfSwPr = "[:SENSe]:POWer[:RF]:SWITch:PROTection";
		public const string SensPowRfSwPrState = "[:SENSe]:POWer[:RF]:SWITch:PROTection:STATe";
		public const string SensPowRfMixRangUpp = "[:SENSe]:POWer[:RF]:MIXer:RANGe[:UPPer]";
		public const string SensPowRfGainStat = "[:SENSe]:POWer[:RF]:GAIN[:STATe]";
		public const string SensPowRfGainBand = "[:SENSe]:POWer[:RF]:GAIN:BAND";
		public const string SensPowRfPadj = "[:SENSe]:POWer[:RF]:PADJust";
		public const string PeakToAverage = "[:SENSe]:POWer[:RF]:RANGe:PARatio";
	}

	public static class AttenParamFactory
	{
		public static IRelativeAmplitudeParameter CreatePeakToAverageRatio(ScpiExtender extender, double defaultValue, bool addScpi)
		{
			RelativeAmplitudeParameter ratio = new RelativeAmplitudeParameter { Key = "Peak To Average Ratio", DefaultValue = defaultValue };
			ratio.Value = defaultValue;
			if (addScpi)
			{
				extender.SetScpiCommand(ratio, ScpiStrings.PeakToAverage);
			}
			return ratio;
		}
	}

	/// <summary>Noise floor extension state; it is enabled only where the licensed option is supported.</summary>
	public static class NoiseReducStateFactory
	{
		public static IOnOffParameter CreateNfeState(bool supported)
		{
			return new OnOffParameter { Key = "Noise Floor Extension", Enabled = supported, DefaultEnableState = supported };
		}

		public static IOnOffParameter CreateNfeAdaptiveState(bool supported)
		{
			return new OnOffParameter { Key = "Noise Floor Extension Adaptive", Enabled = supported, DefaultEnableState = supported };
		}

		public static IEnumParameter CreateNfeGuiState()
		{
			return new EnumParameter<KeyState>(true, null) { Key = "Noise Floor Extension GUI" };
		}

		public static void AddNfeScpi(ScpiExtender extender, IOnOffParameter nfe, IOnOffParameter adaptive)
		{
			extender.SetScpiCommand(nfe, "[:SENSe]:CORRection:NOISe:FLOor");
			extender.SetScpiCommand(adaptive, "[:SENSe]:CORRection:NOISe:FLOor:ADAPtive");
		}
	}

	// The measurement library's own shared parameters are not modelled: these add no entries.
	public static class BackplaneTriggerParamSharing { public static void AddSharingInfo(Hashtable table) { } }
	public static class InternalTriggerParamSharing { public static void AddSharingInfo(Hashtable table) { } }
	public static class SteppedBucketsParamSharing { public static void AddSharingInfo(Hashtable table) { } }
	public static class BBIQParamSharing { public static void AddSharingInfo(Hashtable table) { } }
	public static class EscParameterSharing { public static void AddSharingInfo(Hashtable table) { } }
	public static class GateParamFactory { public static void AddStateSharing(Hashtable table, bool gateOnly) { } }
}

namespace Agilent.SA.Measurements.Acpr
{
	public class AcprMeasurement : MeasurementBase { public AcprMeasurement() : base("ACP", "ACPower") { } }
	public class AcprViewContainer : MeasViewContainer { public AcprViewContainer() : base("ACP") { } }
}

namespace Agilent.SA.Measurements.Ccdf
{
	public class CcdfMeasurement : MeasurementBase { public CcdfMeasurement() : base("PST", "PSTatistic") { } }
	public class CcdfViewContainer : MeasViewContainer { public CcdfViewContainer() : base("PST") { } }
}

namespace Agilent.SA.Measurements.Sem
{
	using Agilent.SA.Application;
	using Agilent.SA.Types;

	public class SemMeasurement : MeasurementBase { public SemMeasurement() : base("SEM", "SEMask") { } }

	public class SemMeasurementViewContainer : MeasViewContainer
	{
		public SemMeasurementViewContainer(IMeasurement measurement, ApplicationView view, MeasMode mode) : base(measurement.Name) { }
	}
}

namespace Agilent.SA.Measurements.ChannelPower
{
	public class ChpMeasurement : MeasurementBase { public ChpMeasurement() : base("CHP", "CHPower") { } }
	public class ChpViewContainer : MeasViewContainer { public ChpViewContainer() : base("CHP") { } }
}

namespace Agilent.SA.Measurements.OccupiedBW
{
	public class ObwMeasurement : MeasurementBase { public ObwMeasurement() : base("OBW", "OBWidth") { } }
	public class ObwViewContainer : MeasViewContainer { public ObwViewContainer() : base("OBW") { } }
}

namespace Agilent.SA.Measurements.TxPower
{
	public class TxPowerMeas : MeasurementBase { public TxPowerMeas() : base("TXP", "TXPower") { } }
	public class TxPowerViewContainer : MeasViewContainer { public TxPowerViewContainer() : base("TXP") { } }
}

namespace Agilent.SA.Measurements.SpuriousEmission
{
	public class SpuriousEmissionMeasurement : MeasurementBase { public SpuriousEmissionMeasurement() : base("SPUR", "SPURious") { } }
	public class SpuriousEmissionViewContainer : MeasViewContainer { public SpuriousEmissionViewContainer() : base("SPUR") { } }
}

namespace Agilent.SA.Measurements.Toi
{
	public class ToiMeasurement : MeasurementBase { public ToiMeasurement() : base("TOI", "TOI") { } }
	public class ToiViewContainer : MeasViewContainer { public ToiViewContainer() : base("TOI") { } }
}

namespace Agilent.SA.Measurements.Harmonics
{
	public class HarmonicsMeasurement : MeasurementBase { public HarmonicsMeasurement() : base("HARM", "HARMonics") { } }
	public class HarmonicsViewContainer : MeasViewContainer { public HarmonicsViewContainer() : base("HARM") { } }
}
