/*
 * Drives the program through SCPI lines and direct parameter access to check mode setup state,
 * preset, EMC availability, the sharing table and the Y axis unit rules. Most tests open a
 * RunningProgram, which shows the main form and pumps window messages after each SCPI line. Others
 * build a GPSAApplication directly, set its name and call Initialize before executing commands.
 * Answers are compared as strings: null means accepted with no reply, and errors come back as a
 * code and a quoted message. Order matters within each test, since every command changes state
 * that later asserts read.
 */
using System.Collections;
using System.Linq;
using Agilent.SA.Application;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xunit;

namespace Gpsa.Tests
{
	/// <summary>The mode setup state, sharing, radio standards and Y axis units.</summary>
	public class StateTests
	{
		/// <summary>
		/// Error answer expected for a value outside a parameter's choices; shared by the radio
		/// standard and unit tests.
		/// </summary>
		private const string Illegal = "-224,\"Illegal parameter value\"";

		[Fact]
		public void ModeSetupCommandsSetAndQueryAndPresetRestores()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// Each row holds a command header, a value to set and the value a query should
				// give after preset; the set value always differs from the preset one, so the last
				// loop proves that preset really restored it.
				string[][] commands =
				{
					new[] { ":RADio:STANdard", "WCDMA", "None" },
					new[] { ":RAD:STAN:PACKet", "DH1", "Edr2DH1" },
					new[] { ":RAD:STAN:BAND:CLASs", "Class1", "Class0" },
					new[] { ":RAD:STAN:EAMeas", "Off", "On" },
					new[] { ":SENSe:RAD:STAN:DEVice", "MS", "BTS" },
					new[] { ":EMC:STANdard", "Cispr", "Off" },
					new[] { ":FREQuency:CISPr:BAND", "BandC", "Off" },
					new[] { ":CONTrol:COMPatible:TRACe", "1", "0" },
					new[] { ":CONT:COMP:DETector", "1", "0" },
					new[] { ":CONT:COMP:RST", "1", "0" },
					new[] { ":POWer:RANGe:PARatio", "10", "0" },
				};
				// Setting must give null and the query must echo the value in the same spelling,
				// for example ":RAD:STAN:PACKet DH1" followed by ":RAD:STAN:PACKet?" expects
				// "DH1".
				foreach (string[] command in commands)
				{
					Assert.Null(program.Scpi(command[0] + " " + command[1]));
					Assert.Equal(command[1], program.Scpi(command[0] + "?"));
				}
				// A refused value leaves the earlier setting in place, so the query still answers
				// WCDMA.
				Assert.Equal(Illegal, program.Scpi(":RAD:STAN FOO"));
				Assert.Equal("WCDMA", program.Scpi(":RAD:STAN?"));

