/*
 * Keeps the Y-axis amplitude unit parameter in step with the antenna-factor correction state, with
 * the antenna unit and preset dependency types passed to the base class as suppliers. When a
 * factor is active, Adjust forces the unit to the factor's matching unit and disables every other
 * unit. When no factor is active, it restores the unit from a saved log or linear unit and
 * disables the five antenna-only units. FirstChange saves a user-chosen unit into that log or
 * linear store so Adjust can restore it later. Both paths first call GetCurrMeasScaleType, which
 * reloads the shared dictionary and scale fields from the current measurement.
 */
using Agilent.SA.Application;
using Agilent.SA.Common.DR;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SHAZAMAppTypes;
using Agilent.SA.Types;
using Keysight.SA.Data;
using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;
using System;

namespace Agilent.SA.GPSA.Deps
{
    public class YAxisUnitAntennaDepInfo : Common.DR.DataObjDepInfo
    {
        private IAmplitudeUnitParameter m_yaxisUnit;
        private IEnumParameter m_antennaFactorState;
        private IEnumParameter m_scaleType;
        /// <summary>
        /// Read once from the constructor dictionary, unlike m_scaleType and m_linUnit, which are
        /// re-read on each GetCurrMeasScaleType call and may end up null.
        /// </summary>
        private IAmplitudeUnitParameter m_logUnit;
        private IAmplitudeUnitParameter m_linUnit;
        private ApplicationBase m_app;
        /// <summary>
        /// Starts as the constructor's dictionary, but GetCurrMeasScaleType overwrites it with the
        /// current measurement's dictionary, so after the first call it no longer refers to the
        /// constructor's dictionary.
        /// </summary>
        private IDataDictionary m_state;
        /// <summary>
        /// Supplier dependency types handed to the base constructor with the "Y Axis Unit"
        /// parameter.
        /// </summary>
        private static Type[] m_sups = new Type[] { typeof(AntennaUnitDepInfo), typeof(PresetEventDepInfo) };

        public YAxisUnitAntennaDepInfo(IApplication parent, IDataDictionary info)
            : base((IParameter)info["Y Axis Unit"], info, m_sups)
        {
            m_app = (ApplicationBase)parent;
            m_state = info;
            // The base class keeps the "Y Axis Unit" parameter as its external object; it is cast
            // back here to the amplitude unit type.
            m_yaxisUnit = (IAmplitudeUnitParameter)_externalObj;
            m_antennaFactorState = info["AmpcorAntennaFactorState"] as IEnumParameter;
            m_logUnit = (IAmplitudeUnitParameter)info["LogYAxisUnits"];
        }

        /// <summary>
        /// Uses the dictionary named after the current measurement, or the "GPSA" dictionary when
        /// the measurement's SCPI name is "SANalyzer", then re-reads scale type and linear unit
        /// from it. It must run before m_scaleType or m_linUnit are checked, or they would still
        /// reflect an earlier measurement.
        /// </summary>
        private void GetCurrMeasScaleType()
        {
            if (m_app.CurrentMeasurement.ScpiName != "SANalyzer")
            {
                m_state = m_app.DataDictionary[m_app.CurrentMeasurement.Name] as IDataDictionary;
            }
            else
            {
                m_state = m_app.DataDictionary["GPSA"] as IDataDictionary;
            }

            m_scaleType = m_state.SafeGetIfExists<IEnumParameter>("Y Scale Type");
            m_linUnit = m_state.SafeGetIfExists<IAmplitudeUnitParameter>("LinYAxisUnits");
        }

