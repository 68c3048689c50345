/*
 * Fills a shared table that maps GPSA state keys to SharingInfo records, most of which carry a
 * SCPI command, and then hands the table to StateSharing.Configure. The constructor only stores
 * the application, cast to ApplicationBase, and a Hashtable owned by the caller. AddCommonParams
 * does all the work: it adds frequency, trigger, front-end, amplitude-scale and microwave path
 * entries directly, and lets helper classes in Agilent.SA.Measurements add theirs to the same
 * table. The application name decides which trigger commands are used. Availability flags from
 * IoUtils decide whether some entries get their command or an empty string.
 */
using System.Collections;
using System.Collections.Generic;

using Keysight.SA.Data;
using Agilent.SA.Application;

namespace Agilent.SA.GPSA {
	/// <summary>
	/// Defines code for sharing of variables.The ParameterSharing class is responsible for
	/// controlling all variables shared between or amongst measurments.Whenever a shared variable
	/// is changed,it broadcasts the synchronization event that describes the changes.Not all state
	/// change result in synchronization events.
	/// </summary>

	public class ParameterSharing {
		/// <summary>
		/// Owned by the caller and filled in place; Hashtable.Add throws ArgumentException on a key
		/// already present, so every key added in AddCommonParams must be new to this table.
		/// </summary>
		Hashtable m_sharingTable;
		/// <summary>
		/// Read only for its Name, which picks between the two trigger command sets.
		/// </summary>
		Agilent.SA.Application.ApplicationBase m_application;

		 
		/// <summary>
		/// Class constructor
		/// </summary>
		
		public ParameterSharing(IApplication theApp, Hashtable sharingTable) {
			// An explicit cast: an application that is not an ApplicationBase throws
			// InvalidCastException here, while null passes through and fails later when
			// AddCommonParams reads Name.
			m_application = (Agilent.SA.Application.ApplicationBase) theApp;
			m_sharingTable = sharingTable;
		}


		//------------------------------------------------------
		// Public Methods
		//------------------------------------------------------
		
