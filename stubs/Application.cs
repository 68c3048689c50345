// Stand-in for the analyzer's application framework (Agilent.SA.Application, Agilent.SA.Utils):
// the application with its data dictionary, measurements, SCPI tree and resolver, state factories,
// event connections, state sharing and resource messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Agilent.SA.Common.DR;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI.Scpi;
using Keysight.SA.Data;
using CommonResources = Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources;

namespace Agilent.SA.Application
{
	public interface IMeasurement
	{
		string Name { get; }
		string ScpiName { get; }
		IDataDictionary DataDictionary { get; }
	}

	public interface IApplication
	{
		string Name { get; }
		IDataDictionary DataDictionary { get; }
		IMeasurement CurrentMeasurement { get; set; }
		IMeasurement GetMeasurement(string name);
		event EventHandler CurrentMeasurementChanged;
	}

	/// <summary>
	/// The application: its root dictionary starts with the platform state that GPSA reads.
	/// </summary>
	public class ApplicationBase : IApplication
	{
		private readonly DataDictionary m_data = new DataDictionary();
		private readonly List<IMeasurement> m_measurements = new List<IMeasurement>();
		private readonly ScpiTree m_scpiTree = new ScpiTree();
		private readonly EventConnectionManager m_eventConnectionManager = new EventConnectionManager();
		private readonly DependencyResolver m_dependencyResolver = new DependencyResolver();
		private IMeasurement m_currentMeasurement;

		public ApplicationBase()
		{
			ImpedanceParameter impedance = new ImpedanceParameter { Key = "Impedance", DefaultValue = 50.0 };
			impedance.Value = impedance.DefaultValue;
			AddPlatformParameter(impedance);
			AddPlatformParameter(new AmplitudeUnitParameter(null) { Key = "SourceAmplitudeUnit" });
			AddPlatformParameter(new EnumParameter<AntennaUnit>(true, null) { Key = "AmpcorAntennaFactorState" });
			m_scpiTree.AddParameter("[:SENSe]:CORRection:CSET:ANTenna[:UNIT]", (IParameter)m_data["AmpcorAntennaFactorState"]);
			AddPlatformParameter(new EnumParameter<InputPort>(true, null) { Key = "Input Port" });
			AddPlatformParameter(new EnumParameter<RFInputPort>(true, null) { Key = "RF Input Port" });
			AddPlatformParameter(new EnumParameter<KeyState>(true, null) { Key = "TraceAnnotSupport" });
			Hashtable platformDatabase = new Hashtable();
			platformDatabase["EMCSupportAvail"] = true;
			m_data["PlatformDatabase"] = platformDatabase;
			Agilent.SA.Utils.IoUtils.m_rfInputPort = (IEnumParameter)m_data["RF Input Port"];

			m_scpiTree.AddNode(":CONFigure").Query = new ScpiQuery(null,
				new QueryUIAction(new Func<string>(() => CurrentMeasurement.ScpiName), null, new IScpiSetting[0]), null);
			m_scpiTree.AddNode(":SYSTem:PRESet").Command = Command(() => m_dependencyResolver.Preset(m_data));
			m_dependencyResolver.Register(new AntennaUnitDepInfo(m_data));
		}

		public event EventHandler CurrentMeasurementChanged;

		public string Name { get; set; }
		public bool IsStateRecalling { get; set; }
		public IDataDictionary DataDictionary { get { return m_data; } }
		public ScpiTree ScpiTree { get { return m_scpiTree; } }
		public EventConnectionManager EventConnectionManager { get { return m_eventConnectionManager; } }
		public DependencyResolver DependencyResolver { get { return m_dependencyResolver; } }
		public IList<IMeasurement> Measurements { get { return m_measurements; } }
		/// <summary>The sharing table handed to StateSharing.Configure.</summary>
		public Hashtable SharingTable { get; set; }