        /// <summary>
        /// Only user-driven changes are saved: nothing happens during state recall or when the
        /// resolver reports no instigator. With no antenna factor, the new unit goes to the linear
        /// store when both scale parameters exist and the scale is not LOG, otherwise to the log
        /// store; e.g. a non-LOG scale with unit V sets LinYAxisUnits to V.
        /// </summary>
        public override void FirstChange()
        {
            if (!(m_app.IsStateRecalling) && (_dependencyResolver.Instigator != null))
            {
                GetCurrMeasScaleType();

                if ((AntennaUnit)m_antennaFactorState.Value == AntennaUnit.ANTENNA_NA)
                {
                    if (m_scaleType == null || m_linUnit == null || (ScaleType)m_scaleType.Value == ScaleType.LOG)
                    {
                        m_logUnit.Value = m_yaxisUnit.Value;
                    }
                    else
                    {
                        m_linUnit.Value = m_yaxisUnit.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Sets ten non-antenna units to the same enabled state, then passes the five antenna units
        /// to AntennaUnitsEnableToggle. The message is applied only to those five.
        /// </summary>
        public void UnitEnumEnableToggle(bool value, string message)
        {
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBUVM).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBMINUSDBUV).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.NA).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBMV).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBUV).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBMVM).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBM).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBMV_1K).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBMV_10K).Enabled = value;
            m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBMHZ).Enabled = value;

            AntennaUnitsEnableToggle(value, message);
        }

        /// <summary>
        /// Enabling applies to all five units; disabling skips whichever of them is the current
        /// DefaultValue, so the unit Adjust has just made the default stays selectable. For
        /// example, with DefaultValue V and value false, DB, DBUA, A and W are disabled while V
        /// stays enabled.
        /// </summary>
        private void AntennaUnitsEnableToggle(bool value, string message)
        {
            if ((!value && m_yaxisUnit.DefaultValue != AntennaAmplitudeUnit.DB) || value)
            {
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DB).Enabled = value;
            }

            if ((!value && m_yaxisUnit.DefaultValue != AntennaAmplitudeUnit.V) || value)
            {
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.V).Enabled = value;
            }

            if ((!value && m_yaxisUnit.DefaultValue != AntennaAmplitudeUnit.DBUA) || value)
            {
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBUA).Enabled = value;
            }
            
            if ((!value && m_yaxisUnit.DefaultValue != AntennaAmplitudeUnit.A) || value)
            {
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.A).Enabled = value;
            }

            if ((!value && m_yaxisUnit.DefaultValue != AntennaAmplitudeUnit.W) || value)
            {
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.W).Enabled = value;
            }

            // When disabling, every one of the five gets the message, including the spared
            // default.
            if (!value)
            {
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DB).DisabledErrorMessage = message;
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.V).DisabledErrorMessage = message;
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBUA).DisabledErrorMessage = message;
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.A).DisabledErrorMessage = message;
                m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.W).DisabledErrorMessage = message;
            }
        }

        /// <summary>
        /// base.Adjust runs first; the antenna factor state then decides between forcing an antenna
        /// unit and restoring a saved unit.
        /// </summary>
        public override void Adjust()
        {
            base.Adjust();
            
            //other case is ANTENNA_NA, in this case enable all other Antenna Units
            if ((AntennaUnit)m_antennaFactorState.Value != AntennaUnit.ANTENNA_NA)
            {
                var errorMessage = ApplicationResourceHelper.GetMessage(ResourceCatalog.files.Common.CommonResources.AntennaFactorEnabledWarningMsg);
      
                // Each case enables the matching unit before making it both default and value;
                // ANTENNA_DBM maps to DB. A state not listed here leaves the unit and its default
                // unchanged.
                switch ((AntennaUnit)m_antennaFactorState.Value)
                {
                    case AntennaUnit.ANTENNA_W:
                        m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.W).Enabled = true;
                        m_yaxisUnit.DefaultValue = AntennaAmplitudeUnit.W;
                        m_yaxisUnit.Value = AntennaAmplitudeUnit.W;
                        break;
                    case AntennaUnit.ANTENNA_V:
                        m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.V).Enabled = true;
                        m_yaxisUnit.DefaultValue = AntennaAmplitudeUnit.V;
                        m_yaxisUnit.Value = AntennaAmplitudeUnit.V;
                        break;
                    case AntennaUnit.ANTENNA_DBM:
                        m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DB).Enabled = true;
                        m_yaxisUnit.DefaultValue = AntennaAmplitudeUnit.DB;
                        m_yaxisUnit.Value = AntennaAmplitudeUnit.DB;
                        break;
                    case AntennaUnit.ANTENNA_DBUA:
                        m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBUA).Enabled = true;
                        m_yaxisUnit.DefaultValue = AntennaAmplitudeUnit.DBUA;
                        m_yaxisUnit.Value = AntennaAmplitudeUnit.DBUA;
                        break;
                    case AntennaUnit.ANTENNA_A:
                        m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.A).Enabled = true;
                        m_yaxisUnit.DefaultValue = AntennaAmplitudeUnit.A;
                        m_yaxisUnit.Value = AntennaAmplitudeUnit.A;
                        break;
                }
                
                // This runs after the new default is set, so AntennaUnitsEnableToggle spares that
                // unit; e.g. ANTENNA_A leaves only A enabled among the fifteen toggled units.
                UnitEnumEnableToggle(false, errorMessage);
            }
            else
            {
                var errorMessage = ApplicationResourceHelper.GetMessage(ResourceCatalog.files.Common.CommonResources.AntennaFactorDisabledWarningMsg);

                // DBM's enabled flag is used as the sign that the group was disabled. Re-enabling
                // also enables the five antenna units, which the final call disables again.
                if (!m_yaxisUnit.GetEnumMemberInfo(AntennaAmplitudeUnit.DBM).Enabled)
                {
                    UnitEnumEnableToggle(true, errorMessage);
                }

                if (m_yaxisUnit.DefaultValue != AntennaAmplitudeUnit.DBM)
                {
                    m_yaxisUnit.DefaultValue = AntennaAmplitudeUnit.DBM;
                }

                // The unit is restored from the log store when the scale type or linear store is
                // missing or the scale is LOG, otherwise from the linear store. This happens
                // before the antenna units are disabled.
                GetCurrMeasScaleType();
                if (m_scaleType == null || m_linUnit == null || (ScaleType)m_scaleType.Value == ScaleType.LOG)
                {
                    m_yaxisUnit.Value = m_logUnit.Value;
                }
                else
                {
                    m_yaxisUnit.Value = m_linUnit.Value;
                }

                // With DefaultValue now DBM, none of the five antenna units is spared, so all five
                // end disabled with the disabled-factor message.
                AntennaUnitsEnableToggle(false, errorMessage);
            }
        }
    }
}
