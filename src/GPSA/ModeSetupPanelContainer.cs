/*
 * Builds the Mode Setup soft-key panels and the state parameters behind them, and keeps EMC and
 * attenuator-range availability in step with the instrument. ModeSetupParamFactory creates the
 * parameters, gives each its defaults and save/recall category, and binds each to its SCPI
 * command. The parameters' keys are the same names that ModeSetupPanelContainer and
 * ModeSetupParamEvents later read from the data dictionary. The container does nothing until
 * Initialize runs; after that, ProcessModeSetupKey can show its panel. ModeSetupParamEvents
 * disables the EMC parameters on each preset when the platform lacks EMC support, and its shim
 * re-enables the attenuator-range option whenever either input port changes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Agilent.Physics.Database;
using Agilent.Physics.Database.DataAccess;
using Agilent.SA.Types;
using Agilent.SA.AppCommon;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ApplicationCore;
using Agilent.SA.Utils;
using Agilent.SA.Application;
using Agilent.SA.Application.ApplicationDill;
using Agilent.SA.Application.ApplicationDill.PhaseReferenceRelated;
using Agilent.SA.Application.ApplicationDill.EventHandling;
using Agilent.SA.Application.ApplicationDill.MarkerRelated;
using Agilent.SA.Application.ResourceCatalog.files;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements;

namespace Agilent.SA.GPSA
{
	using Common = Agilent.SA.Application.ResourceCatalog.files.Common;
	/// <summary>
	/// Summary description for ModeSetupPanelContainer.
	/// </summary>
	public class ModeSetupPanelContainer : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// State dictionary shared with every panel this container creates; parameters are looked
		/// up in it by name.
		/// </summary>
		protected IDataDictionary m_data;
		/// <summary>
		/// Soft-panel host whose context ProcessModeSetupKey switches to the Mode Setup panel.
		/// </summary>
		protected SoftPanelContainer m_PanelBase;

		#region Mode Setup

		/// <summary>
		/// Created in CreateModeSetupPanels, so these panel fields stay null until Initialize has
		/// run.
		/// </summary>
		protected SAModeSetupPanel m_modeSetupPanel;
        internal EmcStandardPanel m_emcStandardPanel;

        internal CisprPresetPanel m_cisprPresetPanel;

        /// <summary>
        /// Resolved and checked for non-null in InitializeModeSetupObject; a missing entry aborts
        /// Initialize before any panel exists.
        /// </summary>
        protected Keysight.SA.Data.IEnumParameter m_radioStd;
        protected Keysight.SA.Data.IEnumParameter m_is97dBandClass;
        protected Keysight.SA.Data.IEnumParameter m_bluetoothPacketType;
		#endregion // Mode Setup
		#region auto generated fields
		private System.ComponentModel.Container components = null;
		#endregion //auto generated fields

		#region Constructor and Initialize

		/// <summary>
		/// Only stores its arguments and creates the designer container. Callers must call
		/// Initialize before using the panels.
		/// </summary>
		public ModeSetupPanelContainer(IDataDictionary data, SoftPanelContainer panelBase)
		{
			m_data = data;
			m_PanelBase = panelBase;

			InitializeComponent();

		}
		#endregion // Constructor and Initialize

		#region Main panel form stuff
		/// <summary>
		/// Releases the designer component container only on an explicit dispose (disposing true).
		/// Base UserControl cleanup runs in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion // Main panel form stuff

		#region Initialize Panel objects
		/// <summary>
		/// The order matters. Parameters are resolved first, so a missing one throws before panels
		/// are built. BindParameters and InitializeEvents both dereference the panels, so they must
		/// follow CreateModeSetupPanels. If the third lookup fails, the first two fields stay set,
		/// but every panel field stays null.
		/// </summary>
		public void Initialize()
		{
			InitializeModeSetupObject();
			CreateModeSetupPanels();
			BindParameters();
			InitializeEvents();
		}

		/// <summary>
		/// Each lookup uses SafeGet and treats null as fatal. For example, if the Bluetooth packet
		/// type is absent, the exception text is "Cannot find " followed by that parameter name and
		/// " in state". The name variable is reused so the message always names the entry that
		/// failed.
		/// </summary>
		private void InitializeModeSetupObject()
		{
            string name = Names.RadioStandard;
			m_radioStd = m_data.SafeGet<IEnumParameter>(name);
			if (m_radioStd == null)
			{
				throw new ApplicationException("Cannot find " + name + " in state");
			}
            name = Names.Is97d98dBandClass;
			m_is97dBandClass = m_data.SafeGet<IEnumParameter>(name);
			if (m_is97dBandClass == null)
			{
				throw new ApplicationException("Cannot find " + name + " in state");
			}
            name = Names.BluetoothPacketType;
			m_bluetoothPacketType = m_data.SafeGet<IEnumParameter>(name);
			if (m_bluetoothPacketType == null)
			{
				throw new ApplicationException("Cannot find " + name + " in state");
			}
		}

		/// <summary>
		/// All three panels receive the same dictionary, so they read and write the same parameter
		/// instances.
		/// </summary>
		private void CreateModeSetupPanels()
		{
			m_modeSetupPanel = new SAModeSetupPanel(m_data);
            m_emcStandardPanel = new EmcStandardPanel(m_data);

            m_cisprPresetPanel = new CisprPresetPanel(m_data);
		}

		/// <summary>
		/// The radio-standard button gets activation info naming a panel-info type, while the EMC
		/// and CISPR buttons branch straight to the panel instances built just before.
		/// </summary>
		private void BindParameters()
		{
			m_modeSetupPanel.RadioStdButton.BranchContextInfo = new SoftPanelActivationInfo(typeof(RadioStandardPanelInfo));

            m_modeSetupPanel.EmcStandardButton.BranchContext = m_emcStandardPanel;
			m_modeSetupPanel.CisprPresetButton.BranchContext = m_cisprPresetPanel;
		}

		private void InitializeEvents()
		{
			// The None select should send us back to the previous softkeys
			m_emcStandardPanel.None.BranchContextInfo = SoftPanelInfo.ReturnToPrevious;
			// The Cispr select should send us back to the previous softkeys
			m_emcStandardPanel.Cispr.BranchContextInfo = SoftPanelInfo.ReturnToPrevious;
			// The Mil select should send us back to the previous softkeys
			m_emcStandardPanel.Mil.BranchContextInfo = SoftPanelInfo.ReturnToPrevious;
		}


		#endregion

		/// <summary>
		/// Depends on Initialize having created m_modeSetupPanel; calling it earlier passes null to
		/// SetContext.
		/// </summary>
		public void ProcessModeSetupKey()
		{
			m_PanelBase.SetContext(m_modeSetupPanel);
		}

		#region auto generated

		/// <summary>
		/// Creates the container that Dispose later releases; Initialize does not touch it.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ModeSetupPanelContainer
			//
			this.components = new System.ComponentModel.Container();
		}
		#endregion // auto generated
	}

	/// <summary>
	/// Sets up event handlers for the ModeSetup state items.
	/// </summary>
	public class ModeSetupParamEvents
	{
		/// <summary>
		/// Holds the handlers; it is created once per ModeSetupParamEvents and is kept alive by the
		/// event subscriptions.
		/// </summary>
		ModeSetupParamEventShim m_eventShim;
		/// <summary>
		/// Registers the Presetted subscription by event name instead of with a direct += on the
		/// dictionary.
		/// </summary>
		private EventConnectionManager m_eventConnector;
		private IDataDictionary m_dictionary;

		#region Constructors
		/// <summary>
		/// The shim is built before the null check and reads from the dictionary in its own
		/// constructor. Only the Presetted hookup is guarded by the check.
		/// </summary>
		public ModeSetupParamEvents(IDataDictionary parent, EventConnectionManager ec)
		{
			m_dictionary = parent;
			m_eventConnector = ec;
			m_eventShim = new ModeSetupParamEventShim(m_dictionary);

			// connect up events
			if (m_dictionary != null)
			{
				// The shim's OnDataDictionary_Presetted runs each time the dictionary raises its
				// "Presetted" event.
				m_eventConnector.Add(m_dictionary, new EventHandler(m_eventShim.OnDataDictionary_Presetted), "Presetted");
			}
		}
		#endregion Constructors

		#region private class ModeSetupParamEventShim
		/// <summary>
		/// Keeps direct references to the parameters it adjusts, so each handler avoids a
		/// dictionary lookup per event.
		/// </summary>
		private class ModeSetupParamEventShim
		{
			/// <summary>
			/// Stays false when no platform database is found, and then every preset disables the
			/// EMC parameters.
			/// </summary>
			private bool m_emcOk;
			private IDataDictionary m_dictionary;
            private IEnumParameter m_emcSelection;
            private IEnumParameter m_cisprPreset;
            private IEnumParameter m_inputPort;
			private IEnumParameter m_rfInputPort;
			private IEnumParameter m_optAttenMinClip;


			#region Constructors
			public ModeSetupParamEventShim(IDataDictionary data)
			{
				m_dictionary = data;
                // Direct indexer casts: a missing key or a different parameter type fails here,
                // during construction.
                m_emcSelection = (IEnumParameter)m_dictionary[Names.EmcStandard];
                m_cisprPreset = (IEnumParameter)m_dictionary[Names.CisprPreset];
				m_inputPort = (IEnumParameter)m_dictionary["Input Port"];
				// Both port parameters share one handler, so a change to either port re-evaluates
				// the attenuator-range option.
				m_inputPort.ValueChanged += new EventHandler(inputPortOrRfInputPort_ValueChanged);
				m_rfInputPort = (IEnumParameter)m_dictionary["RF Input Port"];
				m_rfInputPort.ValueChanged += new EventHandler(inputPortOrRfInputPort_ValueChanged);
				m_optAttenMinClip = (IEnumParameter)m_dictionary["Optimize Mechanical Atten Range"];

				// EMC support comes from the "EMCSupportAvail" flag in the platform database
				// hashtable, which is read once here and never refreshed.
				var platformDb = m_dictionary.SafeGet<Hashtable>("PlatformDatabase");
				if (platformDb != null)
					m_emcOk = (bool)platformDb["EMCSupportAvail"];
			}
			#endregion Constructors

		    /// <summary>
		    /// Ignores sender and reads the static IoUtils condition. The option is disabled
		    /// exactly when RF input 2 mmWave is available and selected, and enabled otherwise.
		    /// </summary>
		    private void inputPortOrRfInputPort_ValueChanged(object sender, EventArgs e)
		    {
                m_optAttenMinClip.Enabled = !IoUtils.RFInput2mmWaveAvailableAndRF2Selected;
		    }

		    #region Event Handlers

			/// <summary>
			/// Disables EMC selection and CISPR preset after each preset when EMC is unsupported;
			/// when EMC is supported, it leaves their enabled state unchanged.
			/// </summary>
			public void OnDataDictionary_Presetted(object sender, EventArgs eventArgs)
			{
				if (!m_emcOk)
				{
                    m_emcSelection.Enabled = false;
                    m_cisprPreset.Enabled = false;
				}
			}
			#endregion Event Handlers
		}
		#endregion private class ModeSetupParamEventShim
	}
	#region ModeSetupParamFactory
	/// <summary>
	/// Creates all the required state parameters the ModeSetupPanelContainer uses.
	/// </summary>
	public class ModeSetupParamFactory : StateFactoryBase
	{
		#region State Items

		/// <summary>
		/// Created through AttenParamFactory and bound to its SCPI command with extra flags in
		/// SetupScpiCommand.
		/// </summary>
		protected IRelativeAmplitudeParameter m_peakToMeanRatio;
		protected IEnumParameter m_optAttenMinClip;
		protected IEnumParameter m_extGainValueSelect;

		#region Mode Setup
		protected IEnumParameter m_RadioStd;
        protected IFrequencyParameter m_SignalBW;
        protected IEnumParameter m_PacketType;
        protected IEnumParameter m_BandClass;
        protected IEnumParameter m_EnableNonStdMeas;
		protected IEnumParameter<RadioDevice> m_deviceSelection;
		protected IEnumParameter m_emcSelection;
		protected IBooleanParameter m_emcSelectionMonitor;
		protected IEnumParameter m_cisprPreset;

		#endregion

		#region Gpsa Measurement result type
		protected IEnumParameter m_gpsaMeasResultType;
		#endregion

		protected IBooleanParameter m_legacyAverageHold;
		protected IBooleanParameter m_legacyPeakDetector;
		protected IBooleanParameter m_legacyRST;

		/// <summary>
		/// Each noise floor extension state is paired with a shadow copy that starts with the same
		/// default value.
		/// </summary>
		IOnOffParameter m_noiseFloorExtension;
		IOnOffParameter m_noiseFloorAdaptive;
		IOnOffParameter m_shadowNoiseFloorExtension;
		IOnOffParameter m_shadowNoiseFloorAdaptive;
		IEnumParameter m_noiseFloorGui;

		/// <summary>
		/// Read from the platform database at construction. It decides whether EMC selection and
		/// CISPR preset start disabled.
		/// </summary>
		protected bool m_emcOk;
		#endregion // State Items

		#region Constructor
		/// <summary>
		/// Reads EMC support first because the EMC parameters below depend on it. supportNfe goes
		/// both to the noise-reduction factory and to SetupScpiCommand, which adds the NFE commands
		/// only when it is true.
		/// </summary>
		public ModeSetupParamFactory(IDataDictionary data, bool supportNfe)
			: base("ModeSetupParamFactory")
		{
			var platformDb = data.SafeGet<Hashtable>("PlatformDatabase");
			m_emcOk = (bool)platformDb["EMCSupportAvail"];
			m_peakToMeanRatio = AttenParamFactory.CreatePeakToAverageRatio(_scpiExtender, 0.0, false);

            // Starts and defaults to Auto, wraps around when stepped, and is hidden from
            // save/recall. Its Enabled flag is later driven by the input-port handler in
            // ModeSetupParamEventShim.
            m_optAttenMinClip = new EnumParameter<PowRfRangeOptCommandType>(true, null);
			m_optAttenMinClip.DisabledErrorMessage = "";
			m_optAttenMinClip.FormatProvider = null;
            m_optAttenMinClip.Key = "Optimize Mechanical Atten Range";
			m_optAttenMinClip.SaveRecallType = STATESAVERECALLTYPE.Hidden;
			m_optAttenMinClip.Value = m_optAttenMinClip.DefaultValue = PowRfRangeOptCommandType.Auto;
			m_optAttenMinClip.WrapAround = true;
			m_optAttenMinClip.SaveRecallType = STATESAVERECALLTYPE.Hidden;

            // Defaults to OFF and is saved with instrument state.
            m_extGainValueSelect = new EnumParameter<ExtGain>(false, null);
			m_extGainValueSelect.Key = "ExternalGainValueSelection";
			m_extGainValueSelect.Value = m_extGainValueSelect.DefaultValue = ExtGain.OFF;
			m_extGainValueSelect.SaveRecallType = STATESAVERECALLTYPE.Instrument;

			#region Mode Setup
            m_RadioStd = new EnumParameter<RadioStandard>(true, null);
            m_RadioStd.Key = Names.RadioStandard;
            m_RadioStd.DefaultValue = RadioStandard.None;
            m_RadioStd.Value = m_RadioStd.DefaultValue;
            m_RadioStd.SaveRecallType = STATESAVERECALLTYPE.Instrument;

		    // Range is 100 Hz to 1 GHz, with a 3 MHz default shown through the "{0:A5}Hz" format.
		    m_SignalBW = new FrequencyParameter();
            m_SignalBW.Key = Names.SignalBW;
            m_SignalBW.DisplayName = "Signal BW";
            m_SignalBW.FormatString = "{0:A5}Hz";
            m_SignalBW.FormattedValue = "0.0000 Hz";
            m_SignalBW.MaxValue = 1000000000.0;
            m_SignalBW.MinValue = 100.0;
            m_SignalBW.DefaultValue = 3000000.0;
            m_SignalBW.Value = m_SignalBW.DefaultValue;
            m_SignalBW.SaveRecallType = STATESAVERECALLTYPE.Instrument;

            m_PacketType = new EnumParameter<BluetoothPacketType>(true, null);
            m_PacketType.Key = Names.BluetoothPacketType;
            m_PacketType.DefaultValue = BluetoothPacketType.Edr2DH1;
            m_PacketType.Value = m_PacketType.DefaultValue;
            m_PacketType.SaveRecallType = STATESAVERECALLTYPE.Instrument;

            m_BandClass = new EnumParameter<Is97d98dBandClass>(true, null);
            m_BandClass.Key = Names.Is97d98dBandClass;
            m_BandClass.DefaultValue = Is97d98dBandClass.Class0;
            m_BandClass.Value = m_BandClass.DefaultValue;
            m_BandClass.SaveRecallType = STATESAVERECALLTYPE.Instrument;

            m_EnableNonStdMeas = new EnumParameter<EnableNonStdMeasurements>(true, null);
            m_EnableNonStdMeas.Key = Names.EnableNonStdMeasurements;
            m_EnableNonStdMeas.DefaultValue = EnableNonStdMeasurements.On;
            m_EnableNonStdMeas.Value = m_EnableNonStdMeas.DefaultValue;
            m_EnableNonStdMeas.SaveRecallType = STATESAVERECALLTYPE.Instrument;

			// AllowReentrantCalls is false, so a change raised while this parameter is already
			// updating is not re-entered. Values wrap around when stepped.
			m_deviceSelection = new EnumParameter<RadioDevice>(true, null);
            m_deviceSelection.Key = "Radio Device";
			m_deviceSelection.AllowReentrantCalls = false;
			m_deviceSelection.CustomerVisible = true;
			m_deviceSelection.DefaultValue = RadioDevice.BTS;
			m_deviceSelection.Value = m_deviceSelection.DefaultValue;
			m_deviceSelection.WrapAround = true;
			m_deviceSelection.SaveRecallType = STATESAVERECALLTYPE.Instrument;

            // Only DefaultValue is assigned here. When EMC is unsupported, the parameter is
            // disabled and reports the not-available-for-model message.
            m_emcSelection = new EnumParameter<EmcStandard>(true, null);
            m_emcSelection.Key = Names.EmcStandard;
            m_emcSelection.DefaultValue = EmcStandard.Off;
            m_emcSelection.SaveRecallType = STATESAVERECALLTYPE.Instrument;
			if (!m_emcOk)
			{
				m_emcSelection.Enabled = false;
			}
			m_emcSelection.DisabledErrorMessage = ApplicationResourceHelper.GetMessage(Common.CommonResources.NotAvailForInstrModel);

			// A plain boolean with a false default and no SaveRecallType assigned here.
			m_emcSelectionMonitor = new BooleanParameter();
            m_emcSelectionMonitor.Key = Names.EmcStandardMonitor;
			m_emcSelectionMonitor.DefaultValue = false;
			m_emcSelectionMonitor.Value = m_emcSelectionMonitor.DefaultValue;

            // Unlike EMC selection, it is hidden from save/recall, but it is disabled under the
            // same EMC condition.
            m_cisprPreset = new EnumParameter<CisprPresets>(true, null);
            m_cisprPreset.Key = Names.CisprPreset;
            m_cisprPreset.Value = m_cisprPreset.DefaultValue = CisprPresets.Off;
            m_cisprPreset.SaveRecallType = STATESAVERECALLTYPE.Hidden;
			if (!m_emcOk)
			{
				m_cisprPreset.Enabled = false;
			}
			m_cisprPreset.DisabledErrorMessage = ApplicationResourceHelper.GetMessage(Common.CommonResources.NotAvailForInstrModel);
			#endregion

			// Defaults to Single and is hidden from save/recall.
			m_gpsaMeasResultType = new EnumParameter<GpsaMeasResultType>(true, null);
            m_gpsaMeasResultType.Key = "GpsaMeasResultType";
            m_gpsaMeasResultType.DefaultValue = GpsaMeasResultType.Single;
			m_gpsaMeasResultType.Value = m_gpsaMeasResultType.DefaultValue;
            m_gpsaMeasResultType.SaveRecallType = STATESAVERECALLTYPE.Hidden;

            // The enabled/available state of these follows supportNfe through
            // NoiseReducStateFactory; the GUI state takes no flag.
            m_noiseFloorExtension = NoiseReducStateFactory.CreateNfeState(supportNfe);
            m_noiseFloorAdaptive = NoiseReducStateFactory.CreateNfeAdaptiveState(supportNfe);
            m_noiseFloorGui = NoiseReducStateFactory.CreateNfeGuiState();

			// Defaults are copied from the real NFE states so that the shadow starts equal to the
			// live value. The shadow copies are hidden from save/recall.
			m_shadowNoiseFloorExtension = new OnOffParameter();
			m_shadowNoiseFloorExtension.Key = "ShadowNFE";
			m_shadowNoiseFloorExtension.DefaultValue = m_noiseFloorExtension.DefaultValue;
			m_shadowNoiseFloorExtension.Value = m_shadowNoiseFloorExtension.DefaultValue;
			m_shadowNoiseFloorExtension.SaveRecallType = STATESAVERECALLTYPE.Hidden;

			m_shadowNoiseFloorAdaptive = new OnOffParameter();
			m_shadowNoiseFloorAdaptive.Key = "ShadowNFEAdaptive";
			m_shadowNoiseFloorAdaptive.DefaultValue = m_noiseFloorAdaptive.DefaultValue;
			m_shadowNoiseFloorAdaptive.Value = m_shadowNoiseFloorAdaptive.DefaultValue;
			m_shadowNoiseFloorAdaptive.SaveRecallType = STATESAVERECALLTYPE.Hidden;

			// Legacy Average Hold state parameter
			m_legacyAverageHold = new BooleanParameter();
			m_legacyAverageHold.Key = "LegacyAverageHold";
			m_legacyAverageHold.DefaultValue = false;
			m_legacyAverageHold.Value = m_legacyAverageHold.DefaultValue;
			m_legacyAverageHold.DefaultEnableState  = true;
			m_legacyAverageHold.Enabled = m_legacyAverageHold.DefaultEnableState;
			// The flags are combined. Average hold is saved with instrument state, while peak
			// detector and RST below use User, and all three are hidden.
			m_legacyAverageHold.SaveRecallType = STATESAVERECALLTYPE.Instrument | STATESAVERECALLTYPE.Hidden;

			// Legacy Peak detector state parameter
			m_legacyPeakDetector = new BooleanParameter();
			m_legacyPeakDetector.Key = "LegacyPeakDetector";
			m_legacyPeakDetector.DefaultValue = false;
			m_legacyPeakDetector.Value = m_legacyPeakDetector.DefaultValue;
			m_legacyPeakDetector.DefaultEnableState = true;
			m_legacyPeakDetector.Enabled = m_legacyPeakDetector.DefaultEnableState;
			m_legacyPeakDetector.SaveRecallType = STATESAVERECALLTYPE.User | STATESAVERECALLTYPE.Hidden;

			// Legacy RST state parameter
			m_legacyRST = new BooleanParameter();
			m_legacyRST.Key = "LegacyRST";
			m_legacyRST.DefaultValue = false;
			m_legacyRST.Value = m_legacyRST.DefaultValue;
			m_legacyRST.DefaultEnableState = true;
			m_legacyRST.Enabled = m_legacyRST.DefaultEnableState;
			m_legacyRST.SaveRecallType = STATESAVERECALLTYPE.User | STATESAVERECALLTYPE.Hidden;

            // Must run last, because it binds SCPI commands to the parameter objects created
            // above.
            SetupScpiCommand(supportNfe);
        }
		#endregion // Constructor

		#region Setup the SCPI Commands
		/// <summary>
		/// Bracketed nodes in the paths are optional in SCPI. CISPR preset is bound through
		/// _scpiExtender directly, unlike the others. Signal BW, device-independent flags such as
		/// external gain, and the shadow states receive no command here.
		/// </summary>
		protected void SetupScpiCommand(bool supportNfe)
		{
			// Setup SCPI commands for state items.
			SetScpiCommand(m_RadioStd, "[:SENSe]:RADio:STANdard[:SELect]");
			SetScpiCommand(m_PacketType, "[:SENSe]:RADio:STANdard:PACKet");
			SetScpiCommand(m_BandClass, "[:SENSe]:RADio:STANdard:BAND:CLASs");
			SetScpiCommand(m_EnableNonStdMeas, "[:SENSe]:RADio:STANdard:EAMeas");
			SetScpiCommand(m_deviceSelection, "[:SENSe]:RADio:STANdard:DEVice");
			SetScpiCommand(m_emcSelection, "[:SENSe]:EMC:STANdard[:SELect]");
			_scpiExtender.SetScpiCommand(m_cisprPreset, "[:SENSe]:FREQuency:CISPr:BAND");

            if (supportNfe)
            {
                NoiseReducStateFactory.AddNfeScpi(_scpiExtender, m_noiseFloorExtension, m_noiseFloorAdaptive);
            }

			// Compatibility switches under :CONTrol:COMPatible, one per legacy boolean.
			SetScpiCommand(m_legacyAverageHold, ":CONTrol:COMPatible:TRACe");
			SetScpiCommand(m_legacyPeakDetector, ":CONTrol:COMPatible:DETector");
			SetScpiCommand(m_legacyRST, ":CONTrol:COMPatible:RST");

			SetScpiCommand(m_peakToMeanRatio, ScpiStrings.PeakToAverage, false, true);
		}
		#endregion // Setup the SCPI Commands

		#region Properties Mode Setup
		/// <summary>
		/// The setters replace only the field reference; the SCPI binding made in the constructor
		/// is not redone.
		/// </summary>
		public IEnumParameter RadioStd
		{
			get { return m_RadioStd; }
			set { m_RadioStd = value; }
		}
        public IFrequencyParameter SignalBW
        {
            get { return m_SignalBW; }
            set { m_SignalBW = value; }
        }
        public IEnumParameter PacketType
        {
            get { return m_PacketType; }
            set { m_PacketType = value; }
        }
        public IEnumParameter BandClass
        {
            get { return m_BandClass; }
            set { m_BandClass = value; }
        }
        public IEnumParameter EnableNonStdMeas
        {
            get { return m_EnableNonStdMeas; }
            set { m_EnableNonStdMeas = value; }
        }
		#endregion
	}
	#endregion // ModeSetupParamFactory
}
