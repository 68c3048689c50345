// Stand-in for the analyzer platform's shared types (Agilent.SA.Types, Agilent.SA.InstInterfaces):
// the enums and state keys GPSA's code names, and the namespaces its usings name.
namespace Agilent.SA.Types
{
	public enum RadioStandard
	{
		None, IS95A, IS97D98D, JSTD008, NADC, GsmEdge, WCDMA, CDMA2000, DvbTGPN, DvbTIPN, DvbTLSN,
		S_DMB_E, PDC, TETRA, Bluetooth, UWB_Indoor, FCC_Note15F, WL802_11a, WL802_11b, WL802_11g,
		HiperLAN2, WL802_11ac_80_2SS, WL802_11ac_80_3SS, WL802_11ac_80_4SS, WL802_11ac_80_8SS,
		WL802_11n_20, WL802_11n_40, WL802_11ad_60, LTE_FD_3GPP_DL, LTE_FD_3GPP_UL, LTE_TD_3GPP_DL,
		LTE_TD_3GPP_UL, LTE_User_Defined, User_Defined
	}

	public enum BluetoothPacketType { DH1, Edr2DH1 }

	public enum Is97d98dBandClass { Class0, Class1 }

	public enum EnableNonStdMeasurements { Off, On }

	public enum RadioDevice { BTS, MS }

	public enum EmcStandard { Off, Cispr, Mil }

	public enum CisprPresets { Off, BandA, BandB, BandC, BandD }

	public enum GpsaMeasResultType { Single }

	public enum PowRfRangeOptCommandType { Auto }

	public enum ExtGain { OFF }

	public enum AntennaUnit { ANTENNA_NA, ANTENNA_DBM, ANTENNA_DBUA, ANTENNA_V, ANTENNA_W, ANTENNA_A }

	public enum ScaleType { LOG, LIN }

	public enum KeyState { Off, On }

	public enum MeasMode { SA }

	public enum InputPort { RF }

	public enum RFInputPort { RFIN, RFIN2 }

	/// <summary>Keys of the mode setup state.</summary>
	public static class Names
	{
		public const string RadioStandard = "Radio Standard";
		public const string SignalBW = "Signal BW";
		public const string BluetoothPacketType = "Bluetooth Packet Type";
		public const string Is97d98dBandClass = "IS97D98D Band Class";
		public const string EnableNonStdMeasurements = "Enable Non Std Measurements";
		public const string EmcStandard = "EMC Standard";
		public const string EmcStandardMonitor = "EMC Standard Monitor";
		public const string CisprPreset = "CISPR Preset";
	}
}

namespace Agilent.SA.InstInterfaces
{
	/// <summary>Amplitude units; the long names are aliases of the SCPI names where they are the same unit.</summary>
	public enum AntennaAmplitudeUnit
	{
		DBM, DBMV, DBUV, DBUA, DBUVM, DBMVM, DBMINUSDBUV, DBMV_1K, DBMV_10K, DBMHZ, DB, V, W, A, NA,
		Hertz, Sample, Dbv, Dbpw, Dbpt,
		dBm = DBM, Dbmv = DBMV, Dbuv = DBUV, Dbua = DBUA, Dbuv_m = DBUVM, DbmHz = DBMHZ, Db = DB,
		Volts = V, Watts = W, Amps = A
	}

	public enum InstrumentStyle { x_seriesBase }
}

// Namespaces the first commit's usings name and takes nothing from; a namespace exists in an
// assembly only through a type, hence the markers.
namespace Keysight.SA.InstConfInterfaces { internal static class NamespaceMarker { } }
namespace Keysight.Ccl.Api.UI.UIAdapters { internal static class NamespaceMarker { } }
namespace Agilent.SA.SHAZAMAppTypes { internal static class NamespaceMarker { } }
namespace Agilent.SA.Instrument.Shared { internal static class NamespaceMarker { } }
namespace Agilent.Physics.Database.DataAccess { internal static class NamespaceMarker { } }
namespace Agilent.SA.Application.ApplicationCore { internal static class NamespaceMarker { } }
namespace Agilent.SA.Application.Controls { internal static class NamespaceMarker { } }
namespace Agilent.SA.Application.ApplicationDill.PhaseReferenceRelated { internal static class NamespaceMarker { } }
namespace Agilent.SA.Application.ApplicationDill.EventHandling { internal static class NamespaceMarker { } }
namespace Agilent.SA.Application.ApplicationDill.MarkerRelated { internal static class NamespaceMarker { } }
