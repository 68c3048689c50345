/*
 * Connects the Y-axis unit to SCPI and to a source amplitude unit. The constructor subscribes to
 * changes of "Y Axis Unit", and each change is copied into "SourceAmplitudeUnit". AddSCPI
 * registers a POWer set command and query under the UNIT node, routed through the delegates to
 * SetUnitPower and GetUnitPower. Both of these read the antenna factor state before writing or
 * reporting the unit.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.Ccl.Api.UI.Scpi;
using Keysight.Ccl.Api.UI.UIAdapters;
using Keysight.SA.Data;
using System;

namespace Agilent.SA.GPSA {
    public class YAxisUnitsFunctionality {
        private IAmplitudeUnitParameter m_units;
        private IAmplitudeUnitParameter m_logYAxisUnit;
        private IDataDictionary m_state;
        private IAmplitudeParameter parameterForUnitConversion;

        public YAxisUnitsFunctionality(IDataDictionary state, Agilent.SA.Application.EventConnectionManager mgr) {
            m_state = state;
            m_units = state.SafeGet<IAmplitudeUnitParameter>("Y Axis Unit");
                // Through the connection manager, YUnit_ValueChanged runs on each value change of
                // the Y axis unit.
                mgr.Add(m_units, YUnit_ValueChanged);
            m_logYAxisUnit = state.SafeGet<IAmplitudeUnitParameter>("LogYAxisUnits");
            parameterForUnitConversion = state.SafeGet<IAmplitudeParameter>("UnitConversionForYAxisUnit");
        }

        /// <summary>
        /// Looks up "SourceAmplitudeUnit" on every change instead of caching it, then copies the
        /// new unit into it.
        /// </summary>
        private void YUnit_ValueChanged(object sender, EventArgs e) {
            var sourceAmplitudeUnit = m_state.SafeGet<IAmplitudeUnitParameter>("SourceAmplitudeUnit");
            sourceAmplitudeUnit.Value = m_units.Value;
         
        }

        public void AddSCPI(ScpiTree theTree) {
            // The set argument is described by an element built from the AmplitudeUnitPower member
            // ALL.
            EnumDataElement allAmplitudeUnit = new EnumDataElement(YAxisUnitsStateFactory.AmplitudeUnitPower.ALL);
            EnumParameter allAmplitudeUnitParameter = new EnumParameter(allAmplitudeUnit);

            CommandUIAction setAction = new CommandUIAction(new YAxisUnitsFunctionality.SetUnitPowerDelegate(this.SetUnitPower), null, new IScpiSetting[1] {
                allAmplitudeUnit
            });
            ScpiCommand setCommand = new ScpiCommand(new ScpiParameter[1] {
                    allAmplitudeUnitParameter }, setAction);

            // The query result is described by an element built from AntennaAmplitudeUnit.DBM.
            EnumDataElement enumDataElement = new EnumDataElement(AntennaAmplitudeUnit.DBM);
            EnumParameter returntype = new EnumParameter(enumDataElement);

            QueryUIAction getAction = new QueryUIAction(new YAxisUnitsFunctionality.GetUnitPowerDelegate(this.GetUnitPower), enumDataElement, new IScpiSetting[0]);
            ScpiQuery getQuery = new ScpiQuery(null, getAction, new ScpiParameter[1] {
                returntype
            });
            // Reuses an existing UNIT node so other children registered under it are kept, and
            // creates it at the root only when absent.
            ScpiNode unitNode = theTree.FindNode("UNIT");
            if (unitNode == null) {
                unitNode = theTree.AddNodeToRoot("UNIT");
            }
            unitNode.AddChild("POWer", setCommand, getQuery);
        }

        /// <summary>
        /// With no antenna factor, a request for NA is ignored and the unit stays as it was. Any
        /// other value is cast by numeric value to AntennaAmplitudeUnit, so members of the two
        /// enums must line up.
        /// </summary>
        private void SetUnitPower(YAxisUnitsStateFactory.AmplitudeUnitPower unit) {
            var ampcorAntennaFactorState = m_state.SafeGet<IEnumParameter>("AmpcorAntennaFactorState");
            if ((AntennaUnit)ampcorAntennaFactorState.Value == AntennaUnit.ANTENNA_NA
                && unit == YAxisUnitsStateFactory.AmplitudeUnitPower.NA)
            {
                return;
            }

            m_units.Value = (AntennaAmplitudeUnit)unit;
         }

        /// <summary>
        /// Reports NA while the antenna factor state is ANTENNA_DBUA; otherwise returns the current
        /// Y axis unit.
        /// </summary>
        private AntennaAmplitudeUnit GetUnitPower() {
            var ampcorAntennaFactorState = m_state.SafeGet<IEnumParameter>("AmpcorAntennaFactorState");
            if ((AntennaUnit)ampcorAntennaFactorState.Value == AntennaUnit.ANTENNA_DBUA) {
                return AntennaAmplitudeUnit.NA;
            }
            else {
                return m_units.Value;
            }
         }

        /// <summary>
        /// Signatures that the SCPI set and query actions wrap.
        /// </summary>
        public delegate void SetUnitPowerDelegate(YAxisUnitsStateFactory.AmplitudeUnitPower unit);
        public delegate AntennaAmplitudeUnit GetUnitPowerDelegate();
    }
}
