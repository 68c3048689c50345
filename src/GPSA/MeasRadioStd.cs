/*
 * Builds a two-way lookup between radio standards and the measurement objects allowed for them,
 * and answers which measurements fit the currently selected standard. The constructor captures the
 * radio-standard parameter from the data dictionary, the write-only properties hand in the
 * measurement instances, and Initialize then fills per-measurement lists of standards,
 * per-standard lists of measurements, and two hashtables keyed by measurement type name and by
 * standard. GetValidMeas reads the parameter's value at call time and returns the matching list,
 * so the selected standard can change after setup without rebuilding anything. The properties must
 * be set before Initialize, because it copies their references into the lists once.
 */
using System.Collections;

namespace Agilent.SA.GPSA
{
	using Agilent.SA.Measurements.Acpr;
	using Agilent.SA.Measurements.ChannelPower;
	using Agilent.SA.Measurements.OccupiedBW;
	using Agilent.SA.Measurements.Ccdf;
	using Agilent.SA.Measurements.TxPower;
	using Agilent.SA.Measurements.SpuriousEmission;
	using Agilent.SA.Measurements.Sem;
	using Agilent.SA.Types;
	using Agilent.SA.InstInterfaces;
	using Keysight.SA.Data;

	/// <summary>
	/// Relates radio standards to the measurements that are valid for them.
	/// </summary>
	public class MeasRadioStd
	{
		/// <summary>
		/// Only captures the radio-standard parameter; no tables exist until Initialize runs, so
		/// calling GetValidMeas before then dereferences a null hashtable and throws a
		/// NullReferenceException.
		/// </summary>
		public MeasRadioStd(IDataDictionary data)
		{
			// get references to the data
            m_RadioStd      = data.SafeGet<IEnumParameter>(Names.RadioStandard);

    	}
		
		/// <summary>
		/// Write-only: the stored reference is read only by InitializeRadioStdList, which adds it
		/// to every per-standard list that allows this measurement; setting it after Initialize
		/// leaves those lists holding whatever reference was there before.
		/// </summary>
		public AcprMeasurement AcprMeasurement
		{
		 	set {m_AcprMeasurement = value;}
		}	

		/// <summary>
		/// Like the other setters, it takes effect only through the next Initialize call.
		/// </summary>
		public ChpMeasurement ChpMeasurement
		{
			set {m_ChpMeasurement = value;}
		}	

		public ObwMeasurement ObwMeasurement
		{ 
			set {m_ObwMeasurement = value;}
		}	

		public CcdfMeasurement CcdfMeasurement
		{
			set {m_CcdfMeasurement = value;}
		}	

		/// <summary>
		/// Goes into the lists of the standards held in m_Bpow_RadioStd, which InitializeTables
		/// files under the key "TxPowerMeas".
		/// </summary>
		public TxPowerMeas TxPowerMeas
		{
			set {m_TxPowerMeas = value;}
		}	

		/// <summary>
		/// Ends up only in the UWB_Indoor and FCC_Note15F lists, so it is the single measurement
		/// GetValidMeas returns for those two standards.
		/// </summary>
		public SpuriousEmissionMeasurement SpuriousEmissionMeas
		{
			set {m_SpuriousEmissionMeas = value;}
		}	

		/// <summary>
		/// Appended last in every list it joins, because the Sem block runs last in
		/// InitializeRadioStdList.
		/// </summary>
		public SemMeasurement SemMeasurement
		{
			set {m_SemMeasurement = value;}
		}	