		/// <summary>
		/// Creates new sharing information.
		/// </summary>
        public void AddCommonParams() {
            // One list object, holding only HARM, is passed to all four center frequency entries;
            // Frequency Offset and every entry after it use constructors without such a list.
            List<string> excludedModes = new List<string>() { "HARM" };
            m_sharingTable.Add("Center Frequency UI",
                new SharingInfo("[:SENSe]:FREQuency:CENTer", excludedModes));
            // Added with an empty command string, as are Frequency Offset RF, IsBandZero,
            // OnlyInHyraxBand and ReferenceLevelOffsetUI below, so these keys are shared without a
            // SCPI command of their own.
            m_sharingTable.Add("Center Frequency",
                new SharingInfo("", excludedModes));
            m_sharingTable.Add("Center Frequency Step",
                new SharingInfo("[:SENSe]:FREQuency:CENTer:STEP[:INCRement]", excludedModes));
            m_sharingTable.Add("Center Frequency Step State",
                new SharingInfo("[:SENSe]:FREQuency:CENTer:STEP:AUTO", excludedModes));
            m_sharingTable.Add("Frequency Offset",
                new SharingInfo("[:SENSe]:FREQuency:OFFSet"));
            m_sharingTable.Add("Frequency Offset RF",
                new SharingInfo("" ) ); 
          
			// Trigger Parameters. 
			if (m_application.Name != "RTSA")
			{
				// Every application other than RTSA gets the four VIDeo commands, slope included.
				m_sharingTable.Add("Video Trigger Level",
					new SharingInfo(":TRIGger[:SEQuence]:VIDeo:LEVel"));
				m_sharingTable.Add("Video Trigger Slope",
					new SharingInfo(":TRIGger[:SEQuence]:VIDeo:SLOPe"));
				m_sharingTable.Add("Video Trigger Delay",
					new SharingInfo(":TRIGger[:SEQuence]:VIDeo:DELay"));
				m_sharingTable.Add("Video Trigger Delay State",
					new SharingInfo(":TRIGger[:SEQuence]:VIDeo:DELay:STATe"));
			}
			else 
			{ // RTSA uses Level.
				// RTSA maps the same key names onto LEVel subsystem commands and adds no Video
				// Trigger Slope entry, so that key is absent from its table.
				m_sharingTable.Add("Video Trigger Level",
					new SharingInfo(":TRIGger[:SEQuence]:LEVel:LEVel"));  
				m_sharingTable.Add("Video Trigger Delay",
					new SharingInfo(":TRIGger[:SEQuence]:LEVel:DELay"));
				m_sharingTable.Add("Video Trigger Delay State",
					new SharingInfo(":TRIGger[:SEQuence]:LEVel:DELay:STATe"));
			}

			m_sharingTable.Add("Line Trigger Slope",
				new SharingInfo(":TRIGger[:SEQuence]:LINE:SLOPe"));
			m_sharingTable.Add("Line Trigger Delay",
				new SharingInfo(":TRIGger[:SEQuence]:LINE:DELay"));
			m_sharingTable.Add("Line Trigger Delay State",
				new SharingInfo(":TRIGger[:SEQuence]:LINE:DELay:STATe"));
			// The external trigger command strings come from ScpiStrings constants rather than
			// literals, as do most front-end entries below.
			m_sharingTable.Add("External Array Trigger Level",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.TrigSeqExtLev));
			m_sharingTable.Add("External Array Trigger Slope",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.TrigSeqExtSlop));
			m_sharingTable.Add("External Array Trigger Delay",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.TrigSeqExtDel));
			m_sharingTable.Add("External Array Trigger Delay State",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.TrigSeqExtDelStat));
			m_sharingTable.Add("External Array Trigger Zero Span Delay Comp",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.TrigSeqExtDelComp));
			m_sharingTable.Add("RFBurst Trigger Level Abs",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:LEVel:ABSolute"));
			m_sharingTable.Add("RFBurst Trigger Level Type",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:LEVel:TYPE"));
			m_sharingTable.Add("RFBurst Trigger Level Rel",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:LEVel:RELative"));
			m_sharingTable.Add("RFBurst Trigger Slope",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:SLOPe"));
			m_sharingTable.Add("RFBurst Trigger Delay",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:DELay"));
			m_sharingTable.Add("RFBurst Trigger Delay State",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:DELay:STATe"));
			m_sharingTable.Add("RFBurst Trigger Zero Span Delay Comp",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:DELay:COMPensation"));
			m_sharingTable.Add("Periodic Timer Period",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:PERiod"));
			// The only entry built with a boolean second argument, false; it otherwise matches its
			// neighbors.
			m_sharingTable.Add("Periodic Timer Offset RUI",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:ADJust", false));
			m_sharingTable.Add("Periodic Timer Offset MUI",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:OFFSet"));
			m_sharingTable.Add("Periodic Timer Reset Offset Display",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:OFFSet:DISPlay:RESet"));
			m_sharingTable.Add("Periodic Timer Sync Source",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:SYNC"));
			m_sharingTable.Add("GateFrameSyncHoldoff",
				new SharingInfo("TRIGger[:SEQuence]:FRAMe:SYNC:HOLDoff"));
			m_sharingTable.Add("GateFrameSyncHoldoffState",
				new SharingInfo("TRIGger[:SEQuence]:FRAMe:SYNC:HOLDoff:STATe"));
			m_sharingTable.Add("Periodic Timer Trigger Delay",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:DELay"));
			m_sharingTable.Add("Periodic Timer Trigger Delay State",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:DELay:STATe"));
			m_sharingTable.Add("Automatic Trigger Time",
				new SharingInfo("TRIGger[:SEQuence]:ATRigger"));
			m_sharingTable.Add("Automatic Trigger Time State",
				new SharingInfo(":TRIGger[:SEQuence]:ATRigger:STATe"));
			m_sharingTable.Add("Trigger Holdoff",
				new SharingInfo("TRIGger[:SEQuence]:HOLDoff"));
			m_sharingTable.Add("Trigger Holdoff State",
				new SharingInfo(":TRIGger[:SEQuence]:HOLDoff:STATe"));
			m_sharingTable.Add("RFBurst Trigger Bandwidth",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:PATH"));
			m_sharingTable.Add("RFBurst Trigger Bandwidth Auto",
				new SharingInfo(":TRIGger[:SEQuence]:RFBurst:PATH:AUTO"));
			m_sharingTable.Add("Period Timer RfBurst Trigger Bandwidth",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:PATH"));
			m_sharingTable.Add("Period Timer RfBurst Trigger Bandwidth Auto",
				new SharingInfo(":TRIGger[:SEQuence]:FRAMe:PATH:AUTO"));
			m_sharingTable.Add("TV Trigger Line",
				new SharingInfo(":TRIGger[:SEQuence]:TV:LINE"));
			m_sharingTable.Add("TV Trigger Field",
				new SharingInfo(":TRIGger[:SEQuence]:TV:FMODe"));
			m_sharingTable.Add("TV Trigger Standard",
				new SharingInfo(":TRIGger[:SEQuence]:TV:STANdard"));
			// From here, helper classes write their entries into the same table between the direct
			// additions, so keys must stay unique across this method and all of those helpers.
			Agilent.SA.Measurements.BackplaneTriggerParamSharing.AddSharingInfo(m_sharingTable);
			Agilent.SA.Measurements.InternalTriggerParamSharing.AddSharingInfo(m_sharingTable);

			// Stepped Bucket Control Parameters.
			Agilent.SA.Measurements.SteppedBucketsParamSharing.AddSharingInfo(m_sharingTable);
			
			//BBIQ Specific Params
			Agilent.SA.Measurements.BBIQParamSharing.AddSharingInfo(m_sharingTable);
			Agilent.SA.Measurements.EscParameterSharing.AddSharingInfo(m_sharingTable);
			// Front end Parameters
			m_sharingTable.Add("FrontEnd Gain",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.ServPowFeGain));
			m_sharingTable.Add("FrontEnd Gain Mode",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.ServPowFeGainMode));
			// When IoUtils reports the feature absent, the key is still added but with an empty
			// command. The set of keys is therefore the same whatever the flag, and only the
			// command differs; the same pattern covers the attenuation and RF Input Range entries
			// below.
			m_sharingTable.Add("RangeInDbm",
				new SharingInfo(Agilent.SA.Utils.IoUtils.RFInputPowerRangingAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfRange : string.Empty ));
			m_sharingTable.Add("Mixer Level Offset",
				new SharingInfo(Agilent.SA.Utils.IoUtils.RFInputPowerRangingAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfRangeMixOffset : string.Empty )); 
			m_sharingTable.Add("Mechanical Atten",
				new SharingInfo(Agilent.SA.Utils.IoUtils.AttenIsAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfAtt : string.Empty ));
			m_sharingTable.Add("Mechanical Atten Auto",
				new SharingInfo(Agilent.SA.Utils.IoUtils.AttenIsAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfAttAuto : string.Empty ));
			m_sharingTable.Add("Mechanical Atten Step Size",
				new SharingInfo(Agilent.SA.Utils.IoUtils.AttenIsAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfAttStep : string.Empty ));
			m_sharingTable.Add("Electrical Atten",
				new SharingInfo(Agilent.SA.Utils.IoUtils.AttenIsAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfEatt : string.Empty ));
			m_sharingTable.Add("Electrical Atten State",
				new SharingInfo(Agilent.SA.Utils.IoUtils.AttenIsAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfEattStat : string.Empty ));
			// Not gated on AttenIsAvailable, unlike the attenuation entries around it, so it
			// always gets its command.
			m_sharingTable.Add("Pre-Adjust Atten",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.SensPowRfRangOptAtt));
			m_sharingTable.Add("RF Input Range",
				new SharingInfo(Agilent.SA.Utils.IoUtils.AttenIsAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfRangAuto : string.Empty ));
			// Gated on RFInput2mmWaveAvailable rather than AttenIsAvailable.
			m_sharingTable.Add("SecondInputAtten",
				new SharingInfo(Agilent.SA.Utils.IoUtils.RFInput2mmWaveAvailable ? Agilent.SA.Measurements.ScpiStrings.SensPowRfFrat : string.Empty ));
			m_sharingTable.Add("ImageProtect",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.SensPowRfSwPr));
			m_sharingTable.Add("ImageProtectState", 
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.SensPowRfSwPrState));
			// Holds one extra command, passed only with Max Mixer Level, the single entry built
			// with the five-argument constructor.
			List<string> hyraxComandsList = new List<string>();
			hyraxComandsList.Add("[:SENSe]:TOI:POWer:MIXer:RANGe[:UPPer]");
			m_sharingTable.Add("Max Mixer Level",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.SensPowRfMixRangUpp, null, true, true,hyraxComandsList));
			m_sharingTable.Add("Internal Preamp",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.SensPowRfGainStat));
			m_sharingTable.Add("Internal Preamp Band",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.SensPowRfGainBand));
			m_sharingTable.Add("Preselector Adjust",
				new SharingInfo(Agilent.SA.Measurements.ScpiStrings.SensPowRfPadj));
			m_sharingTable.Add("IsBandZero",
				new SharingInfo("" )); 
			m_sharingTable.Add("OnlyInHyraxBand",
				new SharingInfo("" ) ); 
			// Amplitude scale parameters
			m_sharingTable.Add("ReferenceLevelOffset",
				new SharingInfo("DISPlay:WINDow:TRACe:Y:[SCALe]:RLEVel:OFFSet"));
			m_sharingTable.Add("ReferenceLevelOffsetState",
				new SharingInfo("DISPlay:WINDow:TRACe:Y:[SCALe]:RLEVel:OFFSet:STATe"));  
			m_sharingTable.Add("ReferenceLevelOffsetUI",
				new SharingInfo( "")); 

			// GateParamFactory adds the gate entries to the same table before the microwave path
			// entries.
			Agilent.SA.Measurements.GateParamFactory.AddStateSharing(m_sharingTable, false);

			// High Band Path Control
			m_sharingTable.Add("Microwave Path Control",
				new SharingInfo("[:SENSe]:POWer[:RF]:MW:PATH"));
			// This is the last entry added. StateSharing.Configure runs right after it with the
			// completed table, so any key meant to be shared must be added before this point.
			m_sharingTable.Add("Microwave Preselector Bypass BWC",
				new SharingInfo("[:SENSe]:POWer[:RF]:MW:PRESelector[:STATe]"));
		
			// Assign input parameters to Shared parameters
			StateSharing.Configure(m_application, m_sharingTable);
		}
	}       
}
