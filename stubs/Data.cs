// Stand-in for the analyzer platform's data dictionary and parameters (Keysight.SA.Data).
// The real platform is the instrument maker's and cannot be had; this keeps values, defaults,
// enable states and change events, which is what GPSA's code relies on.
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;

namespace Keysight.SA.Data
{
	[Flags]
	public enum STATESAVERECALLTYPE { None = 0, Instrument = 1, User = 2, Hidden = 4 }

	public enum ParameterDataType { Persistent, Volatile }

	public interface IDataObject
	{
		object Value { get; set; }
	}

	public interface IParameter : IDataObject
	{
		string Key { get; set; }
		bool Enabled { get; set; }
		bool DefaultEnableState { get; set; }
		string DisabledErrorMessage { get; set; }
		event EventHandler ValueChanged;
		/// <summary>Back to the default enable state and value, with no check of the value.</summary>
		void Preset();
	}

	public interface IEnumParameter : IParameter
	{
		object DefaultValue { get; set; }
		bool WrapAround { get; set; }
		IFormatProvider FormatProvider { get; set; }
		bool AllowReentrantCalls { get; set; }
		bool CustomerVisible { get; set; }
		STATESAVERECALLTYPE SaveRecallType { get; set; }
	}

	public interface IEnumParameter<T> : IEnumParameter
	{
		new T Value { get; set; }
		new T DefaultValue { get; set; }
	}

	public interface IAmplitudeUnitParameter : IEnumParameter<AntennaAmplitudeUnit>
	{
		EnumMemberInfo GetEnumMemberInfo(AntennaAmplitudeUnit unit);
	}

	public interface IBooleanParameter : IParameter
	{
		new bool Value { get; set; }
		bool DefaultValue { get; set; }
		STATESAVERECALLTYPE SaveRecallType { get; set; }
	}

	public interface IOnOffParameter : IBooleanParameter { }

	public interface IFrequencyParameter : IParameter
	{
		new double Value { get; set; }
		double DefaultValue { get; set; }
		string DisplayName { get; set; }
		string FormatString { get; set; }
		string FormattedValue { get; set; }
		double MaxValue { get; set; }
		double MinValue { get; set; }
		STATESAVERECALLTYPE SaveRecallType { get; set; }
	}

	public interface IRelativeAmplitudeParameter : IParameter
	{
		new double Value { get; set; }
		double DefaultValue { get; set; }
	}

	public interface IImpedanceParameter : IParameter
	{
		new double Value { get; set; }
	}

	public interface IAmplitudeParameter : IParameter
	{
		string FormatString { get; set; }
		ParameterDataType SaveRecallType { get; set; }
		Accuracy Accuracy { get; set; }
		IAmplitudeUnitParameter AmplitudeUnit { get; set; }
		IImpedanceParameter Impedance { get; set; }
	}

	/// <summary>
	/// A typed parameter: setting Value checks it, and raises ValueChanged when it changes.
	/// </summary>
	public class Parameter<T> : IParameter
	{
		private T m_value;

		public Parameter()
		{
			Enabled = true;
			DefaultEnableState = true;
		}

		public string Key { get; set; }
		public bool Enabled { get; set; }
		public bool DefaultEnableState { get; set; }
		public string DisabledErrorMessage { get; set; }
		public STATESAVERECALLTYPE SaveRecallType { get; set; }
		public T DefaultValue { get; set; }
		public event EventHandler ValueChanged;

		public T Value
		{
			get { return m_value; }
			set
			{
				Validate(value);
				Store(value);
			}
		}

		object IDataObject.Value
		{
			get { return m_value; }
			set
			{
				if (!(value is T))
				{
					throw new ArgumentException("Illegal value " + value + " for " + Key);
				}
				Value = (T)value;
			}
		}

		public void Preset()
		{
			Enabled = DefaultEnableState;
			Store(DefaultValue);
		}

		/// <summary>Refuses a value the parameter cannot take.</summary>
		protected virtual void Validate(T value) { }

		private void Store(T value)
		{
			if (EqualityComparer<T>.Default.Equals(m_value, value))
			{
				return;
			}
			m_value = value;
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}
	}

	public class EnumParameter<T> : Parameter<T>, IEnumParameter<T>
	{
		public EnumParameter(bool customerVisible, IDataDictionary owner)
		{
			CustomerVisible = customerVisible;
		}

		public bool WrapAround { get; set; }
		public IFormatProvider FormatProvider { get; set; }
		public bool AllowReentrantCalls { get; set; }
		public bool CustomerVisible { get; set; }