		/// <summary>
		/// Allocates fresh lists and tables on each call, so a repeated call replaces everything;
		/// lists handed out earlier by GetValidMeas keep their old contents and are no longer in
		/// the tables.
		/// </summary>
		public void Initialize()
		{
			m_MeasKeyTable = new Hashtable();
			m_RadioStdKeyTable = new Hashtable();

			m_Acp_RadioStd = new ArrayList();
			m_Chp_RadioStd = new ArrayList();
			m_Obw_RadioStd = new ArrayList();
			m_Ccdf_RadioStd = new ArrayList();
			m_Bpow_RadioStd = new ArrayList();
			m_Spur_RadioStd = new ArrayList();
			m_Sem_RadioStd = new ArrayList();

			m_IS95A_Meas        = new ArrayList();
			m_IS97D98D_Meas     = new ArrayList();
			m_JSTD008_Meas      = new ArrayList();
			m_NADC_Meas         = new ArrayList();
			m_GsmEdge_Meas      = new ArrayList();
			m_WCDMA_Meas        = new ArrayList();
			m_Cdma2000_Meas		= new ArrayList();
			m_DvbTGPN_Meas		= new ArrayList();
			m_DvbTIPN_Meas		= new ArrayList();
			m_DvbTLSN_Meas		= new ArrayList();
			m_S_DMB_E_Meas      = new ArrayList();
			m_PDC_Meas          = new ArrayList();
			m_TETRA_Meas        = new ArrayList();
			m_Bluetooth_Meas    = new ArrayList();
			m_UWB_Indoor_Meas   = new ArrayList();
			m_FCC15_F_Meas      = new ArrayList();
			m_WL802_11a_Meas    = new ArrayList();
			m_WL802_11b_Meas    = new ArrayList();
			m_WL802_11g_Meas    = new ArrayList();
			m_HiperLAN2_Meas	= new ArrayList();
            _wl802_11ac_Meas    = new ArrayList();
            _wl802_11n_Meas     = new ArrayList();
            _wl802_11ad_Meas    = new ArrayList();
            _lte_Meas         = new ArrayList(); 

			// set lists of measurements that are valid for the various radio standard
			InitializeMeasList();
			// The measurement fields must already be set here, since InitializeRadioStdList copies
			// whatever references they hold at this moment, null included, and ArrayList accepts
			// null.
			InitializeRadioStdList();

			// set up tables
			InitializeTables();
		}

