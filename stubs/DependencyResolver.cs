// Stand-in for the platform's dependency resolver (Agilent.SA.Common.DR): dep infos on
// parameters, and the resolver that runs FirstChange and Adjust when one of them changes.
using System;
using System.Collections.Generic;
using Keysight.SA.Data;

namespace Agilent.SA.Common.DR
{
	public class DataObjDepInfo
	{
		protected object _externalObj;
		protected internal DependencyResolver _dependencyResolver;
		private readonly Type[] m_supports;

		public DataObjDepInfo(IParameter parameter, IDataDictionary data, Type[] supports)
		{
			_externalObj = parameter;
			m_supports = supports;
		}

		internal IParameter Parameter
		{
			get { return (IParameter)_externalObj; }
		}

		internal bool Supports(Type depInfoType)
		{
			return Array.IndexOf(m_supports, depInfoType) >= 0;
		}

		public virtual void FirstChange() { }

		public virtual void Adjust() { }
	}

	/// <summary>The platform's dep info on the antenna factor state.</summary>
	public class AntennaUnitDepInfo : DataObjDepInfo
	{
		public AntennaUnitDepInfo(IDataDictionary data)
			: base((IParameter)data["AmpcorAntennaFactorState"], data, new Type[0]) { }
	}

	/// <summary>Stands for a preset in the supports of a dep info.</summary>
	public class PresetEventDepInfo { }

	public class DependencyResolver
	{
		private readonly List<DataObjDepInfo> m_depInfos = new List<DataObjDepInfo>();
		private bool m_busy;

		/// <summary>The parameter whose change is being resolved, else null.</summary>
		public IParameter Instigator { get; private set; }

		public void Register(DataObjDepInfo depInfo)
		{
			m_depInfos.Add(depInfo);
			depInfo._dependencyResolver = this;
			depInfo.Parameter.ValueChanged += delegate { Resolve(depInfo); };
		}

		/// <summary>Presets the dictionary, then adjusts every dep info that supports a preset.</summary>
		public void Preset(DataDictionary data)
		{
			m_busy = true;
			try
			{
				data.Preset();
				AdjustSupporters(typeof(PresetEventDepInfo));
			}
			finally
			{
				m_busy = false;
			}
		}

		private void Resolve(DataObjDepInfo depInfo)
		{
			if (m_busy)
			{
				return;
			}
			m_busy = true;
			Instigator = depInfo.Parameter;
			try
			{
				depInfo.FirstChange();
				AdjustSupporters(depInfo.GetType());
			}
			finally
			{
				Instigator = null;
				m_busy = false;
			}
		}

		private void AdjustSupporters(Type depInfoType)
		{
			foreach (DataObjDepInfo depInfo in m_depInfos)
			{
				if (depInfo.Supports(depInfoType))
				{
					depInfo.Adjust();
				}
			}
		}
	}
}
