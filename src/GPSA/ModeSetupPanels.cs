using System;
using Agilent.SA.Application;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace Agilent.SA.GPSA
{
	#region SAModeSetupPanelInfo
	/// <summary>
	/// The SA Mode Setup menu: activating it starts a ModeSetupPanelContainer on the
	/// application's data and softkey panel container.
	/// </summary>
	public class SAModeSetupPanelInfo : ModeSetupPanelBaseInfo
	{
		/// <summary>
		/// Each activation builds a new ModeSetupPanelContainer on the same data dictionary and
		/// container, and runs Initialize before ProcessModeSetupKey.
		/// </summary>
		public override void Activate(SoftPanelContainer container)
		{
			ModeSetupPanelContainer modeSetup = new ModeSetupPanelContainer(container.DataDictionary, container);
			modeSetup.Initialize();
			modeSetup.ProcessModeSetupKey();
		}
	}
	#endregion

	#region RadioStandardPanelInfo
	/// <summary>
	/// The radio standard choices; choosing one goes back to the previous menu.
	/// </summary>
	public class RadioStandardPanelInfo : SoftPanelInfo
	{
		public override void Activate(SoftPanelContainer container)
		{
			IEnumParameter radioStd = container.DataDictionary.SafeGet<IEnumParameter>(Names.RadioStandard);
			// ReturnToPrevious is passed as afterChoice, so every radio standard key branches back
			// once its value is set.
			container.SetContext(new EnumChoicePanel("Radio Std", radioStd, typeof(RadioStandard), ReturnToPrevious));
		}
	}
	#endregion

	#region SAModeSetupPanel
	/// <summary>
	/// The softkeys of the SA Mode Setup menu.
	/// </summary>
	public class SAModeSetupPanel : SoftPanel
	{
		private SoftKey m_radioStdButton;
		private SoftKey m_emcStandardButton;
		private SoftKey m_cisprPresetButton;

		public SAModeSetupPanel(IDataDictionary data)
			: base("Mode Setup")
		{
			m_radioStdButton = AddKey("Radio Std");
			m_emcStandardButton = AddKey("EMC Std");
			m_cisprPresetButton = AddKey("CISPR Presets");
		}

		public SoftKey RadioStdButton
		{
			get { return m_radioStdButton; }
		}

		public SoftKey EmcStandardButton
		{
			get { return m_emcStandardButton; }
		}

		public SoftKey CisprPresetButton
		{
			get { return m_cisprPresetButton; }
		}
	}
	#endregion

	#region EmcStandardPanel
	/// <summary>
	/// The EMC standard choices: None, CISPR and MIL.
	/// </summary>
	public class EmcStandardPanel : SoftPanel
	{
		private SoftKey m_none;
		private SoftKey m_cispr;
		private SoftKey m_mil;

		public EmcStandardPanel(IDataDictionary data)
			: base("EMC Std")
		{
			// These three keys carry their own labels and values, and AddChoice leaves their
			// BranchContextInfo unset.
			IEnumParameter emcStandard = data.SafeGet<IEnumParameter>(Names.EmcStandard);
			m_none = EnumChoicePanel.AddChoice(this, "None", emcStandard, EmcStandard.Off);
			m_cispr = EnumChoicePanel.AddChoice(this, "CISPR", emcStandard, EmcStandard.Cispr);
			m_mil = EnumChoicePanel.AddChoice(this, "MIL", emcStandard, EmcStandard.Mil);
		}

		public SoftKey None
		{
			get { return m_none; }
		}

		public SoftKey Cispr
		{
			get { return m_cispr; }
		}

		public SoftKey Mil
		{
			get { return m_mil; }
		}
	}
	#endregion

	#region CisprPresetPanel
	/// <summary>
	/// The CISPR preset choices.
	/// </summary>
	public class CisprPresetPanel : EnumChoicePanel
	{
		/// <summary>
		/// With a null afterChoice, every preset key gets a null BranchContextInfo.
		/// </summary>
		public CisprPresetPanel(IDataDictionary data)
			: base("CISPR Presets", data.SafeGet<IEnumParameter>(Names.CisprPreset), typeof(CisprPresets), null)
		{
		}
	}
	#endregion

	#region EnumChoicePanel
	/// <summary>
	/// A softkey per value of an enum, each selecting its value in a parameter.
	/// </summary>
	public class EnumChoicePanel : SoftPanel
	{
		/// <summary>
		/// enumType must be an enum type, or Enum.GetValues throws. Keys follow the order of the
		/// underlying values and show the member names, so renaming a member changes the softkey
		/// text.
		/// </summary>
		public EnumChoicePanel(string title, IEnumParameter parameter, Type enumType, SoftPanelActivationInfo afterChoice)
			: base(title)
		{
			foreach (object value in Enum.GetValues(enumType))
			{
				AddChoice(this, value.ToString(), parameter, value).BranchContextInfo = afterChoice;
			}
		}

		/// <summary>
		/// Adds a softkey that selects the value in the parameter; it is disabled while the parameter is.
		/// </summary>
		internal static SoftKey AddChoice(SoftPanel panel, string text, IEnumParameter parameter, object value)
		{
			SoftKey key = panel.AddKey(text);
			// Enabled is copied once, when the key is made. A later change to parameter.Enabled
			// does not reach this key.
			key.Enabled = parameter.Enabled;
			// The boxed value is captured per key. Each click sets it again, even when it is
			// already selected.
			key.Click += delegate { parameter.Value = value; };
			return key;
		}
	}
	#endregion
}