		/// <summary>
		/// Fills, for each measurement, the list of radio standards it supports. RadioStandard.None
		/// is added to every one of these lists even though m_RadioStdKeyTable has no key for it,
		/// so the two directions differ for None; when adding a standard or measurement, edit this
		/// method, InitializeRadioStdList and InitializeTables together so the two directions
		/// agree.
		/// </summary>
		private void InitializeMeasList()
		{
			m_Acp_RadioStd.Add(RadioStandard.None);
			m_Acp_RadioStd.Add(RadioStandard.IS95A);
			m_Acp_RadioStd.Add(RadioStandard.IS97D98D);
			m_Acp_RadioStd.Add(RadioStandard.JSTD008);
			m_Acp_RadioStd.Add(RadioStandard.NADC);
			m_Acp_RadioStd.Add(RadioStandard.WCDMA);
			m_Acp_RadioStd.Add(RadioStandard.CDMA2000);
			m_Acp_RadioStd.Add(RadioStandard.S_DMB_E);
			m_Acp_RadioStd.Add(RadioStandard.PDC);
			m_Acp_RadioStd.Add(RadioStandard.TETRA);
            m_Acp_RadioStd.Add(RadioStandard.LTE_FD_3GPP_DL);
            m_Acp_RadioStd.Add(RadioStandard.LTE_FD_3GPP_UL);
            m_Acp_RadioStd.Add(RadioStandard.LTE_TD_3GPP_DL);
            m_Acp_RadioStd.Add(RadioStandard.LTE_TD_3GPP_UL);
			m_Acp_RadioStd.Add(RadioStandard.LTE_User_Defined);
            m_Acp_RadioStd.Add(RadioStandard.User_Defined);

			m_Chp_RadioStd.Add(RadioStandard.None);
			m_Chp_RadioStd.Add(RadioStandard.IS95A);
			m_Chp_RadioStd.Add(RadioStandard.IS97D98D);
			m_Chp_RadioStd.Add(RadioStandard.JSTD008);
			m_Chp_RadioStd.Add(RadioStandard.NADC);
			m_Chp_RadioStd.Add(RadioStandard.WCDMA);
			m_Chp_RadioStd.Add(RadioStandard.CDMA2000);
			m_Chp_RadioStd.Add(RadioStandard.DvbTGPN);
			m_Chp_RadioStd.Add(RadioStandard.DvbTIPN);
			m_Chp_RadioStd.Add(RadioStandard.DvbTLSN);
			m_Chp_RadioStd.Add(RadioStandard.S_DMB_E);
			m_Chp_RadioStd.Add(RadioStandard.PDC);
			m_Chp_RadioStd.Add(RadioStandard.TETRA);
			m_Chp_RadioStd.Add(RadioStandard.WL802_11ac_80_2SS);
			m_Chp_RadioStd.Add(RadioStandard.WL802_11ac_80_3SS);
			m_Chp_RadioStd.Add(RadioStandard.WL802_11ac_80_4SS);
			m_Chp_RadioStd.Add(RadioStandard.WL802_11ac_80_8SS);
			m_Chp_RadioStd.Add(RadioStandard.WL802_11n_20);
            m_Chp_RadioStd.Add(RadioStandard.WL802_11n_40);
			m_Chp_RadioStd.Add(RadioStandard.WL802_11ad_60);
			m_Chp_RadioStd.Add(RadioStandard.LTE_FD_3GPP_DL);
			m_Chp_RadioStd.Add(RadioStandard.LTE_FD_3GPP_UL);
			m_Chp_RadioStd.Add(RadioStandard.LTE_TD_3GPP_DL);
            m_Chp_RadioStd.Add(RadioStandard.LTE_TD_3GPP_UL);
			m_Chp_RadioStd.Add(RadioStandard.LTE_User_Defined);
            m_Chp_RadioStd.Add(RadioStandard.User_Defined);

			m_Obw_RadioStd.Add(RadioStandard.None);
			m_Obw_RadioStd.Add(RadioStandard.IS95A);
			m_Obw_RadioStd.Add(RadioStandard.IS97D98D);
			m_Obw_RadioStd.Add(RadioStandard.JSTD008);
			m_Obw_RadioStd.Add(RadioStandard.NADC);
			m_Obw_RadioStd.Add(RadioStandard.WCDMA);
			m_Obw_RadioStd.Add(RadioStandard.CDMA2000);
			m_Obw_RadioStd.Add(RadioStandard.S_DMB_E);
			m_Obw_RadioStd.Add(RadioStandard.PDC);
			m_Obw_RadioStd.Add(RadioStandard.WL802_11ac_80_2SS);
			m_Obw_RadioStd.Add(RadioStandard.WL802_11ac_80_3SS);
			m_Obw_RadioStd.Add(RadioStandard.WL802_11ac_80_4SS);
			m_Obw_RadioStd.Add(RadioStandard.WL802_11ac_80_8SS);
			m_Obw_RadioStd.Add(RadioStandard.WL802_11n_20);
            m_Obw_RadioStd.Add(RadioStandard.WL802_11n_40);
			m_Obw_RadioStd.Add(RadioStandard.WL802_11ad_60);
			m_Obw_RadioStd.Add(RadioStandard.LTE_FD_3GPP_DL);
			m_Obw_RadioStd.Add(RadioStandard.LTE_FD_3GPP_UL);
			m_Obw_RadioStd.Add(RadioStandard.LTE_TD_3GPP_DL);
			m_Obw_RadioStd.Add(RadioStandard.LTE_TD_3GPP_UL);
			m_Obw_RadioStd.Add(RadioStandard.LTE_User_Defined);
            m_Obw_RadioStd.Add(RadioStandard.User_Defined);

			m_Ccdf_RadioStd.Add(RadioStandard.None);
			m_Ccdf_RadioStd.Add(RadioStandard.IS95A);
			m_Ccdf_RadioStd.Add(RadioStandard.IS97D98D);
			m_Ccdf_RadioStd.Add(RadioStandard.JSTD008);
			m_Ccdf_RadioStd.Add(RadioStandard.NADC);
			m_Ccdf_RadioStd.Add(RadioStandard.GsmEdge);
			m_Ccdf_RadioStd.Add(RadioStandard.WCDMA);
			m_Ccdf_RadioStd.Add(RadioStandard.CDMA2000);
			m_Ccdf_RadioStd.Add(RadioStandard.DvbTGPN);
			m_Ccdf_RadioStd.Add(RadioStandard.DvbTIPN);
			m_Ccdf_RadioStd.Add(RadioStandard.DvbTLSN);
			m_Ccdf_RadioStd.Add(RadioStandard.PDC);
			m_Ccdf_RadioStd.Add(RadioStandard.Bluetooth);
			m_Ccdf_RadioStd.Add(RadioStandard.WL802_11ac_80_2SS);
    		m_Ccdf_RadioStd.Add(RadioStandard.WL802_11ac_80_3SS);
			m_Ccdf_RadioStd.Add(RadioStandard.WL802_11ac_80_4SS);
			m_Ccdf_RadioStd.Add(RadioStandard.WL802_11ac_80_8SS);
            m_Ccdf_RadioStd.Add(RadioStandard.WL802_11n_20);
            m_Ccdf_RadioStd.Add(RadioStandard.WL802_11n_40);
            m_Ccdf_RadioStd.Add(RadioStandard.WL802_11ad_60);
			m_Ccdf_RadioStd.Add(RadioStandard.LTE_FD_3GPP_DL);
			m_Ccdf_RadioStd.Add(RadioStandard.LTE_FD_3GPP_UL);
			m_Ccdf_RadioStd.Add(RadioStandard.LTE_TD_3GPP_DL);
			m_Ccdf_RadioStd.Add(RadioStandard.LTE_TD_3GPP_UL);
            m_Ccdf_RadioStd.Add(RadioStandard.LTE_User_Defined);
            m_Ccdf_RadioStd.Add(RadioStandard.User_Defined);

			// The TxPower set leaves out IS97D98D, TETRA, the DVB-T, S_DMB_E, WLAN and LTE
			// standards, matching the TxPower block in InitializeRadioStdList.
			m_Bpow_RadioStd.Add(RadioStandard.None);
			m_Bpow_RadioStd.Add(RadioStandard.IS95A);
			m_Bpow_RadioStd.Add(RadioStandard.JSTD008);
			m_Bpow_RadioStd.Add(RadioStandard.NADC);
			m_Bpow_RadioStd.Add(RadioStandard.GsmEdge);
			m_Bpow_RadioStd.Add(RadioStandard.WCDMA);
			m_Bpow_RadioStd.Add(RadioStandard.CDMA2000);
			m_Bpow_RadioStd.Add(RadioStandard.PDC);
			m_Bpow_RadioStd.Add(RadioStandard.Bluetooth);

			m_Spur_RadioStd.Add(RadioStandard.None);
			m_Spur_RadioStd.Add(RadioStandard.UWB_Indoor);
			m_Spur_RadioStd.Add(RadioStandard.FCC_Note15F);

			m_Sem_RadioStd.Add(RadioStandard.None);
			m_Sem_RadioStd.Add(RadioStandard.WCDMA);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11a);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11b);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11g);
			m_Sem_RadioStd.Add(RadioStandard.HiperLAN2);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11ac_80_2SS);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11ac_80_3SS);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11ac_80_4SS);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11ac_80_8SS);
			m_Sem_RadioStd.Add(RadioStandard.WL802_11n_20);
            m_Sem_RadioStd.Add(RadioStandard.WL802_11n_40); 
			m_Sem_RadioStd.Add(RadioStandard.WL802_11ad_60);
			m_Sem_RadioStd.Add(RadioStandard.LTE_FD_3GPP_DL);
			m_Sem_RadioStd.Add(RadioStandard.LTE_FD_3GPP_UL);
			m_Sem_RadioStd.Add(RadioStandard.LTE_TD_3GPP_DL);
			m_Sem_RadioStd.Add(RadioStandard.LTE_TD_3GPP_UL);
			m_Sem_RadioStd.Add(RadioStandard.LTE_User_Defined);
            m_Sem_RadioStd.Add(RadioStandard.User_Defined);
		}

		/// <summary>
		/// Builds the reverse mapping: each block appends one measurement to the list of every
		/// standard that allows it, so each list's order follows block order (Acpr, Chp, Obw, Ccdf,
		/// TxPower, Spurious Emission, Sem). For example, WCDMA appears in every block except
		/// Spurious Emission, giving a six-entry list that starts with the Acpr measurement and
		/// ends with the Sem measurement.
		/// </summary>
		private void InitializeRadioStdList()
		{

			//----AcpMeasurements-----
			m_IS95A_Meas.Add(m_AcprMeasurement);
			m_IS97D98D_Meas.Add(m_AcprMeasurement);
			m_JSTD008_Meas.Add(m_AcprMeasurement);
			m_NADC_Meas.Add(m_AcprMeasurement);
			m_WCDMA_Meas.Add(m_AcprMeasurement);
			m_Cdma2000_Meas.Add(m_AcprMeasurement);
			m_S_DMB_E_Meas.Add(m_AcprMeasurement);
			m_PDC_Meas.Add(m_AcprMeasurement);
			m_TETRA_Meas.Add(m_AcprMeasurement);
			// _lte_Meas later sits under the four LTE keys, LTE_User_Defined and User_Defined, so
			// every addition to it applies to all six standards.
			_lte_Meas.Add(m_AcprMeasurement);
			//--------

			//----Chp Measurements-----
			m_IS95A_Meas.Add(m_ChpMeasurement);
			m_IS97D98D_Meas.Add(m_ChpMeasurement);
			m_JSTD008_Meas.Add(m_ChpMeasurement);
			m_NADC_Meas.Add(m_ChpMeasurement);
			m_WCDMA_Meas.Add(m_ChpMeasurement);
			m_Cdma2000_Meas.Add(m_ChpMeasurement);
			m_DvbTGPN_Meas.Add(m_ChpMeasurement);
			m_DvbTIPN_Meas.Add(m_ChpMeasurement);
			m_DvbTLSN_Meas.Add(m_ChpMeasurement);
			m_S_DMB_E_Meas.Add(m_ChpMeasurement);
			m_PDC_Meas.Add(m_ChpMeasurement);
			m_TETRA_Meas.Add(m_ChpMeasurement);
			// One list serves all four 802.11ac variants, since InitializeTables maps each variant
			// key to this same list.
			_wl802_11ac_Meas.Add(m_ChpMeasurement);
            _wl802_11n_Meas.Add(m_ChpMeasurement);
			_wl802_11ad_Meas.Add(m_ChpMeasurement);
			_lte_Meas.Add(m_ChpMeasurement);
			//--------

			//----Obw Measurements-----
			m_IS95A_Meas.Add(m_ObwMeasurement);
			m_IS97D98D_Meas.Add(m_ObwMeasurement);
			m_JSTD008_Meas.Add(m_ObwMeasurement);
			m_NADC_Meas.Add(m_ObwMeasurement);
			m_WCDMA_Meas.Add(m_ObwMeasurement);
			m_Cdma2000_Meas.Add(m_ObwMeasurement);
			m_S_DMB_E_Meas.Add(m_ObwMeasurement);
			m_PDC_Meas.Add(m_ObwMeasurement);
			_wl802_11ac_Meas.Add(m_ObwMeasurement);
            _wl802_11n_Meas.Add(m_ObwMeasurement);
			_wl802_11ad_Meas.Add(m_ObwMeasurement);
			_lte_Meas.Add(m_ObwMeasurement);
			//--------

			//-----Ccdf measurements-----
			m_IS95A_Meas.Add(m_CcdfMeasurement);
			m_IS97D98D_Meas.Add(m_CcdfMeasurement);
			m_JSTD008_Meas.Add(m_CcdfMeasurement);
			m_GsmEdge_Meas.Add(m_CcdfMeasurement);
			m_NADC_Meas.Add(m_CcdfMeasurement);    
			m_WCDMA_Meas.Add(m_CcdfMeasurement);    
			m_Cdma2000_Meas.Add(m_CcdfMeasurement);
			m_DvbTGPN_Meas.Add(m_CcdfMeasurement);
			m_DvbTIPN_Meas.Add(m_CcdfMeasurement);
			m_DvbTLSN_Meas.Add(m_CcdfMeasurement);
			m_PDC_Meas.Add(m_CcdfMeasurement);
			m_Bluetooth_Meas.Add(m_CcdfMeasurement);
			_wl802_11ac_Meas.Add(m_CcdfMeasurement);
			_wl802_11n_Meas.Add(m_CcdfMeasurement);
			_wl802_11ad_Meas.Add(m_CcdfMeasurement);
			_lte_Meas.Add(m_CcdfMeasurement);
			//--------

			//-----TxPowerMeasurements-----
			m_IS95A_Meas.Add(m_TxPowerMeas);
			m_JSTD008_Meas.Add(m_TxPowerMeas);
			m_NADC_Meas.Add(m_TxPowerMeas);    
			m_GsmEdge_Meas.Add(m_TxPowerMeas);    
			m_WCDMA_Meas.Add(m_TxPowerMeas);    
			m_Cdma2000_Meas.Add(m_TxPowerMeas);    
			m_PDC_Meas.Add(m_TxPowerMeas);    
			m_Bluetooth_Meas.Add(m_TxPowerMeas);    
			//--------

			//-----Spurious Emission Measurements-----
			m_UWB_Indoor_Meas.Add(m_SpuriousEmissionMeas);
			m_FCC15_F_Meas.Add(m_SpuriousEmissionMeas);
			//--------

			//-----Sem Measurements-----
			m_WCDMA_Meas.Add(m_SemMeasurement);
			m_WL802_11a_Meas.Add(m_SemMeasurement);
			m_WL802_11b_Meas.Add(m_SemMeasurement);
			m_WL802_11g_Meas.Add(m_SemMeasurement);
			m_HiperLAN2_Meas.Add(m_SemMeasurement);
			_wl802_11ac_Meas.Add(m_SemMeasurement);
            _wl802_11n_Meas.Add(m_SemMeasurement);
			_wl802_11ad_Meas.Add(m_SemMeasurement);   
			_lte_Meas.Add(m_SemMeasurement);         
			//--------          
		}

		/// <summary>
		/// Keys in m_MeasKeyTable are simple type names such as "AcprMeasurement", not Type
		/// objects, so a lookup must use the same Name string. Keys in m_RadioStdKeyTable are boxed
		/// RadioStandard values, and Hashtable compares them with Equals, so any boxed value of the
		/// same member finds the entry.
		/// </summary>
		private void InitializeTables()
		{
			//----Table of measurements vs Std that are valid-----
			m_MeasKeyTable[typeof(AcprMeasurement).Name] = m_Acp_RadioStd;
			m_MeasKeyTable[typeof(ChpMeasurement).Name] = m_Chp_RadioStd;
			m_MeasKeyTable[typeof(ObwMeasurement).Name] = m_Obw_RadioStd;
			m_MeasKeyTable[typeof(CcdfMeasurement).Name] = m_Ccdf_RadioStd;
			m_MeasKeyTable[typeof(TxPowerMeas).Name] = m_Bpow_RadioStd;
			m_MeasKeyTable[typeof(SpuriousEmissionMeasurement).Name] = m_Spur_RadioStd;
			m_MeasKeyTable[typeof(SemMeasurement).Name] = m_Sem_RadioStd;
			//-------

			//----Table of std vs measurements that are valid-----
			m_RadioStdKeyTable[RadioStandard.IS95A]       = m_IS95A_Meas;
			m_RadioStdKeyTable[RadioStandard.IS97D98D]    = m_IS97D98D_Meas;

			m_RadioStdKeyTable[RadioStandard.JSTD008]     = m_JSTD008_Meas;
			m_RadioStdKeyTable[RadioStandard.NADC]        = m_NADC_Meas;
			m_RadioStdKeyTable[RadioStandard.GsmEdge]     = m_GsmEdge_Meas;
			m_RadioStdKeyTable[RadioStandard.WCDMA]       = m_WCDMA_Meas;
			m_RadioStdKeyTable[RadioStandard.CDMA2000]    = m_Cdma2000_Meas;
			m_RadioStdKeyTable[RadioStandard.DvbTGPN]     = m_DvbTGPN_Meas;
			m_RadioStdKeyTable[RadioStandard.DvbTIPN]     = m_DvbTIPN_Meas;
			m_RadioStdKeyTable[RadioStandard.DvbTLSN]     = m_DvbTLSN_Meas;
			m_RadioStdKeyTable[RadioStandard.S_DMB_E]     = m_S_DMB_E_Meas;
			m_RadioStdKeyTable[RadioStandard.UWB_Indoor]  = m_UWB_Indoor_Meas;
			m_RadioStdKeyTable[RadioStandard.FCC_Note15F] = m_FCC15_F_Meas;
			m_RadioStdKeyTable[RadioStandard.PDC]         = m_PDC_Meas;
			m_RadioStdKeyTable[RadioStandard.Bluetooth]   = m_Bluetooth_Meas;
			m_RadioStdKeyTable[RadioStandard.HiperLAN2]   = m_HiperLAN2_Meas;

			m_RadioStdKeyTable[RadioStandard.TETRA]       = m_TETRA_Meas;
			m_RadioStdKeyTable[RadioStandard.WL802_11a]   = m_WL802_11a_Meas;
			m_RadioStdKeyTable[RadioStandard.WL802_11b]   = m_WL802_11b_Meas;
			m_RadioStdKeyTable[RadioStandard.WL802_11g]   = m_WL802_11g_Meas;

			// The same ArrayList instance is stored under several keys here and below, so changing
			// the list for one 802.11ac, 802.11n or LTE key changes it for the others too.
			m_RadioStdKeyTable[RadioStandard.WL802_11ac_80_2SS]   = _wl802_11ac_Meas;
			m_RadioStdKeyTable[RadioStandard.WL802_11ac_80_3SS]   = _wl802_11ac_Meas;
			m_RadioStdKeyTable[RadioStandard.WL802_11ac_80_4SS]   = _wl802_11ac_Meas;
			m_RadioStdKeyTable[RadioStandard.WL802_11ac_80_8SS]   = _wl802_11ac_Meas;           
             
			m_RadioStdKeyTable[RadioStandard.WL802_11n_20]   = _wl802_11n_Meas;
            m_RadioStdKeyTable[RadioStandard.WL802_11n_40]   = _wl802_11n_Meas;
			m_RadioStdKeyTable[RadioStandard.WL802_11ad_60]   = _wl802_11ad_Meas;
          

			m_RadioStdKeyTable[RadioStandard.LTE_FD_3GPP_DL]   = _lte_Meas;
			m_RadioStdKeyTable[RadioStandard.LTE_FD_3GPP_UL]   = _lte_Meas;
			m_RadioStdKeyTable[RadioStandard.LTE_TD_3GPP_DL]   = _lte_Meas;
			m_RadioStdKeyTable[RadioStandard.LTE_TD_3GPP_UL]   = _lte_Meas;
			m_RadioStdKeyTable[RadioStandard.LTE_User_Defined]   = _lte_Meas;
			// User_Defined shares the LTE list, so it yields the same Acpr, Chp, Obw, Ccdf and Sem
			// measurements as the LTE standards.
			m_RadioStdKeyTable[RadioStandard.User_Defined]   = _lte_Meas;
			//--------
		}

		private void InitializeEvents()
		{        
		}

		/// <summary>
		/// Reads the parameter on every call rather than caching it, so the result follows the
		/// currently selected standard. It returns the stored list itself rather than a copy, so a
		/// caller that modifies it alters the table for every key sharing that list.
		/// </summary>
		public ArrayList GetValidMeas()
		{
			RadioStandard radioStd = (RadioStandard)m_RadioStd.Value;
			// Hashtable returns null for a missing key and the cast passes null through, so
			// RadioStandard.None, or any standard without an entry, yields null rather than an
			// empty list.
			return (ArrayList)m_RadioStdKeyTable[radioStd];

		}


		// data
		IEnumParameter          m_RadioStd;

		/// <summary>
		/// Maps a measurement's type name to the list of standards that allow it; filled only in
		/// InitializeTables.
		/// </summary>
		private Hashtable		m_MeasKeyTable;
		/// <summary>
		/// Maps a RadioStandard to the list of measurement objects that GetValidMeas returns;
		/// several keys point to one shared list.
		/// </summary>
		private Hashtable		m_RadioStdKeyTable;

		private ChpMeasurement				m_ChpMeasurement;
		private	ObwMeasurement				m_ObwMeasurement;                
		private	AcprMeasurement				m_AcprMeasurement;
		private	CcdfMeasurement				m_CcdfMeasurement;
		private	TxPowerMeas					m_TxPowerMeas;
		private SpuriousEmissionMeasurement	m_SpuriousEmissionMeas;
		private SemMeasurement				m_SemMeasurement;

		/// <summary>
		/// Per-measurement lists of RadioStandard values, filled by InitializeMeasList;
		/// m_Bpow_RadioStd belongs to the TxPower measurement.
		/// </summary>
		private	ArrayList m_Acp_RadioStd;
		private	ArrayList m_Chp_RadioStd;
		private	ArrayList m_Obw_RadioStd;
		private	ArrayList m_Ccdf_RadioStd;
		private	ArrayList m_Bpow_RadioStd;
        private ArrayList m_Spur_RadioStd;
		private	ArrayList m_Sem_RadioStd;

		/// <summary>
		/// Per-standard lists of measurement objects, filled by InitializeRadioStdList and stored
		/// as values in m_RadioStdKeyTable.
		/// </summary>
		private	ArrayList m_IS95A_Meas;
		private	ArrayList m_IS97D98D_Meas;

		private	ArrayList m_JSTD008_Meas;
		private	ArrayList m_NADC_Meas;
		private	ArrayList m_GsmEdge_Meas;
		private	ArrayList m_WCDMA_Meas;
		private	ArrayList m_Cdma2000_Meas;
		private	ArrayList m_DvbTGPN_Meas;
		private	ArrayList m_DvbTIPN_Meas;
		private	ArrayList m_DvbTLSN_Meas;
		private	ArrayList m_S_DMB_E_Meas;
		private	ArrayList m_PDC_Meas;
		private	ArrayList m_TETRA_Meas;
		private	ArrayList m_Bluetooth_Meas;
		
		private	ArrayList m_UWB_Indoor_Meas;
		private	ArrayList m_FCC15_F_Meas;

		private	ArrayList m_WL802_11a_Meas;
		private	ArrayList m_WL802_11b_Meas;
		private	ArrayList m_WL802_11g_Meas;
		private	ArrayList m_HiperLAN2_Meas;
		
		/// <summary>
		/// The 11ac and 11n lists each sit under several keys, while the 11ad list has only
		/// WL802_11ad_60.
		/// </summary>
		private ArrayList _wl802_11ac_Meas;
		private ArrayList _wl802_11n_Meas;
		private ArrayList _wl802_11ad_Meas;
		
		/// <summary>
		/// Shared by the four LTE standards, LTE_User_Defined and User_Defined.
		/// </summary>
		private ArrayList _lte_Meas;
	}
}
