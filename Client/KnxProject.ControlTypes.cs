using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Diagnostics;
using Microsoft.Win32;
using MinoNex;

namespace Client
{
	public partial class KnxProject : System.Windows.Forms.Form
	{
#if false // duplicate of KnxControlType in KnxProject.Types.cs, whose values match CreateDb's seeds; this copy stays out
		// Base Data Point Type
		enum KnxControlType
		{
			/// <summary>
			/// The integer value of each member is stored as the ControlTypes key by
			/// CheckControlType, so inserting or reordering members shifts every later value and
			/// breaks existing stored rows. Add new kinds just before Undefined.
			/// </summary>
			ControlTypeNorm,
			KnxLink,
			KnxLabel,
			KnxGraph,
			KnxExit,
			KnxDataSwitch, // misura logica 1
			KnxDataSwitch_3007,	// forzatura up/down scurato
			KnxDataSwitch_3008, // forzatura up/down
			Increase,	// (Attivazione o Disattivazione di un carico)
			Decrease, // (Attivazione o Disattivazione di un carico)
			KnxScenesSelect_5010, // set scenari
			KnxDataSwitch_1005, // Allarm
			KnxDataSwitch_1007, // Step
			KnxDataSlider, // misura numerica 5
			DigitalClockCtrl,  // misura testuale A (RTE)
			KnxVideoStream, // lettura somewhat grafica
			KnxScene, // attivazione grafica / scenario
			KnxDateTime, // lettura somewhat grafica
			KnxThermometer,// grafica 9.1
			KnxSetup, //grafica  
			KnxCommand, // grafica
			KnxDate, // A
			KnxTime,
			KnxDataGeneric,
			KnxDataNumeric,
			KnxDataSlider_5001,  // misura numerica 5.1
			KnxDataSlider_5003,  // misura numerica 5.3
			KnxDataSlider_5004,  // misura numerica 5.4
			KnxDataSlider_5010,  // misura numerica 5.10
			KnxDataUpDown_3007,	// singola carica dimmerizzata
			KnxDataUpDown_3008,	// singola carica dimmerizzata
			KnxCounter, 
			KnxCounter_7001,  // Counter in minuti
			KnxCounter_12001,  // Counter in ohm
			KnxCounter_14,
			KnxThermostat,
			KnxThermostatExt,
			KnxCronoThermostat,
			KnxValueCurr_9021,
			KnxValueVolt_9020,
			KnxValuePower_9024,
			KnxShowValuePower_9024,
			KnxShowCounter_14,
			KnxValueGeneric_9,
			KnxHVProgressBar,
			KnxString_16000,
			KnxValueLux_9004,
			KnxValueWsp_9005,
			KnxValuePres_9006,
			KnxSerialTransmit,
			Key2ndFunction,
			KnxScenesSave,
			KnxDataLabel_DPT5,
			AudioSetting,
			PhotoContainer,
			KnxShutter,
			Alarm,
			Bulb,	// Lampadina
			Socket,	// Presa
			Spot,	// Lampada
			Chandelier,	// Lampadario
			ShutterUp,	// Alzare le tapparelle
			ShutterDown,	// Abbassare le tapparelle
			Stop,		// Stop
			KeyRecorder,
			KeyPlayer,
			KnxThreeState,	// telecomando
			KnxSetPoint,
			Inc_KnxSetPoint,
			Dec_KnxSetPoint,
			KnxSetPoint_14,
			KnxDataDimmer_9,
			KnxDataDimmer_5001,
			KnxDataDimmer_5003,
			KnxDataDimmer_5004,
			KnxDataDimmer_5010,
			ShiftLeft,
			ShiftRight,
			Home,
			Undefined	// ControlType non definito
		};
#endif
		/// <summary>
		/// Maps a stored control name, with or without the "MinoNex." namespace prefix and
		/// including older display names, to a fixed control kind. Matching is exact and
		/// case-sensitive. A null or unknown name reaches the default branch and throws.
		/// </summary>
		static KnxControlType KnxControlTypeParse(string Value)
		{
			// Some cases also set KnxDataPoint_IDSubField as a side effect, and the rest leave it
			// unchanged. A caller that reads it after parsing a name without a subtype sees the
			// value left by an earlier call.
			switch (Value)
			{
				// 5 Generic percentage value
				case "MinoNex.KnxDataSlider":
				case "KnxDataSlider":
				{
					return KnxControlType.KnxDataSlider;
				}
				// 1 ON/OFF value
				case "MinoNex.KnxDataSwitch":
				case "KnxDataSwitch":
				case "Switch":
				{
					return KnxControlType.KnxDataSwitch;
				}
				// The 1.001, 1.002 and 1.003 names, like 1.005 through 1.009, all collapse to
				// KnxDataSwitch and differ only in the subtype left in KnxDataPoint_IDSubField.
				// For example, "KnxDataSwitch_1005" sets 5 but returns KnxDataSwitch, not the
				// KnxDataSwitch_1005 member.
				case "KnxDataSwitch_1001":
				{
					KnxDataPoint_IDSubField = 1;
					return KnxControlType.KnxDataSwitch;
				}
				case "KnxDataSwitch_1002":
				{
					KnxDataPoint_IDSubField = 2;
					return KnxControlType.KnxDataSwitch;
				}
				case "KnxDataSwitch_1003":
				{
					KnxDataPoint_IDSubField = 3;
					return KnxControlType.KnxDataSwitch;
				}
				// 1.5 Data Point - ON/OFF value (alarm warning)
				case "MinoNex.KnxDataSwitch_1005":
				case "KnxDataSwitch_1005":
				{
					KnxDataPoint_IDSubField = 5;
					return KnxControlType.KnxDataSwitch;
				}
				// 1.7 Data Point - ON/OFF value ("Increase", "Decrease")
				case "MinoNex.KnxDataSwitch_1007":
				case "KnxDataSwitch_1007":
				{
					KnxDataPoint_IDSubField = 7;
					return KnxControlType.KnxDataSwitch;
				}
				case "KnxDataSwitch_1008":
				{
					KnxDataPoint_IDSubField = 8;
					return KnxControlType.KnxDataSwitch;
				}
				case "KnxDataSwitch_1009":
				{
					KnxDataPoint_IDSubField = 9;
					return KnxControlType.KnxDataSwitch;
				}
				// From here on, the subtype numbers are not DPT suffixes but ids set aside for
				// each kind, for example 10 for Key2ndFunction and 31 through 52 for the kinds
				// below. Two names must not share an id.
				case "MinoNex.Key2ndFunction":
				case "Key2ndFunction":
				{
					KnxDataPoint_IDSubField = 10;
					return KnxControlType.Key2ndFunction;
				}
				case "MinoNex.AudioSetting":
				case "AudioSetting":
				{
					KnxDataPoint_IDSubField = 11;
					return KnxControlType.AudioSetting;
				}
				case "MinoNex.KeyRecorder":
				case "KeyRecorder":
				{
					KnxDataPoint_IDSubField = 12;
					return KnxControlType.KeyRecorder;
				}
				case "MinoNex.KeyPlayer":
				case "KeyPlayer":
				{
					KnxDataPoint_IDSubField = 13;
					return KnxControlType.KeyPlayer;
				}
				// This name has no "MinoNex." prefixed form, so only the bare name is
				// recognised.
				case "KnxThreeState":
				{
					KnxDataPoint_IDSubField = 31;
					return KnxControlType.KnxThreeState;
				}
				// ? telecomando
				case "KnxSetPoint":
				{
					KnxDataPoint_IDSubField = 32;
					return KnxControlType.KnxSetPoint;
				}
				// ? telecomando
				case "KnxSetPoint_14":
				{
					KnxDataPoint_IDSubField = 33;
					return KnxControlType.KnxSetPoint_14;
				}
				// 3.7 3-bit controlled dimming
				case "KnxDataSwitch_3007":
				{
					// 37 and 38 continue the id sequence after 31, 32 and 33. They line up with
					// the 3.007 and 3.008 suffixes in the names, while the 1.x switches above use
					// their own 1 to 9 range.
					KnxDataPoint_IDSubField = 37;
					return KnxControlType.KnxDataSwitch_3007;
				}
				// 3.8 3-bit xontrolled dimming
				case "KnxDataSwitch_3008":
				{
					KnxDataPoint_IDSubField = 38;
					return KnxControlType.KnxDataSwitch_3008;
				}
				case "MinoNex.KnxShutter":
				case "KnxShutter":
				{
					KnxDataPoint_IDSubField = 39;
					return KnxControlType.KnxShutter;
				}
				case "MinoNex.Alarm":
				case "Alarm":
				{
					KnxDataPoint_IDSubField = 40;
					return KnxControlType.Alarm;
				}
				case "MinoNex.Bulb":
				case "Bulb":
				{
					KnxDataPoint_IDSubField = 41;
					return KnxControlType.Bulb;
				}
				case "MinoNex.Socket":
				case "Socket":
				{
					KnxDataPoint_IDSubField = 42;
					return KnxControlType.Socket;
				}
				case "MinoNex.Spot":
				case "Spot":
				
				{
					KnxDataPoint_IDSubField = 43;
					return KnxControlType.Spot;
				}
				case "MinoNex.Chandelier":
				case "Chandelier":
				{
					KnxDataPoint_IDSubField = 44;
					return KnxControlType.Chandelier;
				}
				case "MinoNex.ShutterUp":
				case "ShutterUp":
				{
					KnxDataPoint_IDSubField = 45;
					return KnxControlType.ShutterUp;
				}
				case "MinoNex.ShutterDown":
				case "ShutterDown":
				{
					KnxDataPoint_IDSubField = 46;
					return KnxControlType.ShutterDown;
				}
				case "MinoNex.Stop":
				case "Stop":
				{
					KnxDataPoint_IDSubField = 47;
					return KnxControlType.Stop;
				}
				case "MinoNex.Increase":
				case "Increase":
				{
					KnxDataPoint_IDSubField = 48;
					return KnxControlType.Increase;
				}
				case "MinoNex.Decrease":
				case "Decrease":
				{
					KnxDataPoint_IDSubField = 49;
					return KnxControlType.Decrease;
				}
				// "Scenario" is an older display name accepted for the same kind.
				case "Scenario":
				case "MinoNex.KnxScenesSelect_5010":
				case "KnxScenesSelect_5010":
				{
					KnxDataPoint_IDSubField = 50;
					return KnxControlType.KnxScenesSelect_5010;
				}
				// The display names with spaces ("Increase Temperature", "Shutter Bar",
				// "Percentage %" and others) are matched literally, including spacing and symbols.
				case "Increase Temperature":
				case "MinoNex.Inc_KnxSetPoint":
				case "Inc_KnxSetPoint":
				{
					KnxDataPoint_IDSubField = 51;
					return KnxControlType.Inc_KnxSetPoint;
				}
				case "Decrease Temperature":
				case "MinoNex.Dec_KnxSetPoint":
				case "Dec_KnxSetPoint":
				{
					KnxDataPoint_IDSubField = 52;
					return KnxControlType.Dec_KnxSetPoint;
				}
				// From here on, the cases return a kind without touching KnxDataPoint_IDSubField.
				case "MinoNex.KnxLabel":
				case "KnxLabel":
				case "NK_Label":
				case "Label":
				{
					return KnxControlType.KnxLabel;
				}
				case "MinoNex.KnxLink":
				case "KnxLink":
				case "NK_Link":
				case "Link":
				{
					return KnxControlType.KnxLink;
				}
				case "MinoNex.KnxSerialTransmit":
				case "KnxSerialTransmit":
				case "SerialTX":
				{
					return KnxControlType.KnxSerialTransmit;
				}
				case "MinoNex.KnxScenesSave":
				case "KnxScenesSave":
				case "NK_ScenesSave":
				case "ScenesSave":
				{
					return KnxControlType.KnxScenesSave;
				}
				case "MinoNex.KnxGraph":
				case "KnxGraph":
				case "NK_Graph":
				case "Graph":
				{
					return KnxControlType.KnxGraph;
				}
				case "MinoNex.KnxExit":
				case "KnxExit":
				case "NK_Exit":
				case "Exit":
				{
					return KnxControlType.KnxExit;
				}
				case "MinoNex.DigitalClockCtrl":
				case "MinoNex.Clock.DigitalClockCtrl":
				case "DigitalClockCtrl":
				{
					return KnxControlType.DigitalClockCtrl;
				}
				case "MinoNex.KnxVideoStream":
				case "KnxVideoStream":
				case "VideoStream":
				{
					return KnxControlType.KnxVideoStream;
				}
				case "MinoNex.KnxScene":
				case "KnxScene":
				case "Scenes":
				{
					return KnxControlType.KnxScene;
				}
				case "MinoNex.KnxSetup":
				case "KnxSetup":
				case "ModifyScenes":
				{
					return KnxControlType.KnxSetup;
				}
				case "MinoNex.KnxDateTime":
				case "KnxDateTime":
				case "SystemClock":
				{
					return KnxControlType.KnxDateTime;
				}
				// 9.1 Temperature
				case "MinoNex.KnxThermometer":
				case "KnxThermometer":
				case "KnxThermometer_9001":
				case "Temperature":
				{
					return KnxControlType.KnxThermometer;
				}
				case "MinoNex.KnxHVProgressBar":
				case "KnxHVProgressBar":
				case "Shutter Bar":
				case "Progress Bar":
				{
					return KnxControlType.KnxHVProgressBar;
				}
				// 9.20 Voltage
				case "MinoNex.KnxValueVolt_9020":
				case "KnxValueVolt_9020":
				{
					return KnxControlType.KnxValueVolt_9020;
				}
				// 9.X Generic DPT9
				case "MinoNex.KnxValueGeneric_9":
				case "KnxValueGeneric_9":
				case "Generic Value":
				{
					return KnxControlType.KnxValueGeneric_9;
				}
				// 9.21 Current
				case "MinoNex.KnxValueCurr_9021":
				case "KnxValueCurr_9021":
				{
					return KnxControlType.KnxValueCurr_9021;
				}
				// 9.4 Luminosity
				case "MinoNex.KnxValueLux_9004":
				case "KnxValueLux_9004":
				{
					return KnxControlType.KnxValueLux_9004;
				}
				// 9.5 Wind
				case "MinoNex.KnxValueWsp_9005":
				case "KnxValueWsp_9005":
				{
					return KnxControlType.KnxValueWsp_9005;
				}
				// 9.6 Pressione
				case "MinoNex.KnxValuePres_9006":
				case "KnxValuePres_9006":
				{
					return KnxControlType.KnxValuePres_9006;
				}
				// Power KW
				case "MinoNex.KnxValuePower_9024":
				case "KnxValuePower_9024":
				{
					return KnxControlType.KnxValuePower_9024;
				}
				// Current KWh
				case "MinoNex.KnxShowValuePower_9024":
				case "KnxShowValuePower_9024":
				{
					return KnxControlType.KnxShowValuePower_9024;
				}
				case "MinoNex.KnxShowCounter_14":
				case "KnxShowCounter_14":
				{
					return KnxControlType.KnxShowCounter_14;
				}
				// 16.0 Data Point - Character String
				case "MinoNex.KnxString_16000":
				case "KnxString_16000":
				{
					return KnxControlType.KnxString_16000;
				}
				case "MinoNex.KnxCommand":
				case "KnxCommand":
				case "NK_Command":
				case "Command":
				{
					return KnxControlType.KnxCommand;
				}
				case "MinoNex.KnxCounter":
				case "KnxCounter":
				{
					return KnxControlType.KnxCounter;
				}
				// 7.001 counter
				case "MinoNex.KnxCounter_7001":
				case "KnxCounter_7001":
				{
					return KnxControlType.KnxCounter_7001;
				}
				// 12.001 counter
				case "MinoNex.KnxCounter_12001":
				case "KnxCounter_12001":
				{
					return KnxControlType.KnxCounter_12001;
				}
				// 14 counter
				case "MinoNex.KnxCounter_14":
				case "KnxCounter_14":
				{
					return KnxControlType.KnxCounter_14;
				}
				case "MinoNex.KnxDate":
				case "KnxDate":
				case "KnxDate_11001":
				{
					return KnxControlType.KnxDate;
				}
				case "MinoNex.KnxTime":
				case "KnxTime":
				case "KnxTime_10001":
				{
					return KnxControlType.KnxTime;
				}
				case "MinoNex.KnxDataGeneric":
				case "KnxDataGeneric":
				{
					return KnxControlType.KnxDataGeneric;
				}
				// 9.1 Temperature
				case "MinoNex.KnxIndicator_9001":
				case "MinoNex.KnxThermostat":
				case "MinoNex.KnxThermostat_9001":
				case "KnxThermostat_9001":
				case "KnxIndicator_9001":
				case "KnxThermostat":
				{
					return KnxControlType.KnxThermostat;
				}
				// 9.1 Temperature ext
				case "MinoNex.KnxIndicatorExt_9001":
				case "MinoNex.KnxThermostatExt":
				// The chrono-thermostat 9001 names map to KnxThermostatExt. Only the "2_9001"
				// variants and "KnxCronoThermostat" map to KnxCronoThermostat.
				case "MinoNex.KnxChronoThermostat_9001":
				case "KnxChronoThermostat_9001":
				case "KnxIndicatorExt_9001":
				case "KnxThermostatExt":
				{
					return KnxControlType.KnxThermostatExt;
				}
				// 9.1 Temperature ext2
				case "MinoNex.KnxChronoThermostat":
				case "MinoNex.KnxChronoThermostat2_9001":
				case "KnxChronoThermostat2_9001":
				case "KnxCronoThermostat":
				{
					return KnxControlType.KnxCronoThermostat;
				}
				case "MinoNex.KnxDataNumeric":
				case "KnxDataNumeric":
				{
					return KnxControlType.KnxDataNumeric;
				}
				// 5.001 Percentuale 0..100 %
				case "MinoNex.KnxDataDimmer_5001":
				case "KnxDataDimmer_5001":
				// The plain name "Slider" maps to the 5.001 dimmer, not to KnxDataSlider.
				case "Slider":
				{
					return KnxControlType.KnxDataDimmer_5001;
				}
				// 5.003 Angolare 0..360 °
				case "MinoNex.KnxDataDimmer_5003":
				case "KnxDataDimmer_5003":
				{
					return KnxControlType.KnxDataDimmer_5003;
				}
				// 5.004 Percentuale 0..255
				case "MinoNex.KnxDataDimmer_5004":
				case "KnxDataDimmer_5004":
				{
					return KnxControlType.KnxDataDimmer_5004;
				}
				// 5.010 Unsigned 0..255
				case "MinoNex.KnxDataDimmer_5010":
				case "KnxDataDimmer_5010":
				{
					return KnxControlType.KnxDataDimmer_5010;
				}
				case "MinoNex.KnxDataDimmer_9":
				case "KnxDataDimmer_9":
				case "Slider 9":
				{
					return KnxControlType.KnxDataDimmer_9;
				}
				/* SLIDERS */
				// 5.001 Percentuale 0..100 %
				case "MinoNex.KnxDataSlider_5001":
				case "KnxDataSlider_5001":
				{
					return KnxControlType.KnxDataSlider_5001;
				}
				// 5.003 Angolare 0..360 °
				case "MinoNex.KnxDataSlider_5003":
				case "KnxDataSlider_5003":
				{
					return KnxControlType.KnxDataSlider_5003;
				}
				// 5.004 Percentuale 0..255
				case "MinoNex.KnxDataSlider_5004":
				case "KnxDataSlider_5004":
				{
					return KnxControlType.KnxDataSlider_5004;
				}
				// 5.010 Unsigned 0..255
				case "MinoNex.KnxDataSlider_5010":
				case "KnxDataSlider_5010":
				{
					return KnxControlType.KnxDataSlider_5010;
				}
				// 5.1 data point - Percentage value (%)
				case "Percentage %":
				case "MinoNex.KnxDataLabel_DPT5":
				case "KnxDataLabel_DPT5":
				{
					return KnxControlType.KnxDataLabel_DPT5;
				}
				// 3.7 3-bit controlled
				case "MinoNex.KnxDataUpDown_3007":
				case "KnxDataUpDown_3007":
				{
					return KnxControlType.KnxDataUpDown_3007;
				}
				// 3.8 3-bit controlled
				case "MinoNex.KnxDataUpDown_3008":
				case "KnxDataUpDown_3008":
				{
					return KnxControlType.KnxDataUpDown_3008;
				}
				case "MinoNex.PhotoContainer":
				case "PhotoContainer":
				{
					return KnxControlType.PhotoContainer;
				}
				case "MinoNex.ShiftLeft":
				case "ShiftLeft":
				case "Shift Left":
				{
					return KnxControlType.ShiftLeft;
				}
				case "MinoNex.ShiftRight":
				case "ShiftRight":
				case "Shift Right":
				{
					return KnxControlType.ShiftRight;
				}
				case "MinoNex.Home":
				case "Home":
				{
					return KnxControlType.Home;
				}
				case "MinoNex.Undefined":
				case "Undefined":
				{
					return KnxControlType.Undefined;
				}
				// GetStringResource supplies the message with an English fallback, and the
				// exception aborts whatever load is parsing the name.
				default:
				{
					throw (new Exception(GetStringResource("Mesg_Err_InvalidKnxControlTypeValue","Invalid KnxControlType Value")));
				}
			}
		}
		#region CheckControlTypes
		/// <summary>
		/// Makes sure every control kind except ControlTypeNorm and Undefined has a row in the
		/// ControlTypes table. The second argument is the main DPT number, for example 9 for the
		/// 9.xxx values and 5 for the 5.xxx sliders, or null when the kind carries no bus value.
		/// Only missing rows are added, so running this again adds nothing and does not correct the
		/// DPT of rows already there.
		/// </summary>
		private void CheckControlTypes()
		{
			CheckControlType(KnxControlType.KnxLink, null);
			CheckControlType(KnxControlType.KnxLabel, null);
			CheckControlType(KnxControlType.KnxGraph, null);
			CheckControlType(KnxControlType.KnxExit, null);
			CheckControlType(KnxControlType.KnxDataSwitch, 1);
			CheckControlType(KnxControlType.KnxDataSwitch_3007, 3);
			CheckControlType(KnxControlType.KnxDataSwitch_3008, 3);
			//alta-bassa
			CheckControlType(KnxControlType.Increase, 3);
			CheckControlType(KnxControlType.Decrease, 3);
			// set scenari
			CheckControlType(KnxControlType.KnxScenesSelect_5010,5);
			CheckControlType(KnxControlType.KnxDataSwitch_1005,1);//Allarm
			CheckControlType(KnxControlType.KnxDataSwitch_1007,1);//Step
			CheckControlType(KnxControlType.KnxDataSlider,5);
			CheckControlType(KnxControlType.DigitalClockCtrl, 10);
			CheckControlType(KnxControlType.KnxVideoStream, null);
			CheckControlType(KnxControlType.KnxScene, null);
			CheckControlType(KnxControlType.KnxDateTime, null);
			CheckControlType(KnxControlType.KnxThermometer, 9);
			CheckControlType(KnxControlType.KnxSetup, null);
			CheckControlType(KnxControlType.KnxCommand, null);
			CheckControlType(KnxControlType.KnxDate, 11);
			CheckControlType(KnxControlType.KnxTime,     10);
			CheckControlType(KnxControlType.KnxDataGeneric, null);
			CheckControlType(KnxControlType.KnxDataNumeric, null);
			CheckControlType(KnxControlType.KnxDataSlider_5001,5);
			CheckControlType(KnxControlType.KnxDataSlider_5003,5);
			CheckControlType(KnxControlType.KnxDataSlider_5004,5);
			CheckControlType(KnxControlType.KnxDataSlider_5010,5);
			CheckControlType(KnxControlType.KnxDataUpDown_3007,3);
			CheckControlType(KnxControlType.KnxDataUpDown_3008,3);
			CheckControlType(KnxControlType.KnxCounter, null);
			CheckControlType(KnxControlType.KnxCounter_7001,7);
			CheckControlType(KnxControlType.KnxCounter_12001,12);
			CheckControlType(KnxControlType.KnxCounter_14, 14);
			CheckControlType(KnxControlType.KnxThermostat,9);
			CheckControlType(KnxControlType.KnxThermostatExt,9);
			CheckControlType(KnxControlType.KnxCronoThermostat,9);
			CheckControlType(KnxControlType.KnxValueCurr_9021,9);
			CheckControlType(KnxControlType.KnxValueVolt_9020, 9);
			CheckControlType(KnxControlType.KnxValuePower_9024, 9);
			CheckControlType(KnxControlType.KnxShowValuePower_9024, 9);
			CheckControlType(KnxControlType.KnxShowCounter_14, 14);
			CheckControlType(KnxControlType.KnxValueGeneric_9, 9);
			CheckControlType(KnxControlType.KnxHVProgressBar, 9);
			CheckControlType(KnxControlType.KnxString_16000, 16);
			CheckControlType(KnxControlType.KnxValueLux_9004,9);
			CheckControlType(KnxControlType.KnxValueWsp_9005,9);
			CheckControlType(KnxControlType.KnxValuePres_9006,9);
			CheckControlType(KnxControlType.KnxSerialTransmit,null);
			CheckControlType(KnxControlType.Key2ndFunction, null);
			CheckControlType(KnxControlType.KnxScenesSave,null);
			CheckControlType(KnxControlType.KnxDataLabel_DPT5, 5);
			CheckControlType(KnxControlType.AudioSetting, null);
			CheckControlType(KnxControlType.PhotoContainer, null);
			CheckControlType(KnxControlType.KnxShutter,1);
			CheckControlType(KnxControlType.Alarm,1);
			CheckControlType(KnxControlType.Bulb,1);
			CheckControlType(KnxControlType.Socket,1);
			CheckControlType(KnxControlType.Spot,1);
			CheckControlType(KnxControlType.Chandelier,1);
			CheckControlType(KnxControlType.ShutterUp,1);
			CheckControlType(KnxControlType.ShutterDown,1);
			CheckControlType(KnxControlType.Stop,1);
			CheckControlType(KnxControlType.KeyRecorder, null);
			CheckControlType(KnxControlType.KeyPlayer, null);
			CheckControlType(KnxControlType.KnxThreeState,1);
			CheckControlType(KnxControlType.KnxSetPoint,9);
			CheckControlType(KnxControlType.Inc_KnxSetPoint,9);
			CheckControlType(KnxControlType.Dec_KnxSetPoint,9);
			CheckControlType(KnxControlType.KnxSetPoint_14,14);
			CheckControlType(KnxControlType.KnxDataDimmer_9,9);
			CheckControlType(KnxControlType.KnxDataDimmer_5001,5);
			CheckControlType(KnxControlType.KnxDataDimmer_5003,5);
			CheckControlType(KnxControlType.KnxDataDimmer_5004,5);
			CheckControlType(KnxControlType.KnxDataDimmer_5010,5);
			CheckControlType(KnxControlType.ShiftLeft,null);
			CheckControlType(KnxControlType.ShiftRight,null);
			CheckControlType(KnxControlType.Home, null);
		}
		