				program.Scpi(":SYSTem:PRESet");
				foreach (string[] command in commands)
				{
					Assert.Equal(command[2], program.Scpi(command[0] + "?"));
				}
			}
		}

		[Fact]
		public void WithoutEmcSupportEmcStandardAndCisprPresetStayDisabled()
		{
			// Built without the form so that the platform database flag can be set before
			// Initialize reads it. The refusal is checked again after preset, so preset must not
			// re-enable the EMC standard or the CISPR band.
			GPSAApplication app = new GPSAApplication { Name = "SAMS" };
			((Hashtable)app.DataDictionary["PlatformDatabase"])["EMCSupportAvail"] = false;
			app.Initialize();
			string refused = "-221,\"Settings conflict; Not available for this instrument model\"";

			Assert.Equal(refused, app.ScpiTree.Execute(":EMC:STAN CISPR"));
			app.ScpiTree.Execute(":SYST:PRES");
			Assert.Equal(refused, app.ScpiTree.Execute(":EMC:STAN CISPR"));
			Assert.Equal(refused, app.ScpiTree.Execute(":FREQ:CISP:BAND BANDA"));
			Assert.Equal("Off", app.ScpiTree.Execute(":EMC:STAN?"));
		}

		[Fact]
		public void SecondRfInputDisablesOptimizeMechanicalAttenRange()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// The parameters are set directly, without SCPI, so the enable rule follows the
				// value itself: RFIN2 disables the optimize parameter and RFIN enables it again.
				IEnumParameter rfInput = program.Get<IEnumParameter>("RF Input Port");
				IEnumParameter optimize = program.Get<IEnumParameter>("Optimize Mechanical Atten Range");
				rfInput.Value = RFInputPort.RFIN2;
				Assert.False(optimize.Enabled);
				rfInput.Value = RFInputPort.RFIN;
				Assert.True(optimize.Enabled);
			}
		}

		[Fact]
		public void RadioStandardGivesItsValidMeasurements()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// With no standard chosen the valid list is null rather than empty; after WCDMA
				// the names must come in exactly this order.
				Assert.Null(program.App.MeasRadioStd.GetValidMeas());
				program.Scpi(":RAD:STAN WCDMA");
				string[] names = program.App.MeasRadioStd.GetValidMeas().Cast<IMeasurement>().Select(m => m.Name).ToArray();
				Assert.Equal(new[] { "ACP", "CHP", "OBW", "PST", "TXP", "SEM" }, names);
			}
		}

		[Fact]
		public void SharingTableHoldsTheCommonParameters()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// The SAMS table maps state names to SharingInfo entries, each with a SCPI command
				// and a list of excluded modes, which is null where no mode is excluded.
				Hashtable table = program.App.SharingTable;
				Assert.Equal(":TRIGger[:SEQuence]:VIDeo:SLOPe", ((SharingInfo)table["Video Trigger Slope"]).ScpiCommand);
				Assert.Equal(new[] { "HARM" }, ((SharingInfo)table["Center Frequency UI"]).ExcludedModes);
				Assert.Null(((SharingInfo)table["Frequency Offset"]).ExcludedModes);
			}
			// A separately initialized RTSA instance builds a different table, with the level
			// command for the video trigger level and no slope entry, so the contents depend on
			// the name set before Initialize.
			GPSAApplication rtsa = new GPSAApplication { Name = "RTSA" };
			rtsa.Initialize();
			Assert.Equal(":TRIGger[:SEQuence]:LEVel:LEVel", ((SharingInfo)rtsa.SharingTable["Video Trigger Level"]).ScpiCommand);
			Assert.False(rtsa.SharingTable.ContainsKey("Video Trigger Slope"));
		}

		[Fact]
		public void UnitPowerSetsTheYAxisSourceAndLogUnits()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// a second application (RTSA shares this code) keeps its own state
				GPSAApplication rtsa = new GPSAApplication { Name = "RTSA" };
				// RTSA is initialized before the unit command and checked last, still at DBM,
				// which shows that the command changes only the program's own dictionary.
				rtsa.Initialize();
				// One command sets three parameters: the displayed Y axis unit, the source unit
				// and the log-scale unit.
				Assert.Null(program.Scpi(":UNIT:POWer DBUV"));
				Assert.Equal("DBUV", program.Scpi(":UNIT:POW?"));
				Assert.Equal(AntennaAmplitudeUnit.DBUV, program.Get<IAmplitudeUnitParameter>("Y Axis Unit").Value);
				Assert.Equal(AntennaAmplitudeUnit.DBUV, program.Get<IAmplitudeUnitParameter>("SourceAmplitudeUnit").Value);
				Assert.Equal(AntennaAmplitudeUnit.DBUV, program.Get<IAmplitudeUnitParameter>("LogYAxisUnits").Value);
				Assert.Equal(AntennaAmplitudeUnit.DBM, rtsa.DataDictionary.SafeGet<IAmplitudeUnitParameter>("SourceAmplitudeUnit").Value);
			}
		}

		[Fact]
		public void UnitPowerInLinScaleSetsTheLinUnit()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// The lin unit lives in the current measurement's dictionary, here CHP after
				// :CONF:CHP, and the log unit in the application's; with the scale at LIN only the
				// lin unit changes, so LogYAxisUnits stays DBM.
				program.Scpi(":CONF:CHP");
				IDataDictionary chp = program.App.CurrentMeasurement.DataDictionary;
				chp.SafeGet<IEnumParameter>("Y Scale Type").Value = ScaleType.LIN;
				program.Scpi(":UNIT:POW DBMV");
				Assert.Equal(AntennaAmplitudeUnit.DBMV, chp.SafeGet<IAmplitudeUnitParameter>("LinYAxisUnits").Value);
				Assert.Equal(AntennaAmplitudeUnit.DBM, program.Get<IAmplitudeUnitParameter>("LogYAxisUnits").Value);
			}
		}

		[Fact]
		public void UnitPowerRefusesDisabledAndUnknownUnitsAndIgnoresNa()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// NA is accepted without changing the unit, W is refused as not applicable, and
				// ALL and FOO are illegal values; the last query shows that none of them moved the
				// DBM default.
				Assert.Null(program.Scpi(":UNIT:POW NA"));
				Assert.Equal("DBM", program.Scpi(":UNIT:POW?"));
				Assert.Equal("-221,\"Settings conflict; Not applicable for current settings\"", program.Scpi(":UNIT:POW W"));
				Assert.Equal(Illegal, program.Scpi(":UNIT:POW ALL"));
				Assert.Equal(Illegal, program.Scpi(":UNIT:POW FOO"));
				Assert.Equal("DBM", program.Scpi(":UNIT:POW?"));
			}
		}

		[Fact]
		public void AntennaUnitForcesTheYAxisUnitUntilSwitchedOff()
		{
			using (RunningProgram program = new RunningProgram())
			{
				program.Scpi(":UNIT:POW DBUV");
				// An antenna factor with a unit forces the Y axis unit (ANTENNA_W gives W) and
				// refuses every unit command meanwhile. ANTENNA_NA brings back the DBUV set
				// before, and ANTENNA_DBUA reports NA.
				Assert.Null(program.Scpi(":CORRection:CSET:ANTenna ANTENNA_W"));
				Assert.Equal("W", program.Scpi(":UNIT:POW?"));
				Assert.Equal("-221,\"Settings conflict; Y axis unit is set by the antenna factor\"", program.Scpi(":UNIT:POW V"));
				Assert.StartsWith("-221", program.Scpi(":UNIT:POW DBM"));

				program.Scpi(":CORR:CSET:ANT ANTENNA_NA");
				Assert.Equal("DBUV", program.Scpi(":UNIT:POW?"));
				Assert.Null(program.Scpi(":UNIT:POW DBM"));

				program.Scpi(":CORR:CSET:ANT ANTENNA_DBUA");
				Assert.Equal("NA", program.Scpi(":UNIT:POW?"));
			}
		}

		[Fact]
		public void AntennaOffInLinScaleRestoresTheLinUnit()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// The antenna state is set first and the lin unit changed after it, so switching
				// the antenna off must restore the measurement's lin unit A rather than a log
				// unit.
				program.Get<IEnumParameter>("AmpcorAntennaFactorState").Value = AntennaUnit.ANTENNA_V;
				IDataDictionary gpsa = program.App.CurrentMeasurement.DataDictionary;
				gpsa.SafeGet<IEnumParameter>("Y Scale Type").Value = ScaleType.LIN;
				gpsa.SafeGet<IAmplitudeUnitParameter>("LinYAxisUnits").Value = AntennaAmplitudeUnit.A;
				program.Scpi(":CORR:CSET:ANT ANTENNA_NA");
				Assert.Equal("A", program.Scpi(":UNIT:POW?"));
			}
		}
	}
}