		public IMeasurement CurrentMeasurement
		{
			get { return m_currentMeasurement; }
			set
			{
				m_currentMeasurement = value;
				if (CurrentMeasurementChanged != null)
				{
					CurrentMeasurementChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>The hook the host calls once Name is set: the application creates its parts.</summary>
		public virtual void Initialize() { }

		public IMeasurement GetMeasurement(string name)
		{
			return m_measurements.Find(m => m.Name == name);
		}

		/// <summary>Puts the factory's parameters into the dictionary and its commands into the tree.</summary>
		public void AddStateFactory(StateFactoryBase factory)
		{
			for (Type type = factory.GetType(); type != null; type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					IParameter parameter = field.GetValue(factory) as IParameter;
					if (parameter != null)
					{
						m_data[parameter.Key] = parameter;
					}
				}
			}
			foreach (KeyValuePair<IParameter, string> command in factory.ScpiCommands)
			{
				m_scpiTree.AddParameter(command.Value, command.Key);
			}
		}

		public void AddMeasurement(IMeasurement measurement)
		{
			m_measurements.Add(measurement);
			m_data[measurement.Name] = measurement.DataDictionary;
			m_scpiTree.AddNode(":CONFigure:" + measurement.ScpiName).Command = Command(() => CurrentMeasurement = measurement);
		}

		private void AddPlatformParameter(IParameter parameter)
		{
			m_data[parameter.Key] = parameter;
		}

		private static ScpiCommand Command(Action action)
		{
			return new ScpiCommand(new ScpiParameter[0], new CommandUIAction(action, null, new IScpiSetting[0]));
		}
	}

	/// <summary>Records the parameter and SCPI command pairs of a state factory.</summary>
	public class ScpiExtender
	{
		private readonly List<KeyValuePair<IParameter, string>> m_commands = new List<KeyValuePair<IParameter, string>>();

		internal IList<KeyValuePair<IParameter, string>> Commands { get { return m_commands; } }

		public void SetScpiCommand(IParameter parameter, string command)
		{
			m_commands.Add(new KeyValuePair<IParameter, string>(parameter, command));
		}
	}

	public class StateFactoryBase
	{
		protected ScpiExtender _scpiExtender = new ScpiExtender();

		public StateFactoryBase(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		internal IList<KeyValuePair<IParameter, string>> ScpiCommands { get { return _scpiExtender.Commands; } }

		protected void SetScpiCommand(IParameter parameter, string command)
		{
			_scpiExtender.SetScpiCommand(parameter, command);
		}

		/// <summary>The two flags serve the platform's SCPI help; the stand-in has none.</summary>
		protected void SetScpiCommand(IParameter parameter, string command, bool flag1, bool flag2)
		{
			SetScpiCommand(parameter, command);
		}
	}

	public class EventConnectionManager
	{
		public void Add(IParameter parameter, EventHandler handler)
		{
			parameter.ValueChanged += handler;
		}

		public void Add(object source, EventHandler handler, string eventName)
		{
			source.GetType().GetEvent(eventName).AddEventHandler(source, handler);
		}
	}

	/// <summary>A shared parameter's SCPI command and the measurements it is not shared with.</summary>
	public class SharingInfo
	{
		public SharingInfo(string scpiCommand) : this(scpiCommand, null, true, true, null) { }

		public SharingInfo(string scpiCommand, List<string> excludedModes) : this(scpiCommand, excludedModes, true, true, null) { }

		public SharingInfo(string scpiCommand, bool shareScpi) : this(scpiCommand, null, shareScpi, true, null) { }

		public SharingInfo(string scpiCommand, List<string> excludedModes, bool shareScpi, bool shareValue, List<string> extraCommands)
		{
			ScpiCommand = scpiCommand;
			ExcludedModes = excludedModes;
			ShareScpi = shareScpi;
			ShareValue = shareValue;
			ExtraCommands = extraCommands;
		}

		public string ScpiCommand { get; private set; }
		public List<string> ExcludedModes { get; private set; }
		public bool ShareScpi { get; private set; }
		public bool ShareValue { get; private set; }
		public List<string> ExtraCommands { get; private set; }
	}

	public static class StateSharing
	{
		public static void Configure(IApplication application, Hashtable sharingTable)
		{
			((ApplicationBase)application).SharingTable = sharingTable;
		}
	}

	public static class ApplicationResourceHelper
	{
		public static string GetMessage(Enum key)
		{
			switch ((CommonResources)key)
			{
				case CommonResources.IDS_ERROR_NOT_APPLICABLE_FOR_CURRENT_SETTINGS:
					return "Not applicable for current settings";
				case CommonResources.IDS_ERROR_UNAVAILABLE_LICENSE_NEEDED_WITH_PARAM:
					return "Unavailable; a license is needed for {0}";
				case CommonResources.IDS_ERROR_PROPERTY_DISABLED_AS_IN_ZERO_SPAN:
					return "Not available in zero span";
				case CommonResources.AntennaFactorEnabledWarningMsg:
					return "Y axis unit is set by the antenna factor";
				case CommonResources.AntennaFactorDisabledWarningMsg:
					return "Unit needs an antenna factor";
				default:
					return "Not available for this instrument model";
			}
		}
	}
}

namespace Agilent.SA.Application.ResourceCatalog.files
{
	public class Common
	{
		public enum CommonResources
		{
			IDS_ERROR_NOT_APPLICABLE_FOR_CURRENT_SETTINGS,
			IDS_ERROR_UNAVAILABLE_LICENSE_NEEDED_WITH_PARAM,
			IDS_ERROR_PROPERTY_DISABLED_AS_IN_ZERO_SPAN,
			AntennaFactorEnabledWarningMsg,
			AntennaFactorDisabledWarningMsg,
			NotAvailForInstrModel
		}
	}
}

namespace Agilent.SA.Utils
{
	public static class ControlsHelper
	{
		/// <summary>BeginInvoke once the control has a handle, else a direct call.</summary>
		public static void SafeBeginInvoke(Control control, Delegate method)
		{
			if (control.IsHandleCreated)
			{
				control.BeginInvoke(method);
			}
			else
			{
				method.DynamicInvoke();
			}
		}
	}

	/// <summary>The capabilities of the stand-in instrument model.</summary>
	public static class IoUtils
	{
		internal static IEnumParameter m_rfInputPort;

		public static bool AttenIsAvailable { get { return true; } }
		public static bool RFInputPowerRangingAvailable { get { return false; } }
		public static bool RFInput2mmWaveAvailable { get { return true; } }

		public static bool RFInput2mmWaveAvailableAndRF2Selected
		{
			get { return RFInput2mmWaveAvailable && (RFInputPort)m_rfInputPort.Value == RFInputPort.RFIN2; }
		}
	}
}
