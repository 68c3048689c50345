/*
 * Presses front-panel keys and softkeys by their text and sends SCPI, then checks which
 * measurement view is visible, which softkey panel and panel info are current, and which keys are
 * enabled. Press takes the first button with that text found in a depth-first search of the form,
 * so a label used twice reaches whichever comes first in control order. Showing a panel replaces
 * the softkey column's contents, so a menu key must be pressed again before another of its
 * softkeys can be found.
 */
using Agilent.SA.Application;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xunit;

namespace Gpsa.Tests
{
	/// <summary>The window, measurement views, Save/Recall and Mode Setup.</summary>
	public class ViewTests
	{
		[Fact]
		public void MainFormStartsSamsWithTheGpsaViewAndAViewForEachMeasurement()
		{
			using (RunningProgram program = new RunningProgram())
			{
				Assert.Equal("SAMS", program.App.Name);
				Assert.Equal("GPSA", program.App.CurrentMeasurement.Name);
				Assert.IsType<GpsaMeasViewContainer>(program.View.ActiveMeasurementView);
				Assert.True(program.View.ActiveMeasurementView.Visible);
				// Besides the GPSA container, each of these ten measurements must have a view
				// registered with the application view.
				foreach (string name in new[] { "ACP", "PST", "SEM", "CHP", "OBW", "TXP", "SPUR", "TOI", "HARM", "LIST" })
				{
					Assert.NotNull(program.View.GetView(program.App.GetMeasurement(name)));
				}
			}
		}

		[Fact]
		public void SelectingAMeasurementSwapsTheViewTraceAnnotationAndTraceUpdate()
		{
			using (RunningProgram program = new RunningProgram())
			{
				IEnumParameter annotation = program.Get<IEnumParameter>("TraceAnnotSupport");
				RecallPanel recall = (RecallPanel)program.View.PanelBase.AppPanelProvider[typeof(RecallPanel)];

				// Pressing ACP makes it the current measurement, and the change swaps the visible
				// view. While ACP is current the trace annotation is On and Trace Update is
				// disabled; :CONFigure:SANalyzer must reverse both.
				program.Press("Meas");
				program.Press("ACP");
				Assert.Equal("ACP", program.App.CurrentMeasurement.Name);
				Assert.Same(program.View.GetView(program.App.CurrentMeasurement), program.View.ActiveMeasurementView);
				Assert.False(program.View.GetView(program.App.GetMeasurement("GPSA")).Visible);
				Assert.Equal(KeyState.On, annotation.Value);
				Assert.False(recall.TraceUpdateButton.Enabled);

				Assert.Null(program.Scpi(":CONFigure:SANalyzer"));
				Assert.IsType<GpsaMeasViewContainer>(program.View.ActiveMeasurementView);
				Assert.Equal(KeyState.Off, annotation.Value);
				Assert.True(recall.TraceUpdateButton.Enabled);
			}
		}

		[Fact]
		public void ListSweepBringsOutTheMeasMenu()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// Mode Setup is opened first so the check shows that :CONF:LIST replaces the menu
				// on show with the Meas menu, identified by the panel's title text.
				program.Press("Mode Setup");
				program.Scpi(":CONF:LIST");
				Assert.Equal("Meas", program.Panel.Text);
			}
		}

		[Fact]
		public void SaveAndRecallOfferTheTraceAndSa2Panels()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// Save is pressed again before the second branch, since the first branch panel has
				// replaced the Save menu in the column.
				program.Press("Save");
				program.Press("Export Trace");
				Assert.IsType<ExportTracePanel>(program.Panel);
				program.Press("Save");
				program.Press("Export Data (.sa2)");
				Assert.IsType<GPSAExportDataPanel>(program.Panel);

				program.Press("Recall");
				// The Recall panel keeps its own Trace Update key alongside the branch keys.
				Assert.NotNull(RunningProgram.Find(program.Panel, "Trace Update"));
				program.Press("Import Trace");
				Assert.IsType<ImportTracePanel>(program.Panel);
			}
		}

		[Fact]
		public void ImportPanelKeysAreEnabledOnlyInGpsa()
		{
			using (RunningProgram program = new RunningProgram())
			{
				program.Press("Recall");
				program.Press("Import Data (.sa2)");
				// The panel object captured while GPSA was current is checked again after
				// :CONF:OBW, so re-entering the same panel must turn both keys off.
				GPSAImportDataPanel panel = Assert.IsType<GPSAImportDataPanel>(program.Panel);
				Assert.True(panel.OpenButton.Enabled);
				Assert.True(panel.TraceButton.Enabled);

				program.Scpi(":CONF:OBW");
				program.Press("Recall");
				program.Press("Import Data (.sa2)");
				Assert.False(panel.OpenButton.Enabled);
				Assert.False(panel.TraceButton.Enabled);
			}
		}

		[Fact]
		public void ModeSetupKeyOpensTheSaModeSetupMenu()
		{
			using (RunningProgram program = new RunningProgram())
			{
				program.Press("Mode Setup");
				// The Mode Setup key creates a SAModeSetupPanelInfo, whose help context is
				// expected to be 4001, and the SA mode setup panel is shown.
				SAModeSetupPanelInfo info = Assert.IsType<SAModeSetupPanelInfo>(program.View.PanelBase.CurrentInfo);
				Assert.Equal(4001, info.HelpContext);
				Assert.IsType<SAModeSetupPanel>(program.Panel);
			}
		}

		[Fact]
		public void ModeSetupChoicesSetTheStateAndGoBack()
		{
			using (RunningProgram program = new RunningProgram())
			{
				program.Press("Mode Setup");
				// Each choice key sets its parameter and goes back to the mode setup panel; the
				// CISPR preset choice instead stays on its CisprPresetPanel.
				program.Press("Radio Std");
				Assert.IsType<EnumChoicePanel>(program.Panel);
				program.Press("WCDMA");
				Assert.Equal(RadioStandard.WCDMA, program.Get<IEnumParameter>(Names.RadioStandard).Value);
				Assert.IsType<SAModeSetupPanel>(program.Panel);

				program.Press("EMC Std");
				program.Press("MIL");
				Assert.Equal(EmcStandard.Mil, program.Get<IEnumParameter>(Names.EmcStandard).Value);
				Assert.IsType<SAModeSetupPanel>(program.Panel);
				program.Press("EMC Std");
				program.Press("None");
				Assert.Equal(EmcStandard.Off, program.Get<IEnumParameter>(Names.EmcStandard).Value);

				program.Press("CISPR Presets");
				program.Press("BandB");
				Assert.Equal(CisprPresets.BandB, program.Get<IEnumParameter>(Names.CisprPreset).Value);
				Assert.IsType<CisprPresetPanel>(program.Panel);

				// a model without EMC support disables the EMC standard: its softkeys do not set it
				program.Get<IEnumParameter>(Names.EmcStandard).Enabled = false;
				program.Press("Mode Setup");
				program.Press("EMC Std");
				program.Press("CISPR");
				Assert.Equal(EmcStandard.Off, program.Get<IEnumParameter>(Names.EmcStandard).Value);
			}
		}
	}
}
