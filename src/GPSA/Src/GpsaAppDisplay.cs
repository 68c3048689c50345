/*
 * Builds the display for the GPSA mode. The constructor registers save and recall panels, creates
 * a dedicated view container for the current measurement, and then adds a view for each other
 * measurement the application returns by short name, skipping any lookup that yields null. The
 * active view is set only after all containers exist. When the displayed measurement changes,
 * SwapMeasurementDisplays brings out the measure panel for list sweep, updates the recall softkey
 * and toggles trace annotation. Import and recall buttons are enabled only while the current
 * measurement is the same object as GetMeasurement("GPSA").
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Measurements.ChannelPower;
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Measurements.Harmonics;
using Agilent.SA.Measurements.OccupiedBW;
using Agilent.SA.Measurements.Sem;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Measurements.Toi;
using Agilent.SA.Measurements.TxPower;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using ExportTracePanel = Agilent.SA.Measurements.ExportTracePanel;
using GPSAExportDataPanel = Agilent.SA.Measurements.GPSAExportDataPanel;
using GPSAImportDataPanel = Agilent.SA.Measurements.GPSAImportDataPanel;
using IDataDictionary = Keysight.SA.Data.IDataDictionary;
using ImportTracePanel = Agilent.SA.Measurements.ImportTracePanel;

namespace Agilent.SA.GPSA
{
    /// <summary>
    /// Summary description for AppDisplay.
    /// </summary>
    public class GpsaAppDisplay : ApplicationView
    {
        #region Members

        private Container components;
        /// <summary>
        /// Built by InitializeDefaultGpsaView for the measurement that is current at construction,
        /// and it becomes the first active view.
        /// </summary>
        protected GpsaMeasViewContainer m_gpsaMeasViewContainer;

        /// <summary>
        /// Kept so SwapMeasurementDisplays can tell when list sweep has become the current view; it
        /// stays null when the application has no "LIST" measurement.
        /// </summary>
        private ListSweepViewContainer m_listSweepViewCont;

        #endregion

        #region Constructor

        public GpsaAppDisplay(InstrumentStyle theStyle, IApplication theApp) : base(theStyle, theApp)
        {
            InitializeComponent();

            // following are part of app initialization
            if (Application != null)
            {
                IMeasurement measurement = Application.CurrentMeasurement;
                // Runs before the null check on measurement, so the save and recall panels are
                // registered even when there is no current measurement.
                AddSaveRecallStuff(measurement);

                if (measurement != null)
                {
                    // create other measurement views and add to the list (internal call)
                    InitializeDefaultGpsaView();
                    // create list of cont for the remaining measurements
                    AddViewsToGpsaAppDisplay();

                    // must be done after creating all the containers so that the
                    // child controls get created and Size is correct
                    if (_currentMeasView != null)
                    {
                        ActiveMeasurementView = _currentMeasView;
                    }
                }
            }
        }

        /// <summary>
        /// Virtual, so a derived display can replace the default container; it sets
        /// _currentMeasView, and the constructor activates a view only if that field is non-null
        /// afterwards.
        /// </summary>
        protected virtual void InitializeDefaultGpsaView()
        {
            // make GpsaMeasViewContainer for the current measurement
            IMeasurement gpsaMeasurement = Application.CurrentMeasurement;
            m_gpsaMeasViewContainer = new GpsaMeasViewContainer(gpsaMeasurement, this);
            // initialize with this one
            _currentMeasView = m_gpsaMeasViewContainer;
            // Add() it to my dictionary, call internal for that
            AddView(gpsaMeasurement, _currentMeasView);
        }
        /// <summary>
        /// Each helper looks up one measurement by name and adds its view only when the lookup
        /// succeeds, so an override can drop or add measurements without touching the constructor.
        /// </summary>
        protected virtual void AddViewsToGpsaAppDisplay()
        {
            // Add the set of views that correspond to the default measurement GPSA.
            AddAcprView();
            AddCcdfView();
            AddSemView();
            AddChpView();
            AddObwView();
            AddTxPowerView();
            AddSpuriousEmissionView();
            AddToiView();
            AddHarmonicsView();
            AddListSweepView();
        }
        #endregion

        #region Save/Recall

        private void AddSaveRecallStuff(IMeasurement imeas)
        {
            // The as cast yields null when the current measurement is not a GPSAMeasurement, and
            // that null is passed to the import panel unchanged.
            GPSAMeasurement gmeas = imeas as GPSAMeasurement;
            // The plain export panel is only added to the app panel provider; the variable is then
            // reused for the .sa2 panel, which is the one registered with the save service.
            SoftPanel exportPanel = new ExportTracePanel();
            PanelBase.AppPanelProvider.Add(exportPanel);
            // for saving data as extension .sa2
            exportPanel = new GPSAExportDataPanel(DataDictionary, _application);

            // Registering App Panel
            ISaveRecallUI saveRecall = InstrumentServiceProvider.GetService<ISaveRecallService>() as ISaveRecallUI;
            // The .sa2 export panel is registered as the Save panel under this application's name.
            saveRecall.Register(SaveRecallPanelType.Save, _application.Name, exportPanel);

            // allows import from the xml trace files
            SoftPanel importPanel = new ImportTracePanel();
            PanelBase.AppPanelProvider.Add(importPanel);
            // allows import from the sa2 files
            importPanel = new GPSAImportDataPanel(DataDictionary, _application, gmeas);
            saveRecall.Register(SaveRecallPanelType.Recall, _application.Name, importPanel);
            // Lets the open and trace buttons be re-enabled or disabled each time the import panel
            // becomes the active context.
            importPanel.ActiveContext += OnImportPanelActiveContext;
        }

        #endregion

        #region Measurement Views

        private void AddAcprView()
        {
            IMeasurement meas = Application.GetMeasurement("ACP");
            // in some cases (unit testing) the app may not be present
            if (meas != null)
            {
                // The container is passed as a type rather than an instance, with no extra
                // arguments, so creating it is left to the base AddView.
                AddView(meas, typeof(AcprViewContainer), null);
            }
        }

        private void AddCcdfView()
        {
            IMeasurement meas = Application.GetMeasurement("PST");
            if (meas != null)
            {
                AddView(meas, typeof(CcdfViewContainer), null);
            }
        }

        private void AddSemView()
        {
            IMeasurement meas = Application.GetMeasurement("SEM");
            // in some cases (unit testing) the app may not be present
            if (meas != null)
            {
                // Unlike the other typed views, SEM passes the measurement, this display and
                // MeasMode.SA as extra arguments to AddView.
                AddView(meas, typeof(SemMeasurementViewContainer), meas, this, MeasMode.SA);
            }
        }

        private void AddChpView()
        {
            IMeasurement meas = Application.GetMeasurement("CHP");
            if (meas != null)
            {
                AddView(meas, typeof(ChpViewContainer), null);
            }
        }

        private void AddObwView()
        {
            IMeasurement meas = Application.GetMeasurement("OBW");
            if (meas != null)
            {
                AddView(meas, typeof(ObwViewContainer), null);
            }
        }

        private void AddTxPowerView()
        {
            IMeasurement meas = Application.GetMeasurement("TXP");
            if (meas != null)
            {
                AddView(meas, typeof(TxPowerViewContainer), null);
            }
        }
        private void AddSpuriousEmissionView()
        {
            IMeasurement meas = Application.GetMeasurement("SPUR");
            // in some cases (unit testing) the app may not be present
            if (meas != null)
            {
                AddView(meas, typeof(SpuriousEmissionViewContainer), null);
            }
        }

        private void AddToiView()
        {
            IMeasurement meas = Application.GetMeasurement("TOI");
            if (meas != null)
            {
                AddView(meas, typeof(ToiViewContainer), null);
            }
        }

        private void AddHarmonicsView()
        {
            IMeasurement meas = Application.GetMeasurement("HARM");
            if (meas != null)
            {
                AddView(meas, typeof(HarmonicsViewContainer), null);
            }
        }
        private void AddListSweepView()
        {
            IMeasurement meas = Application.GetMeasurement("LIST");
            if (meas != null)
            {
                // Built here as an instance instead of by type so it can be kept in
                // m_listSweepViewCont for the comparison in SwapMeasurementDisplays.
                m_listSweepViewCont = new ListSweepViewContainer(meas, this);
                AddView(meas, m_listSweepViewCont);
            }
        }
        #endregion

        // only need to override this is you are not using just one ApplicationDisplayPanel
        protected override void SwapMeasurementDisplays()
        {
            // The base swap runs first so that _currentMeasView already holds the new view when it
            // is compared with the list sweep container below.
            base.SwapMeasurementDisplays();

            // when switching to List Sweep we want it to automatically bring out menu first
            if ( (m_listSweepViewCont != null) && (_currentMeasView == m_listSweepViewCont) )
            {
                // Queues ShowMeasurePanel to run later on the control's thread instead of inside
                // the swap itself.
                ControlsHelper.SafeBeginInvoke(this, new MethodInvoker(SetLSActive));
            }
            UpdateRecallSoftkeys();

            // Trace annotation support is turned off for the GPSA measurement itself and on for
            // every other measurement; measurements are compared by reference.
            IEnumParameter TraceAnnotationEnabled = DataDictionary.SafeGet<IEnumParameter>("TraceAnnotSupport");

            if (Application.CurrentMeasurement == Application.GetMeasurement("GPSA"))
            {
                TraceAnnotationEnabled.Value = KeyState.Off;
            }
            else
            {
                TraceAnnotationEnabled.Value = KeyState.On;
            }
        }

        private void OnImportPanelActiveContext(object sender, EventArgs e)
        {
            GPSAImportDataPanel panel = sender as GPSAImportDataPanel;
            // The open and trace buttons follow the same rule as the recall softkey: they are
            // enabled only when the current measurement is the object GetMeasurement("GPSA")
            // returns.
            if (Application.CurrentMeasurement == Application.GetMeasurement("GPSA"))
            {
                panel.OpenButton.Enabled = true;
                panel.TraceButton.Enabled = true;
            }
            else
            {
                panel.OpenButton.Enabled = false;
                panel.TraceButton.Enabled = false;
            }
        }

        private void UpdateRecallSoftkeys()
        {
            // The check runs inside a delegate posted with SafeBeginInvoke, so the Recall panel is
            // looked up and updated later on the control's thread; if no RecallPanel is found,
            // nothing changes.
            MethodInvoker methodInvoker = () =>
                                               {
                                                   RecallPanel panel = PanelBase.AppPanelProvider[typeof(RecallPanel)] as RecallPanel;
                                                   if (panel != null)
                                                   {
                                                       if (Application.CurrentMeasurement == Application.GetMeasurement("GPSA"))
                                                           panel.TraceUpdateButton.Enabled = true;
                                                       else
                                                           panel.TraceUpdateButton.Enabled = false;
                                                   }
                                               };
            Agilent.SA.Utils.ControlsHelper.SafeBeginInvoke(this, methodInvoker);
        }

        private delegate void SetLSActiveDelegate();
        /// <summary>
        /// Target of the deferred call made when list sweep becomes the current view; it brings out
        /// the measure panel.
        /// </summary>
        private void SetLSActive()
        {
            ShowMeasurePanel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void ProcessModeSetup()
        {
            // Mode setup activates the SA mode setup panel info and registers OnModeSetupPanel as
            // its activation callback.
            PanelBase.SetContext(new SoftPanelActivationInfo(typeof (SAModeSetupPanelInfo),
                                                             new EventHandler(OnModeSetupPanel)));
        }

        private void OnModeSetupPanel(object sender, EventArgs ea)
        {
            // Only a sender that is a ModeSetupPanelBaseInfo gets its help context set; any other
            // sender is ignored.
            ModeSetupPanelBaseInfo cur = sender as ModeSetupPanelBaseInfo;
            if (cur != null)
            {
                cur.HelpContext = 4001;
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// Layout is suspended while size and name are set, then resumed without forcing an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GpsaAppDisplay
            // 
            this.Size = new System.Drawing.Size(800, 273);
            this.Name = "GpsaAppDisplay";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
