// Stand-in for the analyzer's softkey panels, application view and save/recall service
// (Agilent.SA.Application, Agilent.SA.AppCommon): a column of softkeys beside the measurement area.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

namespace Agilent.SA.Application
{
	/// <summary>A softkey: after its own Click it follows its BranchContext or BranchContextInfo.</summary>
	public class SoftKey : Button
	{
		public SoftKey(string text)
		{
			Text = text;
			Size = new Size(140, 36);
		}

		public SoftPanel BranchContext { get; set; }
		public SoftPanelActivationInfo BranchContextInfo { get; set; }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Control parent = Parent;
			while (parent != null && !(parent is SoftPanelContainer))
			{
				parent = parent.Parent;
			}
			SoftPanelContainer container = parent as SoftPanelContainer;
			if (container == null)
			{
				return;
			}
			if (BranchContext != null)
			{
				container.SetContext(BranchContext);
			}
			else if (BranchContextInfo != null)
			{
				container.SetContext(BranchContextInfo);
			}
		}
	}

	/// <summary>A titled column of softkeys.</summary>
	public class SoftPanel : UserControl
	{
		private readonly FlowLayoutPanel m_keys = new FlowLayoutPanel();

		public SoftPanel() : this("") { }

		public SoftPanel(string title)
		{
			Text = title;
			m_keys.Dock = DockStyle.Fill;
			m_keys.FlowDirection = FlowDirection.TopDown;
			m_keys.WrapContents = false;
			m_keys.AutoScroll = true;
			Controls.Add(m_keys);
			Controls.Add(new Label { Text = title, Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleCenter });
		}

		/// <summary>Raised each time the panel is shown.</summary>
		public event EventHandler ActiveContext;

		public SoftKey AddKey(string text)
		{
			SoftKey key = new SoftKey(text);
			m_keys.Controls.Add(key);
			return key;
		}

		internal void OnActiveContext()
		{
			if (ActiveContext != null)
			{
				ActiveContext(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>Names a panel info type to create, and a handler called with the new info.</summary>
	public class SoftPanelActivationInfo
	{
		public SoftPanelActivationInfo(Type infoType) : this(infoType, null) { }

		public SoftPanelActivationInfo(Type infoType, EventHandler handler)
		{
			InfoType = infoType;
			Handler = handler;
		}

		public Type InfoType { get; private set; }
		public EventHandler Handler { get; private set; }
	}

	/// <summary>A menu that the container creates and activates.</summary>
	public class SoftPanelInfo
	{
		/// <summary>Goes back to the panel shown before the current one.</summary>
		public static readonly SoftPanelActivationInfo ReturnToPrevious = new SoftPanelActivationInfo(null);

		public virtual void Activate(SoftPanelContainer container) { }
	}

	public class ModeSetupPanelBaseInfo : SoftPanelInfo
	{
		public int HelpContext { get; set; }
	}

	/// <summary>The host's Recall menu.</summary>
	public class RecallPanel : SoftPanel
	{
		public RecallPanel() : base("Recall")
		{
			TraceUpdateButton = AddKey("Trace Update");
		}

		public SoftKey TraceUpdateButton { get; private set; }
	}

	public class AppPanelProvider
	{
		private readonly List<SoftPanel> m_panels = new List<SoftPanel>();

		public SoftPanel this[Type type]
		{
			get { return m_panels.Find(p => p.GetType() == type); }
		}

		public void Add(SoftPanel panel)
		{
			m_panels.Add(panel);
		}
	}

	/// <summary>Shows one softkey panel at a time and remembers the ones before it.</summary>
	public class SoftPanelContainer : Panel
	{
		private readonly Stack<SoftPanel> m_previous = new Stack<SoftPanel>();
		private readonly AppPanelProvider m_appPanelProvider = new AppPanelProvider();

		public SoftPanelContainer(IDataDictionary data)
		{
			DataDictionary = data;
			Width = 170;
			BorderStyle = BorderStyle.FixedSingle;
			m_appPanelProvider.Add(new RecallPanel());
		}

		public IDataDictionary DataDictionary { get; private set; }
		public AppPanelProvider AppPanelProvider { get { return m_appPanelProvider; } }
		public SoftPanel CurrentPanel { get; private set; }
		/// <summary>The panel info activated last.</summary>
		public SoftPanelInfo CurrentInfo { get; private set; }

		public void SetContext(SoftPanel panel)
		{
			if (CurrentPanel != null)
			{
				m_previous.Push(CurrentPanel);
			}
			Show(panel);
		}

		public void SetContext(SoftPanelActivationInfo info)
		{
			if (info == SoftPanelInfo.ReturnToPrevious)
			{
				if (m_previous.Count > 0)
				{
					Show(m_previous.Pop());
				}
				return;
			}
			SoftPanelInfo panelInfo = (SoftPanelInfo)Activator.CreateInstance(info.InfoType);
			if (info.Handler != null)
			{
				info.Handler(panelInfo, EventArgs.Empty);
			}
			CurrentInfo = panelInfo;
			panelInfo.Activate(this);
		}

		private void Show(SoftPanel panel)
		{
			Controls.Clear();
			panel.Dock = DockStyle.Fill;
			Controls.Add(panel);
			CurrentPanel = panel;
			panel.OnActiveContext();
		}
	}

	/// <summary>
	/// The application's view: the softkey column on the right, the measurement views beside it.
	/// </summary>
	public class ApplicationView : UserControl
	{
		protected IApplication _application;
		protected Control _currentMeasView;
		private readonly SoftPanelContainer m_panelBase;
		private readonly Panel m_measurementArea = new Panel();
		private readonly Dictionary<IMeasurement, Control> m_views = new Dictionary<IMeasurement, Control>();
		private SoftPanel m_measurePanel;

		public ApplicationView(InstrumentStyle style, IApplication application)
		{
			_application = application;
			m_measurementArea.Dock = DockStyle.Fill;
			Controls.Add(m_measurementArea);
			m_panelBase = new SoftPanelContainer(DataDictionary);
			m_panelBase.Dock = DockStyle.Right;
			Controls.Add(m_panelBase);
			if (application != null)
			{
				application.CurrentMeasurementChanged += delegate { SwapMeasurementDisplays(); };
			}
		}

		public IApplication Application { get { return _application; } }
		public IDataDictionary DataDictionary { get { return _application == null ? null : _application.DataDictionary; } }
		public SoftPanelContainer PanelBase { get { return m_panelBase; } }

		/// <summary>Shows this view only.</summary>
		public Control ActiveMeasurementView
		{
			get { return _currentMeasView; }
			set
			{
				foreach (Control view in m_views.Values)
				{
					view.Visible = view == value;
				}
			}
		}

		public void AddView(IMeasurement measurement, Control view)
		{
			view.Dock = DockStyle.Fill;
			view.Visible = false;
			m_views[measurement] = view;
			m_measurementArea.Controls.Add(view);
		}

		public void AddView(IMeasurement measurement, Type viewType, params object[] args)
		{
			AddView(measurement, (Control)Activator.CreateInstance(viewType, args));
		}

		public Control GetView(IMeasurement measurement)
		{
			Control view;
			m_views.TryGetValue(measurement, out view);
			return view;
		}

		/// <summary>The Meas menu: a softkey per measurement, selecting it.</summary>
		public void ShowMeasurePanel()
		{
			if (m_measurePanel == null)
			{
				m_measurePanel = new SoftPanel("Meas");
				foreach (IMeasurement measurement in ((ApplicationBase)_application).Measurements)
				{
					IMeasurement selected = measurement;
					m_measurePanel.AddKey(measurement.Name).Click += delegate { _application.CurrentMeasurement = selected; };
				}
			}
			m_panelBase.SetContext(m_measurePanel);
		}

		/// <summary>Shows the current measurement's view.</summary>
		protected virtual void SwapMeasurementDisplays()
		{
			_currentMeasView = GetView(_application.CurrentMeasurement);
			ActiveMeasurementView = _currentMeasView;
		}

		protected internal virtual void ProcessModeSetup() { }
	}
}

namespace Agilent.SA.AppCommon
{
	using Agilent.SA.Application;

	public enum SaveRecallPanelType { Save, Recall }

	public interface ISaveRecallService { }

	public interface ISaveRecallUI
	{
		void Register(SaveRecallPanelType type, string applicationName, SoftPanel panel);
	}

	/// <summary>Keeps the panels each application registers for its Save and Recall menus.</summary>
	public class SaveRecallService : ISaveRecallService, ISaveRecallUI
	{
		private readonly Dictionary<string, List<SoftPanel>> m_panels = new Dictionary<string, List<SoftPanel>>();

		public void Register(SaveRecallPanelType type, string applicationName, SoftPanel panel)
		{
			List<SoftPanel> panels = GetPanels(type, applicationName);
			panels.RemoveAll(p => p.GetType() == panel.GetType());
			panels.Add(panel);
		}

		public List<SoftPanel> GetPanels(SaveRecallPanelType type, string applicationName)
		{
			string key = type + "/" + applicationName;
			if (!m_panels.ContainsKey(key))
			{
				m_panels[key] = new List<SoftPanel>();
			}
			return m_panels[key];
		}
	}

	public static class InstrumentServiceProvider
	{
		private static readonly SaveRecallService s_saveRecall = new SaveRecallService();

		public static T GetService<T>() where T : class
		{
			return s_saveRecall as T;
		}
	}
}
