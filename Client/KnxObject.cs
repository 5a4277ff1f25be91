/*
 * Names the kinds of toolbox items as an enum whose values are taken one by one from
 * KnxProject.KnxControlType.
 */
namespace Client
{
	/// <summary>Toolbox element kinds used by LoadToolBox.</summary>
	public static class KnxObject
	{
		/// <summary>
		/// Each value is the KnxControlType of the control the toolbox item makes, so it can index the
		/// arrays sized by KnxControlType (KnxControType2ToolBox holds the tab of each) and be compared
		/// with stored ControlType values (eControlExit = KnxExit = 4).
		/// </summary>
		public enum eControlType
		{
			/// <summary>
			/// Each value is copied from a KnxControlType member, so the order of members here is
			/// not their numeric order. A member's numeric value changes whenever the
			/// KnxControlType member it names changes. Two members naming the same KnxControlType
			/// member would be aliases of one value.
			/// </summary>
			eControlSwitch = (int)KnxProject.KnxControlType.KnxDataSwitch,
			eControlButton = (int)KnxProject.KnxControlType.KnxDataSwitch_1005,
			eControlLed = (int)KnxProject.KnxControlType.KnxDataSwitch_1007,
			eControlAlarm = (int)KnxProject.KnxControlType.Alarm,
			eControlBulb = (int)KnxProject.KnxControlType.Bulb,
			eControlSocket = (int)KnxProject.KnxControlType.Socket,
			eControlSpot = (int)KnxProject.KnxControlType.Spot,
			eControlChandelier = (int)KnxProject.KnxControlType.Chandelier,
			eControlShutterStateUp = (int)KnxProject.KnxControlType.ShutterUp,
			eControlShutterStateDown = (int)KnxProject.KnxControlType.ShutterDown,
			eControlShutterStop = (int)KnxProject.KnxControlType.Stop,
			eControlDimensionControl = (int)KnxProject.KnxControlType.KnxDataSwitch_3007,
			eControlDimensionControlIncrease = (int)KnxProject.KnxControlType.Increase,
			eControlDimensionControlDecrease = (int)KnxProject.KnxControlType.Decrease,
			eControlScenario = (int)KnxProject.KnxControlType.KnxScenesSelect_5010,
			eControlPercent = (int)KnxProject.KnxControlType.KnxDataSlider_5001,
			/// <summary>
			/// A control type may also back other kinds of toolbox item; this enum fixes only the
			/// one item kind for each member. Adding a member needs a matching KnxControlType
			/// member, and the KnxProject constructor sizes KnxControType2ImagesLists from this
			/// enum's largest value, so a larger value also makes that array longer.
			/// </summary>
			eControlProgressiveBarShutter = (int)KnxProject.KnxControlType.KnxHVProgressBar,
			eControlScrollBar = (int)KnxProject.KnxControlType.KnxDataSlider,
			eControlThermometer = (int)KnxProject.KnxControlType.KnxThermometer,
			eControlValue = (int)KnxProject.KnxControlType.KnxValueGeneric_9,
			eControlThermoRegulator = (int)KnxProject.KnxControlType.KnxSetPoint,
			eControlThermoRegulatorDiffValue = (int)KnxProject.KnxControlType.Inc_KnxSetPoint,
			eControlThermoRegulatorAbsoluteValue = (int)KnxProject.KnxControlType.Dec_KnxSetPoint,
			eControlSystemClock = (int)KnxProject.KnxControlType.DigitalClockCtrl,
			eControlShiftLeft = (int)KnxProject.KnxControlType.ShiftLeft,
			eControlShiftRight = (int)KnxProject.KnxControlType.ShiftRight,
			eControlHome = (int)KnxProject.KnxControlType.Home,
			eControlExit = (int)KnxProject.KnxControlType.KnxExit,
			eControlPy = (int)KnxProject.KnxControlType.KnxCommand,
			eControlLabel = (int)KnxProject.KnxControlType.KnxLabel,
			eControlScenes = (int)KnxProject.KnxControlType.KnxScene,
			eControlKey2ndFunction = (int)KnxProject.KnxControlType.Key2ndFunction,
			eControlKnxScenesSave = (int)KnxProject.KnxControlType.KnxScenesSave
		}
	}
}