		object IEnumParameter.DefaultValue
		{
			get { return DefaultValue; }
			set { DefaultValue = (T)value; }
		}

		protected override void Validate(T value)
		{
			if (!Enum.IsDefined(typeof(T), value))
			{
				throw new ArgumentException(value + " is not a " + typeof(T).Name);
			}
		}
	}

	/// <summary>Enable state and message of one member of an enum parameter.</summary>
	public class EnumMemberInfo
	{
		public EnumMemberInfo()
		{
			Enabled = true;
			DefaultEnableState = true;
		}

		public bool Enabled { get; set; }
		public bool DefaultEnableState { get; set; }
		public string DisabledErrorMessage { get; set; }
	}

	public class AmplitudeUnitParameter : EnumParameter<AntennaAmplitudeUnit>, IAmplitudeUnitParameter
	{
		private readonly Dictionary<AntennaAmplitudeUnit, EnumMemberInfo> m_members = new Dictionary<AntennaAmplitudeUnit, EnumMemberInfo>();

		public AmplitudeUnitParameter(IDataDictionary owner) : base(true, owner) { }

		public EnumMemberInfo GetEnumMemberInfo(AntennaAmplitudeUnit unit)
		{
			EnumMemberInfo info;
			if (!m_members.TryGetValue(unit, out info))
			{
				info = new EnumMemberInfo();
				m_members[unit] = info;
			}
			return info;
		}

		protected override void Validate(AntennaAmplitudeUnit value)
		{
			base.Validate(value);
			EnumMemberInfo info = GetEnumMemberInfo(value);
			if (!info.Enabled)
			{
				throw new InvalidOperationException(info.DisabledErrorMessage);
			}
		}
	}

	public class BooleanParameter : Parameter<bool>, IBooleanParameter { }

	public class OnOffParameter : BooleanParameter, IOnOffParameter { }

	public class FrequencyParameter : Parameter<double>, IFrequencyParameter
	{
		public string DisplayName { get; set; }
		public string FormatString { get; set; }
		public string FormattedValue { get; set; }
		public double MaxValue { get; set; }
		public double MinValue { get; set; }
	}

	public class RelativeAmplitudeParameter : Parameter<double>, IRelativeAmplitudeParameter { }

	public class ImpedanceParameter : Parameter<double>, IImpedanceParameter { }

	public class AmplitudeParameter : Parameter<double>, IAmplitudeParameter
	{
		public string FormatString { get; set; }
		public new ParameterDataType SaveRecallType { get; set; }
		public Accuracy Accuracy { get; set; }
		public IAmplitudeUnitParameter AmplitudeUnit { get; set; }
		public IImpedanceParameter Impedance { get; set; }
	}

	/// <summary>How many digits a value keeps.</summary>
	public class Accuracy
	{
		public Accuracy(int digits)
		{
			Digits = digits;
		}

		public int Digits { get; private set; }
	}

	public static class AccuracyFactory
	{
		public static Accuracy Fixed(int digits)
		{
			return new Accuracy(digits);
		}
	}

	public interface IDataDictionary
	{
		object this[string key] { get; set; }
		T SafeGet<T>(string key) where T : class;
		T SafeGetIfExists<T>(string key) where T : class;
		event EventHandler Presetted;
	}

	/// <summary>
	/// Named entries: parameters, nested dictionaries and platform objects.
	/// </summary>
	public class DataDictionary : IDataDictionary
	{
		private readonly Dictionary<string, object> m_entries = new Dictionary<string, object>();

		public event EventHandler Presetted;

		public object this[string key]
		{
			get
			{
				object entry;
				m_entries.TryGetValue(key, out entry);
				return entry;
			}
			set { m_entries[key] = value; }
		}

		public T SafeGet<T>(string key) where T : class
		{
			return this[key] as T;
		}

		public T SafeGetIfExists<T>(string key) where T : class
		{
			return SafeGet<T>(key);
		}

		/// <summary>Presets every parameter, nested dictionaries too, then raises Presetted.</summary>
		public void Preset()
		{
			foreach (object entry in new List<object>(m_entries.Values))
			{
				IParameter parameter = entry as IParameter;
				if (parameter != null)
				{
					parameter.Preset();
				}
				DataDictionary nested = entry as DataDictionary;
				if (nested != null)
				{
					nested.Preset();
				}
			}
			if (Presetted != null)
			{
				Presetted(this, EventArgs.Empty);
			}
		}
	}
}