		/// <summary>
		/// Adds a row keyed by (int)knxControlType, with the member name, only when none exists.
		/// datapointType must be null or a boxed int; any other boxed type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		private void CheckControlType(KnxControlType knxControlType, object datapointType)
		{
			// FindByControlType looks up the primary key of the typed DataSet and returns null
			// when no row is found, which is the only case that leads to an insert.
			KnxDataSet.ControlTypesRow curControlTypeRow = knxDataSet.ControlTypes.FindByControlType((int)knxControlType);
			if (curControlTypeRow == null) // If missing, add to needed ControlTypes collection.
			{
				curControlTypeRow = knxDataSet.ControlTypes.NewControlTypesRow();
				curControlTypeRow.ControlType = (int)knxControlType;
				// The name is written once from ToString(), so renaming a member later does not
				// update rows that already exist.
				curControlTypeRow.Name = knxControlType.ToString();
				if (datapointType == null)
					curControlTypeRow.SetDatapointTypeNull();
				else
					curControlTypeRow.DatapointType = (int)datapointType;
				// The row is only added to the in-memory table. It reaches the database only when
				// the DataSet is saved elsewhere.
				knxDataSet.ControlTypes.AddControlTypesRow(curControlTypeRow);
			}
		}
		#endregion
	}
}
