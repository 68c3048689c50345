using System.Collections;
using Agilent.SA.Application;
using Agilent.SA.GPSA.Deps;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Measurements.ChannelPower;
using Agilent.SA.Measurements.Harmonics;
using Agilent.SA.Measurements.OccupiedBW;
using Agilent.SA.Measurements.Sem;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Measurements.Toi;
using Agilent.SA.Measurements.TxPower;

namespace Agilent.SA.GPSA
{
	/// <summary>
	/// The swept SA application (SAMS): creates its state, measurements and the parts that join them.
	/// </summary>
	public class GPSAApplication : ApplicationBase
	{
		#region Members
		private MeasRadioStd m_measRadioStd;
		#endregion

		#region Properties
		/// <summary>
		/// Relates the selected radio standard to the measurements valid for it.
		/// </summary>
		public MeasRadioStd MeasRadioStd
		{
			get { return m_measRadioStd; }
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Called by the host once Name is set.
		/// </summary>
		public override void Initialize()
		{
			// noise floor extension is a licensed option; this instrument holds no licence for it
			AddStateFactory(new ModeSetupParamFactory(DataDictionary, false));
			AddStateFactory(new MeasGlobalStateFactory(DataDictionary));
			AddStateFactory(new YAxisUnitsStateFactory(DataDictionary));

			GPSAMeasurement gpsa = new GPSAMeasurement();
			AcprMeasurement acp = new AcprMeasurement();
			CcdfMeasurement ccdf = new CcdfMeasurement();
			SemMeasurement sem = new SemMeasurement();
			ChpMeasurement chp = new ChpMeasurement();
			ObwMeasurement obw = new ObwMeasurement();
			TxPowerMeas txp = new TxPowerMeas();
			SpuriousEmissionMeasurement spur = new SpuriousEmissionMeasurement();
			foreach (IMeasurement measurement in new IMeasurement[] { gpsa, acp, ccdf, sem, chp, obw, txp, spur,
				new ToiMeasurement(), new HarmonicsMeasurement(), new ListSweepMeasurement() })
			{
				AddMeasurement(measurement);
			}
			CurrentMeasurement = gpsa;

			new ParameterSharing(this, new Hashtable()).AddCommonParams();

			m_measRadioStd = new MeasRadioStd(DataDictionary);
			m_measRadioStd.AcprMeasurement = acp;
			m_measRadioStd.ChpMeasurement = chp;
			m_measRadioStd.ObwMeasurement = obw;
			m_measRadioStd.CcdfMeasurement = ccdf;
			m_measRadioStd.TxPowerMeas = txp;
			m_measRadioStd.SpuriousEmissionMeas = spur;
			m_measRadioStd.SemMeasurement = sem;
			m_measRadioStd.Initialize();

			new ModeSetupParamEvents(DataDictionary, EventConnectionManager);
			new YAxisUnitsFunctionality(DataDictionary, EventConnectionManager).AddSCPI(ScpiTree);
			DependencyResolver.Register(new YAxisUnitAntennaDepInfo(this, DataDictionary));
		}
		#endregion
	}
}
