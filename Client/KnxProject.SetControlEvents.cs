/*
 * Hooks a control up to the KnxProject form's change handlers, then runs the control's current
 * property values through those same handlers once, so the form's view of the control matches its
 * state. Common Control events are hooked on every call. After that, a switch on the kind parsed
 * from the runtime type name casts the control to a MinoNex base type and hooks that type's
 * events, often followed by an inner switch for subtype-specific events. Most branches then call
 * the handlers directly with a null EventArgs to replay the current values. The isNewControl flag
 * applies defaults for freshly created controls, and the form field KnxDataPoint_IDSubField picks
 * default images for data-switch kinds.
 */
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using Client.Properties;
using MinoNex;
using System.IO.Ports;

namespace Client
{
    public partial class KnxProject : Form
    {
        // Register the event and connect them to the control
        private void SetControlEvents(Control control, bool isNewControl)
        {
            // Suspends layout for all the handler calls below and is paired with the single
            // ResumeLayout at the end of the method. Because the KnxLink and KnxCronoThermostat
            // branches suspend the same control object again, WinForms counts the nesting and lays
            // the control out only when this outer suspension ends.
            control.SuspendLayout();

            // These subscriptions run for every control, before the kind-specific switch. Types
            // that parse to no listed kind still get position, size, mouse and appearance
            // tracking.
            control.LocationChanged += Control_LocationChanged;
            control.SizeChanged += Control_SizeChanged;
            // The four mouse handlers together receive every press, drag, leave and release on the
            // control, which is how the form follows pointer interaction with any kind of control.
            control.MouseDown += Control_MouseDown;
            control.MouseMove += control_MouseMove;
            control.MouseLeave += control_MouseLeave;
            control.MouseUp += control_MouseUp;
            // Colour, font and text changes go to shared handlers, so the form keeps these basic
            // appearance values in step whatever the specific control type is.
            control.BackColorChanged += Control_BackColorChanged;
            control.FontChanged += Control_FontChanged;
            control.TextChanged += Control_TextChanged;
            control.ForeColorChanged += Control_ForeColorChanged;

            // This form-level flag is set before the handlers are replayed directly below and in
            // the switch. This method does not reset it, so it is still true when the method
            // returns unless something else clears it.
            TemporaryStopControlRefresh = true;

            // Initialize BackColor
            Control_BackColorChanged(control, null);
            // The handlers are called with a null EventArgs to push the control's current font,
            // fore colour and text once. Any handler reached this way must not rely on e, because
            // it is null here.
            Control_FontChanged(control, null);
            Control_ForeColorChanged(control, null);
            Control_TextChanged(control, null);

            // The branch depends on the simple name of the runtime type, not on inheritance. Each
            // cast in a branch therefore needs the named type to derive from the class it is cast
            // to, or the cast throws. Kinds not listed in any case fall through with only the
            // common events above.
            switch (KnxControlTypeParse(control.GetType().Name))
            {
                // Every kind in this group, from the setpoint kinds to lamp-like ones such as
                // Bulb, is cast to MinoNex.KnxDataSwitch below. Each listed type must therefore
                // derive from KnxDataSwitch.
                case KnxControlType.KnxDataSwitch:
                case KnxControlType.KnxDataSwitch_3007:                
                case KnxControlType.KnxDataSwitch_3008:               
                case KnxControlType.KnxScenesSelect_5010:               
                case KnxControlType.KnxSetPoint:
                case KnxControlType.KnxSetPoint_14:
                case KnxControlType.KnxShutter:
                case KnxControlType.KnxThreeState:                
                case KnxControlType.KeyRecorder:
                case KnxControlType.KeyPlayer:
                case KnxControlType.Key2ndFunction:
                case KnxControlType.AudioSetting:
                case KnxControlType.Alarm:
                case KnxControlType.Bulb:
                case KnxControlType.Socket:
                case KnxControlType.Spot:
                case KnxControlType.Chandelier:
                case KnxControlType.ShutterUp:
                case KnxControlType.ShutterDown:
                case KnxControlType.Stop:
                case KnxControlType.Increase:
                case KnxControlType.Decrease:
                case KnxControlType.Inc_KnxSetPoint:
                case KnxControlType.Dec_KnxSetPoint:
                    #region KnxDataSwitch
                    // knxDataSwitch is the same object as control, only typed as KnxDataSwitch.
                    // Later handler calls that pass knxDataSwitch as the sender therefore still
                    // refer to the control being set up.
                    MinoNex.KnxDataSwitch knxDataSwitch = (MinoNex.KnxDataSwitch)control;

                    // These events cover communication objects, on and off images, text placement,
                    // borders, alignment, sound, value and press behaviour, and page, password,
                    // delay and blocking settings. They are shared by every kind in this group.
                    knxDataSwitch.CommObjectChanged += knxDataSwitch_CommObjectChanged;
                    knxDataSwitch.ImageOnChanged += knxDataSwitch_ImageOnChanged;
                    knxDataSwitch.ImageOffChanged += knxDataSwitch_ImageOffChanged;
                    // The text placement, border and alignment handlers subscribed here are the
                    // ones replayed further down, so their stored layout matches the control as
                    // soon as it is added.
                    knxDataSwitch.TextAffiancatoChanged += knxDataSwitch_TextAffiancatoChanged;
                    knxDataSwitch.TextIsLeftChanged += knxDataSwitch_TextIsLeftChanged;                    
                    knxDataSwitch.BorderColorChanged += knxDataSwitch_BorderColorChanged;
                    knxDataSwitch.BorderStyleChanged += knxDataSwitch_BorderStyleChanged;
                    knxDataSwitch.BorderWidthChanged += knxDataSwitch_BorderWidthChanged;
                    knxDataSwitch.ImageAlignmentChanged += knxDataSwitch_ImageAlignmentChanged;
                    knxDataSwitch.TextAlignmentChanged += knxDataSwitch_TextAlignmentChanged;
                    knxDataSwitch.TextVerticalAlignmentChanged += knxDataSwitch_TextVerticalAlignmentChanged;
                    // The value and behaviour events from here down are mostly hooked for later
                    // changes. Of these, only FixedValue, ReadOnly, Value, PushType and
                    // AutoChangePage are also replayed further down.
                    knxDataSwitch.WaveChanged += knxDataSwitch_WaveChanged;
                    knxDataSwitch.FixedValueChanged += knxDataSwitch_FixedValueChanged;
                    knxDataSwitch.ReadOnlyChanged += knxDataSwitch_ReadOnlyChanged;
                    knxDataSwitch.ValueChanged += knxDataSwitch_ValueChanged;                    
                    knxDataSwitch.PushTypeChanged += knxDataSwitch_PushTypeChanged;
                    knxDataSwitch.TextContextAlignmentChanged += knxDataSwitch_TextContextAlignmentChanged;
                    knxDataSwitch.AutoChangePageChanged += knxDataSwitch_AutoChangePageChanged;
                    knxDataSwitch.PasswordChanged += knxDataSwitch_PasswordChanged;
                    knxDataSwitch.ExecDelayInMsecChanged += knxDataSwitch_ExecDelayInMsecChanged;
                    knxDataSwitch.TxCommObjectChanged += knxDataSwitch_TxCommObjectChanged;
                    knxDataSwitch.OneShotChanged += knxDataSwitch_OneShotChanged;
                    knxDataSwitch.ResetOnClickChanged += knxDataSwitch_ResetOnClickChanged;
                    knxDataSwitch.BlinkTimeInMilliSecChanged += knxDataSwitch_BlinkTimeInMilliSecChanged;
                    knxDataSwitch.BuzzerChanged += knxDataSwitch_BuzzerChanged;
                    knxDataSwitch.ConditionChanged += knxDataSwitch_ConditionChanged;
                    knxDataSwitch.AlarmPageChanged += knxDataSwitch_AlarmPageChanged;
                    knxDataSwitch.FreeSizeChanged += knxDataSwitch_FreeSizeChanged;
                    knxDataSwitch.BlockMasterCommObjectChanged += knxDataSwitch_BlockMasterCommObjectChanged;
                    knxDataSwitch.BlockSlaveCommObjectChanged += knxDataSwitch_BlockSlaveCommObjectChanged;

                    // The same type name is parsed again to hook events that exist only on
                    // subclasses of KnxDataSwitch. Kinds with no case here, such as KnxShutter,
                    // Bulb or Stop, keep only the shared data-switch events.
                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        // All four setpoint kinds are cast to KnxSetPoint, so Inc_KnxSetPoint and
                        // Dec_KnxSetPoint must derive from it. Their DecimalStep and Direction
                        // handlers are also replayed in the later kind-specific switch.
                        case KnxControlType.KnxSetPoint:
                        case KnxControlType.KnxSetPoint_14:
                        case KnxControlType.Inc_KnxSetPoint:
                        case KnxControlType.Dec_KnxSetPoint:
                            MinoNex.KnxSetPoint knxSetPoint = (MinoNex.KnxSetPoint)control;

                            knxSetPoint.DecimalStepChanged += KnxSetPoint_DecimalStepChanged;
                            knxSetPoint.DirectionChanged += KnxSetPoint_DirectionChanged;
                            break;
                        // Three-state controls get alarm image and alarm communication-object
                        // events. The later kind-specific switch has no replay for these, so the
                        // handlers first run on an actual change.
                        case KnxControlType.KnxThreeState:
                            MinoNex.KnxThreeState threeState = (MinoNex.KnxThreeState)control;

                            threeState.AlarmImageChanged += KnxThreeState_AlarmImageChanged;
                            threeState.AlarmCommObjectChanged += KnxThreeState_AlarmCommObjectChanged;
                            break;
                        // Both 3007 and 3008 types and the Increase and Decrease kinds are cast to
                        // KnxDataSwitch_3007, so all four must derive from it to share the step
                        // and direction events.
                        case KnxControlType.KnxDataSwitch_3007:
                        case KnxControlType.KnxDataSwitch_3008:
                        case KnxControlType.Increase:
                        case KnxControlType.Decrease:
                            MinoNex.KnxDataSwitch_3007 knxDataSwitch3007 = (MinoNex.KnxDataSwitch_3007)control;

                            knxDataSwitch3007.StepChanged += KnxDataSwitch_3007_StepChanged;
                            knxDataSwitch3007.DirectionChanged += KnxDataSwitch_3007_DirectionChanged;
                            break;
                        // The scene-select control raises separate events for its on selection,
                        // its off selection and its mask. All three are hooked here and replayed
                        // together later.
                        case KnxControlType.KnxScenesSelect_5010:
                            MinoNex.KnxScenesSelect_5010 knxScenesSelect5010 = (MinoNex.KnxScenesSelect_5010)control;

                            knxScenesSelect5010.SelectOffChanged += KnxScenesSelect_SelectOffChanged;
                            knxScenesSelect5010.SelectOnChanged += KnxScenesSelect_SelectOnChanged;
                            knxScenesSelect5010.MaskChanged += KnxScenesSelect_MaskChanged;                           
                            break;
                        // KeyPlayer is cast to KeyRecorder, so a player shares the recorder's
                        // file-name event and the same handler serves both kinds.
                        case KnxControlType.KeyRecorder:
                        case KnxControlType.KeyPlayer:
                            MinoNex.KeyRecorder keyRecorder = (MinoNex.KeyRecorder)control;
                            keyRecorder.RecFileNameChanged += KeyRecorderPlayer_RecFileNameChanged;
                            break;
                        // The audio-setting control's three volume events are hooked here. The
                        // matching replay later passes knxDataSwitch, which is the same object, as
                        // the sender.
                        case KnxControlType.AudioSetting:
                            MinoNex.AudioSetting audioSetting = (MinoNex.AudioSetting)control;
                            audioSetting.LocalVolumeChanged += KnxProject_LocalVolumeChanged;
                            audioSetting.OutputVolumeChanged += KnxProject_OutputVolumeChanged;
                            audioSetting.InputVolumeChanged += KnxProject_InputVolumeChanged;
                            break;                        
                    }

                    //image only for old project (where DataPointaType is 5.001)
                    bool flagDontChangeImage = false;
                    // The form field picks default on and off images. Values with no case here,
                    // such as 0, 4 or 14, leave the images untouched and the flag false, so the
                    // current images are replayed at the end instead.
                    switch(KnxDataPoint_IDSubField)
                    {
                        // Cases 1 to 9 assign images whether or not the control is new, so they
                        // overwrite any images an existing control already carries. For example,
                        // value 2 always yields lamp_off48 and lamp_on48, and the flag then
                        // suppresses the image replay.
                        case 1: //dimmer
                            knxDataSwitch.ImageOff = Resources.tasto_default_off;
                            knxDataSwitch.ImageOn = Resources.tasto_default_on;
                            flagDontChangeImage = true;
                            break;
                        case 2: //light
                            knxDataSwitch.ImageOff = Resources.lamp_off48;
                            knxDataSwitch.ImageOn = Resources.lamp_on48;
                            flagDontChangeImage = true;
                            break;
                        case 3: //shutter
                            knxDataSwitch.ImageOff = Resources.Close1;
                            knxDataSwitch.ImageOn = Resources.Open1;
                            flagDontChangeImage = true;
                            break;
                        case 5: //connect
                            knxDataSwitch.ImageOff = Resources.rosso;
                            knxDataSwitch.ImageOn = Resources.verde;
                            flagDontChangeImage = true;
                            break;
                        case 8: //shutter-up-down
                            knxDataSwitch.ImageOff = Resources.Down;
                            knxDataSwitch.ImageOn = Resources.Up;
                            flagDontChangeImage = true;
                            break;
                        case 9: //header-on-off
                            knxDataSwitch.ImageOff = Resources.switch_off;
                            knxDataSwitch.ImageOn = Resources.switch_on;
                            flagDontChangeImage = true;
                            break;
                        // From here on, the cases assign images only when isNewControl is true, so
                        // an existing control keeps the images it was saved with. For example,
                        // value 10 with an existing control leaves both images as they are and
                        // still sets the flag.
                        case 10: //timer
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.TIMER_OFF;
                                knxDataSwitch.ImageOn = Resources.TIMER_ON;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 11: //alarm
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Off;
                                knxDataSwitch.ImageOn = Resources.On;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 12: //recorder
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Stop_Hot_icon;
                                knxDataSwitch.ImageOn = Resources.Record_Normal_Red_icon;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 13: //player
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Play_Disabled_icon;
                                knxDataSwitch.ImageOn = Resources.Step_Forward_Pressed_Blue_icon;
                            }
                            flagDontChangeImage = true;
                            break;
                        // Several of these cases set the same image for both states, for example
                        // dimmer_bottom_small for value 37. The control then looks the same
                        // whether on or off, and its state has to show some other way.
                        case 37: //dimmer
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.dimmer_bottom_small;
                                knxDataSwitch.ImageOn = Resources.dimmer_bottom_small;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 38: //light
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.down_azzurro;
                                knxDataSwitch.ImageOn = Resources.down_azzurro;
                            }
                            flagDontChangeImage = true;
                            break;                        
                        case 39: //shutter-up-down
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.up_azzurro;
                                knxDataSwitch.ImageOn = Resources.down_azzurro;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 40: //header-on-off
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.silver;
                                knxDataSwitch.ImageOn = Resources.red;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 41: //Bulb
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Bulb_eco_OFF;
                                knxDataSwitch.ImageOn = Resources.Bulb_eco_ON;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 42: //Socket
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Socket_OFF;
                                knxDataSwitch.ImageOn = Resources.Socket_ON;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 43: //Spot
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Spot_OFF;
                                knxDataSwitch.ImageOn = Resources.Spot_ON;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 44: //Chandelier
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Chandelier_OFF;
                                knxDataSwitch.ImageOn = Resources.Chandelier_ON;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 45: //ShutterUp
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.SHUTTER_UP;
                                knxDataSwitch.ImageOn = Resources.SHUTTER_UP;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 46: //ShutterDown
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.SHUTTER_DOWN;
                                knxDataSwitch.ImageOn = Resources.SHUTTER_DOWN;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 47: //Stop
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.STOP;
                                knxDataSwitch.ImageOn = Resources.STOP;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 48: //Increase
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Brightness_Incrementa;
                                knxDataSwitch.ImageOn = Resources.Brightness_Incrementa;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 49: //Decrease
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Brightness_Decrementa;
                                knxDataSwitch.ImageOn = Resources.Brightness_Decrementa;
                            }
                            flagDontChangeImage = true;
                            break;
                        // This is the only case where the flag depends on isNewControl, which
                        // makes the later image-handler replay depend on it too.
                        case 50: //Scenario
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.Scenario_Off;
                                knxDataSwitch.ImageOn = Resources.Scenario_On;
                            }
                            // For a new control, the scenario images are assigned and the flag is
                            // false, so the ImageOn and ImageOff handlers run afterwards with
                            // those images. For an existing control, nothing is assigned and the
                            // flag is true, so the handlers are skipped.
                            flagDontChangeImage = isNewControl ? false : true;
                            break;
                        // The increase and decrease setpoint values reuse the SHUTTER_UP and
                        // SHUTTER_DOWN images, each for both the on and the off state.
                        case 51: //increase_setpoint
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.SHUTTER_UP;
                                knxDataSwitch.ImageOn = Resources.SHUTTER_UP;
                            }
                            flagDontChangeImage = true;
                            break;
                        case 52: //decrease_setpoint
                            if (isNewControl)
                            {
                                knxDataSwitch.ImageOff = Resources.SHUTTER_DOWN;
                                knxDataSwitch.ImageOn = Resources.SHUTTER_DOWN;
                            }
                            flagDontChangeImage = true;
                            break;
                    }
                    // Clearing the field makes the chosen image default apply to this call only.
                    // It is cleared only in this branch, so a call for any other kind of control
                    // leaves the current value in place.
                    KnxDataPoint_IDSubField = 0;
                    // The image handlers are replayed only when no case above handled the images.
                    // That covers unlisted values and a new scenario control.
                    if (!flagDontChangeImage)
                    {
                        knxDataSwitch_ImageOnChanged(knxDataSwitch, null);
                        knxDataSwitch_ImageOffChanged(knxDataSwitch, null);
                    }

                    // New controls get their context text at the bottom centre. Existing controls
                    // keep the alignment they were saved with, which the TextContextAlignment
                    // handler then replays below.
                    if (isNewControl)
                        knxDataSwitch.TextContextAlignment = ContentAlignment.BottomCenter;

                    // FreeSize is replayed before the text and border handlers, so the sizing mode
                    // is known before placement and border values are applied. BorderStyle is
                    // hooked above but not replayed in this list.
                    knxDataSwitch_FreeSizeChanged(knxDataSwitch, null);
                    knxDataSwitch_TextAffiancatoChanged(knxDataSwitch, null);
                    knxDataSwitch_TextIsLeftChanged(knxDataSwitch, null);
                    knxDataSwitch_BorderColorChanged(knxDataSwitch, null);
                    knxDataSwitch_BorderWidthChanged(knxDataSwitch, null);
                    knxDataSwitch_ImageAlignmentChanged(knxDataSwitch, null);
                    knxDataSwitch_TextAlignmentChanged(knxDataSwitch, null);
                    knxDataSwitch_TextVerticalAlignmentChanged(knxDataSwitch, null);
                    knxDataSwitch_TextContextAlignmentChanged(knxDataSwitch, null);
                    knxDataSwitch_FixedValueChanged(knxDataSwitch, null);
                    knxDataSwitch_ReadOnlyChanged(knxDataSwitch, null);
                    // Value is replayed after FixedValue and ReadOnly, so the value handler runs
                    // once the form already holds those settings for this control.
                    knxDataSwitch_ValueChanged(knxDataSwitch, null);
                    knxDataSwitch_PushTypeChanged(knxDataSwitch, null);
                    knxDataSwitch_AutoChangePageChanged(knxDataSwitch, null); 

                    // This replays the subclass-only handlers hooked in the earlier inner switch.
                    // The three-state and key recorder or player kinds have no case here, so their
                    // extra handlers wait for a real change.
                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxDataSwitch_3007:
                        case KnxControlType.KnxDataSwitch_3008:
                        case KnxControlType.Increase:
                        case KnxControlType.Decrease:
                            KnxDataSwitch_3007_StepChanged(knxDataSwitch, null);
                            KnxDataSwitch_3007_DirectionChanged(knxDataSwitch, null);
                            break;
                        case KnxControlType.KnxScenesSelect_5010:
                            KnxScenesSelect_SelectOffChanged(knxDataSwitch, null);
                            KnxScenesSelect_SelectOnChanged(knxDataSwitch, null);
                            KnxScenesSelect_MaskChanged(knxDataSwitch, null);                              
                            break;
                        // The volume handlers receive knxDataSwitch as the sender. It is the same
                        // object as the audio-setting control, so a handler that casts the sender
                        // back to AudioSetting still gets the right instance.
                        case KnxControlType.AudioSetting:
                            KnxProject_LocalVolumeChanged(knxDataSwitch, null);
                            KnxProject_OutputVolumeChanged(knxDataSwitch, null);
                            KnxProject_InputVolumeChanged(knxDataSwitch, null);
                            break;
                        case KnxControlType.KnxSetPoint:
                        case KnxControlType.KnxSetPoint_14:
                        case KnxControlType.Inc_KnxSetPoint:
                        case KnxControlType.Dec_KnxSetPoint:
                            KnxSetPoint_DecimalStepChanged(knxDataSwitch, null);
                            KnxSetPoint_DirectionChanged(knxDataSwitch, null);
                            break;
                    }
                    // Layout is not resumed here. The whole data-switch setup still runs under the
                    // suspension begun at the top of the method.
                    break;
                #endregion

                // ----------------------------------------------------------------------
                case KnxControlType.KnxDataSlider:
                    #region KnxDataSlider
                    // The slider hooks orientation, range, value and communication-object events.
                    // Everything except the communication object is replayed straight away.
                    MinoNex.KnxDataSlider knxDataSlider = (MinoNex.KnxDataSlider)control;

                    knxDataSlider.OrientationChanged += knxDataSlider_OrientationChanged;
                    knxDataSlider.MinimumChanged += knxDataSlider_MinimumChanged;
                    knxDataSlider.MaximumChanged += knxDataSlider_MaximumChanged;
                    knxDataSlider.ValueChanged += knxDataSlider_ValueChanged;
                    knxDataSlider.CommObjectChanged += knxDataSlider_CommObjectChanged;
                    knxDataSlider.MouseDown += Control_MouseDown;

                    // The rest of the code for the KnxDataSlider case
                    knxDataSlider_OrientationChanged(knxDataSlider, null);
                    // Minimum is replayed before Maximum and both before Value, so the handlers
                    // see the range before the value that has to lie within it.
                    knxDataSlider_MinimumChanged(knxDataSlider, null);
                    knxDataSlider_MaximumChanged(knxDataSlider, null);
                    knxDataSlider_ValueChanged(knxDataSlider, null);
                    break;
                    #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxLink:
                // These navigation, scene, serial and graph kinds all share the KnxLink events.
                // Some of them get extra subtype events in the inner switch.
                case KnxControlType.KnxGraph:
                case KnxControlType.KnxExit:
                case KnxControlType.KnxScene:
                case KnxControlType.KnxSetup:
                case KnxControlType.KnxSerialTransmit:
                case KnxControlType.KnxScenesSave:
                case KnxControlType.ShiftLeft:
                case KnxControlType.ShiftRight:
                case KnxControlType.Home:
                    #region KnxLink
                    // Every kind in this group is cast to KnxLink and must derive from it. This
                    // inner SuspendLayout is matched by a ResumeLayout at the end of this case.
                    MinoNex.KnxLink knxLink = (MinoNex.KnxLink)control;
                    // Because knxLink is control, this raises the suspension count to two. The
                    // ResumeLayout at the end of this case only lowers it back to one, and layout
                    // still waits for the outer resume.
                    knxLink.SuspendLayout();

                    // The border, text placement, icon, value, sound, password, timeout and
                    // free-size events hooked here are the common KnxLink set. Most of them, but
                    // not all, are replayed below.
                    knxLink.BorderColorChanged += knxLink_BorderColorChanged;
                    knxLink.BorderStyleChanged += knxLink_BorderStyleChanged;
                    knxLink.BorderWidthChanged += knxLink_BorderWidthChanged;
                    knxLink.TextContextAlignmentChanged += knxLink_TextContextAlignmentChanged;
                    knxLink.TextAffiancatoChanged += knxLink_TextAffiancatoChanged;
                    knxLink.TextIsLeftChanged += knxLink_TextIsLeftChanged;
                    knxLink.IconChanged += knxLink_IconChanged;
                    knxLink.ValueChanged += knxLink_ValueChanged;
                    knxLink.ImageAlignmentChanged += knxLink_ImageAlignmentChanged;
                    knxLink.TextAlignmentChanged += knxLink_TextAlignmentChanged;
                    knxLink.TextVerticalAlignmentChanged += knxLink_TextVerticalAlignmentChanged;
                    knxLink.WaveChanged += KnxLink_WaveChanged;
                    knxLink.PasswordChanged += knxLink_PasswordChanged;
                    knxLink.BackTimeoutInSecChanged += knxLink_BackTimeoutInSecChanged;
                    knxLink.FreeSizeChanged += knxLink_FreeSizeChanged;

                    // A newly created scene control gets the ALLSORTS icon before the replay. The
                    // IconChanged replay below therefore already sees that icon.
                    if(isNewControl && KnxControlTypeParse(control.GetType().Name)==KnxControlType.KnxScene)
                        knxLink.Icon = Resources.ALLSORTS;

                    // The kind is parsed again to hook events specific to KnxExit,
                    // KnxSerialTransmit, KnxGraph and KnxScene. These are downcasts of knxLink,
                    // which is still the same control object.
                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxExit:
                            // The exit control gets its own password handler in addition to the
                            // shared knxLink_PasswordChanged. The final switch in this branch
                            // replays this one instead of the value handler.
                            MinoNex.KnxExit knxExit = (MinoNex.KnxExit)knxLink;
                            knxExit.PasswordChanged += KnxExit_PasswordChanged;
                            break;
                        case KnxControlType.KnxSerialTransmit:
                            // The serial transmit control exposes its port, line format, line
                            // ending, transmit string, communication object and delay as separate
                            // events. All of them are only hooked here, not replayed.
                            MinoNex.KnxSerialTransmit knxSerial = (MinoNex.KnxSerialTransmit)knxLink;

                            knxSerial.TxStringChanged += KnxSerialTransmit_TxStringChanged;
                            knxSerial.BaudRateChanged += KnxSerialTransmit_BaudRateChanged;                            
                            knxSerial.DataBitChanged += KnxSerialTransmit_DataBitChanged;
                            knxSerial.StopBitChanged += KnxSerialTransmit_StopBitChanged;
                            knxSerial.ParityChanged += KnxSerialTransmit_ParityChanged;
                            knxSerial.AddCRChanged += KnxSerialTransmit_AddCRChanged;
                            knxSerial.ComPortChanged += KnxSerialTransmit_ComPortChanged;
                            knxSerial.CommObjectChanged += KnxSerialTransmit_CommObjectChanged;
                            knxSerial.ExecDelayInMsecChanged += KnxSerialTransmit_ExecDelayInMsecChanged;
                            break;
                        case KnxControlType.KnxGraph:
                            // A graph additionally raises a change for its alternate communication
                            // object, which goes to its own handler.
                            MinoNex.KnxGraph knxGraph = (MinoNex.KnxGraph)knxLink;
                            knxGraph.AltCommObjectChanged += KnxGraph_AltCommObjectChanged;
                            break;
                        case KnxControlType.KnxScene:
                            // A scene has both a communication object and a blocking communication
                            // object, each with its own handler.
                            MinoNex.KnxScene knxScene = (MinoNex.KnxScene)knxLink;
                            knxScene.CommObjectChanged += KnxScene_CommObjectChanged;
                            knxScene.BlockCommObjectChanged += KnxScene_BlockCommObjectChanged;
                            break;
                    }

                    // As with data switches, only new link controls get bottom-centre context
                    // text. Existing ones keep the saved alignment, which is replayed below.
                    if (isNewControl)
                        knxLink.TextContextAlignment = ContentAlignment.BottomCenter;

                    // FreeSize is replayed first again, then text, border, icon and alignment
                    // values. Value, Wave, Password and timeout are not part of this replay.
                    knxLink_FreeSizeChanged(knxLink, null);
                    knxLink_TextAffiancatoChanged(knxLink, null);
                    knxLink_TextIsLeftChanged(knxLink, null);
                    knxLink_BorderColorChanged(knxLink, null);
                    knxLink_BorderStyleChanged(knxLink, null);
                    knxLink_BorderWidthChanged(knxLink, null);
                    knxLink_IconChanged(knxLink, null);
                    knxLink_ImageAlignmentChanged(knxLink, null);
                    knxLink_TextAlignmentChanged(knxLink, null);
                    knxLink_TextVerticalAlignmentChanged(knxLink, null);
                    knxLink_TextContextAlignmentChanged(knxLink, null);

                    // Exit controls replay only their password. Every other link kind replays its
                    // value, and only when Value is not null, so the value handler is never called
                    // for an empty value.
                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxExit:
                            KnxExit_PasswordChanged(knxLink, null);
                            break;
                        default:
                            // Skipping a null Value means a link with no value set makes no value
                            // call during setup. The handler first runs when a value is assigned.
                            if(knxLink.Value!=null)
                                knxLink_ValueChanged(knxLink, null);                                                    
                            break;
                    }
                    // This matches the inner SuspendLayout. The count drops back to the outer
                    // suspension, so the actual layout pass still happens at the method's final
                    // ResumeLayout.
                    knxLink.ResumeLayout();
                    break;
                    #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxThermostat:
                    #region KnxThermostat
                    // The cast happens before the inner switch. A type whose name parses to
                    // KnxThermostat must therefore derive from MinoNex.KnxThermostat.
                    MinoNex.KnxThermostat knxThermostat = (MinoNex.KnxThermostat)control;

                    // The name is parsed again. Since the outer case already matched
                    // KnxThermostat, this single case is always taken.
                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxThermostat:
                            knxThermostat.SetPointGroupAddressChanged += knxThermostat_SetPointGroupAddressChanged;
                            knxThermostat.CommObjectChanged += knxThermostat_CommObjectChanged;
                            knxThermostat.ImageOnChanged += knxThermostat_ImageOnChanged;
                            knxThermostat.ImageOffChanged += knxThermostat_ImageOffChanged;
                            knxThermostat.TextChanged += knxThermostat_TextChanged;                                                        
                            knxThermostat.SetTemperatureChanged += knxThermostat_SetTemperatureChanged;
                            knxThermostat.NumbersThemeChanged += knxThermostat_NumbersThemeChanged;
                            knxThermostat.BorderStyleChanged += knxThermostat_BorderStyleChanged;
                            knxThermostat.ForeColorChanged += knxThermostat_ForeColorChanged;
                            knxThermostat.TxCommObjectChanged += knxThermostat_TxCommObjectChanged;

                            // Images, text, set temperature, theme, border style and fore colour
                            // are replayed. The set-point address, communication-object and
                            // transmit communication-object events are only hooked for later
                            // changes.
                            knxThermostat_ImageOnChanged(knxThermostat, null);
                            knxThermostat_ImageOffChanged(knxThermostat, null);
                            knxThermostat_TextChanged(knxThermostat, null);                            
                            knxThermostat_SetTemperatureChanged(knxThermostat, null);
                            knxThermostat_NumbersThemeChanged(knxThermostat, null);
                            knxThermostat_BorderStyleChanged(knxThermostat, null);
                            knxThermostat_ForeColorChanged(knxThermostat, null);
                            break;
                    }
                    break;
                    #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxThermostatExt:
                    #region KnxThermostatExt
                    // The extended thermostat adds a check box and a set button whose text and
                    // colours raise their own events, plus an enable communication object, on top
                    // of the basic thermostat events.
                    MinoNex.KnxThermostatExt knxThermostatExt = (MinoNex.KnxThermostatExt)control;

                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxThermostatExt:
                            knxThermostatExt.SetPointGroupAddressChanged += knxThermostatExt_SetPointGroupAddressChanged;
                            knxThermostatExt.CommObjectChanged += knxThermostatExt_CommObjectChanged;
                            knxThermostatExt.ImageOnChanged += knxThermostatExt_ImageOnChanged;
                            knxThermostatExt.ImageOffChanged += knxThermostatExt_ImageOffChanged;
                            knxThermostatExt.TextChanged += knxThermostatExt_TextChanged;
                            knxThermostatExt.SetTemperatureChanged += knxThermostatExt_SetTemperatureChanged;
                            knxThermostatExt.NumbersThemeChanged += knxThermostatExt_NumbersThemeChanged;
                            knxThermostatExt.BorderStyleChanged += knxThermostatExt_BorderStyleChanged;
                            knxThermostatExt.ChkEnabledForeColorChanged += knxThermostatExt_ChkEnabledForeColorChanged;
                            knxThermostatExt.ChkEnabledTextChanged += knxThermostatExt_ChkEnabledTextChanged;
                            knxThermostatExt.BtnSetForeColorChanged += knxThermostatExt_BtnSetForeColorChanged;
                            knxThermostatExt.BtnSetBackColorChanged += knxThermostatExt_BtnSetBackColorChanged;
                            knxThermostatExt.BtnSetTextChanged += knxThermostatExt_BtnSetTextChanged;
                            knxThermostatExt.ForeColorChanged += knxThermostatExt_ForeColorChanged;
                            knxThermostatExt.TxCommObjectChanged += knxThermostatExt_TxCommObjectChanged;
                            knxThermostatExt.EnableCommObjectChanged += knxThermostatExt_EnableCommObjectChanged;

                            // The replay covers the appearance values, including those of the
                            // check box and the set button. The three communication-object events
                            // and ForeColorChanged are not replayed here.
                            knxThermostatExt_ImageOnChanged(knxThermostatExt, null);
                            knxThermostatExt_ImageOffChanged(knxThermostatExt, null);
                            knxThermostatExt_TextChanged(knxThermostatExt, null);
                            knxThermostatExt_SetTemperatureChanged(knxThermostatExt, null);
                            knxThermostatExt_NumbersThemeChanged(knxThermostatExt, null);
                            knxThermostatExt_BorderStyleChanged(knxThermostatExt, null);
                            knxThermostatExt_ChkEnabledForeColorChanged(knxThermostatExt, null);
                            knxThermostatExt_ChkEnabledTextChanged(knxThermostatExt, null);
                            knxThermostatExt_BtnSetForeColorChanged(knxThermostatExt, null);
                            knxThermostatExt_BtnSetBackColorChanged(knxThermostatExt, null);
                            knxThermostatExt_BtnSetTextChanged(knxThermostatExt, null);
                            break;
                    }
                    break;
                    #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxCronoThermostat:
                    #region KnxCronoThermostat
                    // The chrono-thermostat adds a label font, a temperature range and a step to
                    // the extended thermostat's events. It also runs its own suspend and resume
                    // pair around the setup.
                    MinoNex.KnxCronoThermostat knxCronoThermostat = (MinoNex.KnxCronoThermostat)control;

                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxCronoThermostat:
                            // This nested suspension lets the many replayed handlers change the
                            // control without a layout pass after each one.
                            knxCronoThermostat.SuspendLayout();

                            knxCronoThermostat.SetPointGroupAddressChanged += knxCronoThermostat_SetPointGroupAddressChanged;
                            knxCronoThermostat.CommObjectChanged += knxCronoThermostat_CommObjectChanged;
                            knxCronoThermostat.ImageOnChanged += knxCronoThermostat_ImageOnChanged;
                            knxCronoThermostat.ImageOffChanged += knxCronoThermostat_ImageOffChanged;
                            knxCronoThermostat.TextChanged += knxCronoThermostat_TextChanged;
                            knxCronoThermostat.SetTemperatureChanged += knxCronoThermostat_SetTemperatureChanged;                            
                            knxCronoThermostat.BorderStyleChanged += knxCronoThermostat_BorderStyleChanged;
                            knxCronoThermostat.ChkEnabledForeColorChanged += knxCronoThermostat_ChkEnabledForeColorChanged;
                            knxCronoThermostat.ChkEnabledTextChanged += knxCronoThermostat_ChkEnabledTextChanged;
                            knxCronoThermostat.BtnSetForeColorChanged += knxCronoThermostat_BtnSetForeColorChanged;
                            knxCronoThermostat.BtnSetBackColorChanged += knxCronoThermostat_BtnSetBackColorChanged;
                            knxCronoThermostat.BtnSetTextChanged += knxCronoThermostat_BtnSetTextChanged;
                            knxCronoThermostat.ForeColorChanged += knxCronoThermostat_ForeColorChanged;
                            knxCronoThermostat.LabelFontChanged += knxCronoThermostat_LabelFontChanged;
                            knxCronoThermostat.MinimumChanged += knxCronoThermostat_MinimumChanged;
                            knxCronoThermostat.MaximumChanged += knxCronoThermostat_MaximumChanged;
                            knxCronoThermostat.TempStepChanged += knxCronoThermostat_TempStepChanged;
                            knxCronoThermostat.TxCommObjectChanged += knxCronoThermostat_TxCommObjectChanged;

                            // Set temperature is replayed first and the range and step last. A
                            // handler that reacts to Minimum, Maximum or TempStep therefore
                            // already has the set temperature.
                            knxCronoThermostat_SetTemperatureChanged(knxCronoThermostat, null);                            
                            knxCronoThermostat_BorderStyleChanged(knxCronoThermostat, null);
                            knxCronoThermostat_ChkEnabledForeColorChanged(knxCronoThermostat, null);
                            knxCronoThermostat_ChkEnabledTextChanged(knxCronoThermostat, null);
                            knxCronoThermostat_BtnSetForeColorChanged(knxCronoThermostat, null);
                            knxCronoThermostat_BtnSetBackColorChanged(knxCronoThermostat, null);
                            knxCronoThermostat_BtnSetTextChanged(knxCronoThermostat, null);
                            knxCronoThermostat_ImageOnChanged(knxCronoThermostat, null);
                            knxCronoThermostat_ImageOffChanged(knxCronoThermostat, null);
                            knxCronoThermostat_TextChanged(knxCronoThermostat, null);
                            knxCronoThermostat_LabelFontChanged(knxCronoThermostat, null);
                            knxCronoThermostat_MinimumChanged(knxCronoThermostat, null);
                            knxCronoThermostat_MaximumChanged(knxCronoThermostat, null);
                            knxCronoThermostat_TempStepChanged(knxCronoThermostat, null);
                            // ResumeLayout here only undoes the nested suspension. SetSize then
                            // runs while the outer suspension from the top of the method still
                            // holds, so its layout effect shows at the final resume.
                            knxCronoThermostat.ResumeLayout();
                            knxCronoThermostat.SetSize();
                            break;
                    }
                    break;
                #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxHVProgressBar:
                    #region KnxHVProgressBar
                    // The progress bar is cast and its inner switch, like the thermostat ones,
                    // always takes its single case.
                    MinoNex.KnxHVProgressBar knxHVProgressBar = (MinoNex.KnxHVProgressBar)control;

                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxHVProgressBar:
                            // Unlike most branches, this one only subscribes. No handler is called
                            // for the current values, so each handler first runs when the matching
                            // property changes.
                            knxHVProgressBar.AutoChangePageChanged += knxHVProgressBar_AutoChangePageChanged;
                            knxHVProgressBar.CommObjectChanged += knxHVProgressBar_CommObjectChanged;
                            knxHVProgressBar.BarColorChanged += knxHVProgressBar_BarColorChanged;
                            knxHVProgressBar.BorderColorChanged += knxHVProgressBar_BorderColorChanged;
                            knxHVProgressBar.BorderStyleChanged += knxHVProgressBar_BorderStyleChanged;
                            knxHVProgressBar.DrawStyleChanged += knxHVProgressBar_DrawStyleChanged;
                            knxHVProgressBar.GradientStyleChanged += knxHVProgressBar_GradientStyleChanged;
                            knxHVProgressBar.MaximumChanged += knxHVProgressBar_MaximumChanged;
                            knxHVProgressBar.MinimumChanged += knxHVProgressBar_MinimumChanged;
                            knxHVProgressBar.ShowPercentValueTextChanged += knxHVProgressBar_ShowPercentValueTextChanged;
                            knxHVProgressBar.ShowValueTextChanged += knxHVProgressBar_ShowValueTextChanged;
                            knxHVProgressBar.VerticalDirectionChanged += knxHVProgressBar_VerticalDirectionChanged;
                            knxHVProgressBar.BarGradientColorChanged += knxHVProgressBar_BarGradientColorChanged;
                            knxHVProgressBar.ReverseDirectionChanged += knxHVProgressBar_ReverseDirectionChanged;
                            break;
                    }
                    break;
                    #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxLabel:
                // Every kind in this group is cast to KnxLabel. Date, time, thermometer, generic,
                // string and the value types must therefore all derive from it.
                case KnxControlType.KnxDateTime:
                case KnxControlType.KnxThermometer:
                case KnxControlType.KnxDataGeneric:
                case KnxControlType.KnxDate:
                case KnxControlType.KnxTime:
                case KnxControlType.KnxValueVolt_9020:
                case KnxControlType.KnxValueCurr_9021:
                case KnxControlType.KnxString_16000:
                case KnxControlType.KnxValueLux_9004:
                case KnxControlType.KnxValueWsp_9005:
                case KnxControlType.KnxValuePres_9006:
                case KnxControlType.KnxDataLabel_DPT5:
                case KnxControlType.KnxValueGeneric_9:
                case KnxControlType.KnxValuePower_9024:
                case KnxControlType.KnxShowValuePower_9024:
                case KnxControlType.KnxShowCounter_14:
                    #region KnxLabel
                    // knxLabel and the later subtype variables are casts of the same control
                    // object, so each replay reaches the same instance whichever variable is
                    // passed.
                    MinoNex.KnxLabel knxLabel = (MinoNex.KnxLabel)control;

                    // These border, auto-size, alignment, sound and visibility events are shared
                    // by all label kinds and hooked before the subtype-specific ones.
                    knxLabel.BorderColorChanged += knxLabel_BorderColorChanged;
                    knxLabel.BorderStyleWideChanged += knxLabel_BorderStyleWideChanged;
                    knxLabel.BorderWidthChanged += knxLabel_BorderWidthChanged;
                    knxLabel.AutoSizeChanged += knxLabel_AutoSizeChanged;
                    knxLabel.TextAlignChanged += knxLabel_TextAlignChanged;
                    knxLabel.WaveChanged += knxLabel_WaveChanged;
                    knxLabel.BorderStyleChanged += knxLabel_BorderStyleChanged;
                    knxLabel.VisibleChanged += knxLabel_VisibleChanged;

                    // This switch parses knxLabel's type name, which is the same runtime type as
                    // control. Each case hooks events found only on that subtype.
                    switch (KnxControlTypeParse(knxLabel.GetType().Name))
                    {
                        case KnxControlType.KnxThermometer:
                            // The thermometer's value, communication object and automatic page
                            // change are hooked but not replayed.
                            MinoNex.KnxThermometer knxThermometer = (MinoNex.KnxThermometer)knxLabel;

                            knxThermometer.ValueChanged += knxThermometer_ValueChanged;
                            knxThermometer.CommObjectChanged += KnxThermometer_CommObjectChanged;
                            knxThermometer.AutoChangePageChanged += KnxThermometer_AutoChangePageChanged;                            
                            break;
                        case KnxControlType.KnxValueVolt_9020:
                        case KnxControlType.KnxValueCurr_9021:
                        case KnxControlType.KnxValueLux_9004:
                        case KnxControlType.KnxValueWsp_9005:
                        case KnxControlType.KnxValuePres_9006:
                        case KnxControlType.KnxValuePower_9024:
                        case KnxControlType.KnxShowValuePower_9024:
                        case KnxControlType.KnxShowCounter_14:
                            // All eight value kinds are cast to KnxValueVolt_9020, so they share
                            // its value, communication object, page change and scale events. Each
                            // listed type must derive from it.
                            MinoNex.KnxValueVolt_9020 knxValueVolt9020eDerivati = (MinoNex.KnxValueVolt_9020)knxLabel;

                            knxValueVolt9020eDerivati.ValueChanged += KnxValueVolt_9020_eDerivati_ValueChanged;
                            knxValueVolt9020eDerivati.CommObjectChanged += KnxValueVolt_9020_eDerivati_CommObjectChanged;
                            knxValueVolt9020eDerivati.AutoChangePageChanged += KnxValueVolt_9020_eDerivati_AutoChangePageChanged;
                            knxValueVolt9020eDerivati.KScaleChanged += KnxValueVolt_9020_eDerivati_KScaleChanged;
                            
                            // The power, power-display and counter-display kinds are also cast to
                            // KnxValuePower_9024. This check runs only inside the shared value
                            // case, and those three types must derive from KnxValuePower_9024.
                            if (KnxControlTypeParse(knxLabel.GetType().Name) == KnxControlType.KnxValuePower_9024 ||
                                KnxControlTypeParse(knxLabel.GetType().Name) == KnxControlType.KnxShowValuePower_9024 ||
                                KnxControlTypeParse(knxLabel.GetType().Name) == KnxControlType.KnxShowCounter_14)
                            {
                                MinoNex.KnxValuePower_9024 knxValuePower9024 = (MinoNex.KnxValuePower_9024)knxLabel;

                                knxValuePower9024.LinkCommObjPri01Changed += KnxValuePower9024_LinkCommObjPri01Changed;
                                knxValuePower9024.LinkCommObjPri02Changed += KnxValuePower9024_LinkCommObjPri02Changed;
                                knxValuePower9024.LinkCommObjPri03Changed += KnxValuePower9024_LinkCommObjPri03Changed;
                                knxValuePower9024.LinkCommObjPri04Changed += KnxValuePower9024_LinkCommObjPri04Changed;
                                knxValuePower9024.LinkCommObjPri05Changed += KnxValuePower9024_LinkCommObjPri05Changed;
                                knxValuePower9024.LinkCommObjPri06Changed += KnxValuePower9024_LinkCommObjPri06Changed;
                                knxValuePower9024.AlarmThresholdChanged += KnxValuePower9024_AlarmThresholdChanged;
                                knxValuePower9024.StatusCommObjectChanged += KnxValuePower9024_StatusCommObjectChanged;
                                knxValuePower9024.UnitChanged += KnxValuePower9024_UnitChanged;
                                knxValuePower9024.TimeFilterInmSecChanged += KnxValuePower9024_TimerFilterInmSecChanged;
                                knxValuePower9024.AlarmThresholdCommObjectChanged += KnxValuePower9024_AlarmThresholdCommObjectChanged;

                                // Of the power events, only the time filter handler is replayed.
                                // The link communication objects, alarm threshold, status and unit
                                // handlers run only on later changes.
                                KnxValuePower9024_TimerFilterInmSecChanged(knxLabel, null);
                            }
                            break;
                        case KnxControlType.KnxValueGeneric_9:
                            // The generic value control has scale, value label and sign settings
                            // as well as the usual value, communication-object and page events.
                            // None of them are replayed in this branch.
                            MinoNex.KnxValueGeneric_9 knxValueGeneric9 = (MinoNex.KnxValueGeneric_9)knxLabel;

                            knxValueGeneric9.ValueChanged += KnxValueGeneric_9_ValueChanged;
                            knxValueGeneric9.CommObjectChanged += KnxValueGeneric_9_CommObjectChanged;
                            knxValueGeneric9.AutoChangePageChanged += KnxValueGeneric_9_AutoChangePageChanged;
                            knxValueGeneric9.KScaleChanged += KnxValueGeneric_9_KScaleChanged;
                            knxValueGeneric9.ValueLabelChanged += KnxValueGeneric_9_ValueLabelChanged;
                            knxValueGeneric9.SignEnabledChanged += KnxValueGeneric_9_SignEnabledChanged;
                            break;
                        case KnxControlType.KnxHVProgressBar:
                            break;
                        case KnxControlType.KnxString_16000:
                            // The string control hooks its communication object, page change and
                            // read-only events. Only ReadOnly is replayed, in the final switch of
                            // this branch.
                            MinoNex.KnxString_16000 knxString16000 = (MinoNex.KnxString_16000)knxLabel;

                            knxString16000.CommObjectChanged += KnxString_16000_CommObjectChanged;
                            knxString16000.AutoChangePageChanged += KnxString_16000_AutoChangePageChanged;
                            knxString16000.ReadOnlyChanged += KnxString_16000_ReadOnlyChanged;
                            break;
                        case KnxControlType.KnxTime:
                            // This casts control rather than knxLabel, but both refer to the same
                            // object, so the time events are hooked on the label being set up.
                            MinoNex.KnxTime knxTime = (MinoNex.KnxTime)control;

                            knxTime.CommObjectChanged += knxTime_CommObjectChanged;
                            knxTime.ShortFormActiveChanged += knxTime_ShortFormActiveChanged;
                            knxTime.DaySelectedChanged += knxTime_DaySelectedChanged;
                            knxTime.TimePeriodChanged += knxTime_TimePeriodChanged;
                            knxTime.IsMasterSelectedChanged += knxTime_IsMasterSelectedChanged;
                            knxTime.TimeChanged += knxTime_TimeChanged;

                            // The time format, day, period, master flag and time are replayed at
                            // once. The communication-object handler is only hooked.
                            knxTime_ShortFormActiveChanged(knxTime, null);
                            knxTime_DaySelectedChanged(knxTime, null);
                            knxTime_TimePeriodChanged(knxTime, null);
                            knxTime_IsMasterSelectedChanged(knxTime, null);
                            knxTime_TimeChanged(knxTime, null);
                            break;
                        case KnxControlType.KnxDate:
                            // The date control mirrors the time control, with a date instead of
                            // day, period and time values.
                            MinoNex.KnxDate knxDate = (MinoNex.KnxDate)control;

                            knxDate.CommObjectChanged += knxDate_CommObjectChanged;
                            knxDate.ShortFormActiveChanged += knxDate_ShortFormActiveChanged;
                            knxDate.IsMasterSelectedChanged += knxDate_IsMasterSelectedChanged;
                            knxDate.DateChanged += knxDate_DateChanged;

                            knxDate_ShortFormActiveChanged(knxDate, null);
                            knxDate_IsMasterSelectedChanged(knxDate, null);
                            knxDate_DateChanged(knxDate, null);
                            break;
                        case KnxControlType.KnxDateTime:
                            // The date-time control tracks only its short-form flag and replays it
                            // straight away.
                            MinoNex.KnxDateTime knxDateTime = (MinoNex.KnxDateTime)control;
                            knxDateTime.ShortFormActiveChanged += knxDateTime_ShortFormActiveChanged;

                            knxDateTime_ShortFormActiveChanged(knxDateTime, null);
                            break;
                        case KnxControlType.KnxDataGeneric:
                            // The generic data label hooks just its communication-object event,
                            // with no replay.
                            MinoNex.KnxDataGeneric knxDataGeneric = (MinoNex.KnxDataGeneric)control;
                            knxDataGeneric.CommObjectChanged += knxDataGeneric_CommObjectChanged;
                            break;
                        case KnxControlType.KnxDataLabel_DPT5:
                            // The DPT5 label adds a range, a unit type and a sub data type to the
                            // common label events.
                            MinoNex.KnxDataLabel_DPT5 knxDataLabelDPT5 = (MinoNex.KnxDataLabel_DPT5)knxLabel;

                            knxDataLabelDPT5.CommObjectChanged += knxDataLabel_DPT5_CommObjectChanged;
                            knxDataLabelDPT5.MinimumChanged += knxDataLabel_DPT5_MinimumChanged;
                            knxDataLabelDPT5.MaximumChanged += knxDataLabel_DPT5_MaximumChanged;
                            knxDataLabelDPT5.UnitTypeChanged += knxDataLabel_DPT5_UnitTypeChanged;
                            knxDataLabelDPT5.SubDataTypeChanged += knxDataLabel_DPT5_SubDataTypeChanged;

                            // Minimum is replayed before Maximum and then the sub data type.
                            // UnitType is hooked but not replayed.
                            knxDataLabel_DPT5_MinimumChanged(knxDataLabelDPT5, null);
                            knxDataLabel_DPT5_MaximumChanged(knxDataLabelDPT5, null);
                            knxDataLabel_DPT5_SubDataTypeChanged(knxDataLabelDPT5, null);
                            break;
                    }

                    
                    // The common label values are replayed after the subtype events, so subtype
                    // handlers hooked above are already in place when these handlers run. Padding
                    // is replayed here as well.
                    knxLabel_BorderColorChanged(knxLabel, null);
                    knxLabel_BorderStyleWideChanged(knxLabel, null);
                    knxLabel_BorderWidthChanged(knxLabel, null);
                    knxLabel_PaddingChanged(knxLabel, null);
                    knxLabel_AutoSizeChanged(knxLabel, null);
                    knxLabel_TextAlignChanged(knxLabel, null);
                    knxLabel_BorderStyleChanged(knxLabel, null);

                    // A final pass replays values that depend on the subtype: read-only for
                    // strings and the scale for every value kind cast to KnxValueVolt_9020.
                    switch (KnxControlTypeParse(control.GetType().Name))
                    {                        
                        case KnxControlType.KnxString_16000:
                            KnxString_16000_ReadOnlyChanged((MinoNex.KnxString_16000)(knxLabel), null);
                            break;
                        case KnxControlType.KnxValueVolt_9020:
                        case KnxControlType.KnxValueCurr_9021:
                        case KnxControlType.KnxValueLux_9004:
                        case KnxControlType.KnxValueWsp_9005:
                        case KnxControlType.KnxValuePres_9006:
                        case KnxControlType.KnxValuePower_9024:
                        case KnxControlType.KnxShowValuePower_9024:
                        case KnxControlType.KnxShowCounter_14:                            
                            // The scale handler runs once for each of the eight value kinds, after
                            // the common label replay, so the form's stored scale reflects the
                            // control as loaded.
                            KnxValueVolt_9020_eDerivati_KScaleChanged((MinoNex.KnxValueVolt_9020)knxLabel, null);
                            break;                        
                    }
                    break;
                #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxCommand:
                    #region KnxCommand
                    // The command control hooks its value, icon, text placement, border,
                    // alignment, sound and free-size events.
                    MinoNex.KnxCommand knxCommand = (MinoNex.KnxCommand)control;
                    
                    // ValueChanged is hooked before the conditional replay below, so the same
                    // handler serves both the first notification and later changes.
                    knxCommand.ValueChanged += knxCommand_ValueChanged;
                    knxCommand.IconChanged += knxCommand_IconChanged;
                    knxCommand.TextAffiancatoChanged += knxCommand_TextAffiancatoChanged;
                    knxCommand.TextAlignmentChanged += knxCommand_TextAlignmentChanged;
                    knxCommand.TextIsLeftChanged += knxCommand_TextIsLeftChanged;
                    knxCommand.TextVerticalAlignmentChanged += knxCommand_TextVerticalAlignmentChanged;
                    knxCommand.BorderColorChanged += knxCommand_BorderColorChanged;
                    knxCommand.BorderWidthChanged += knxCommand_BorderWidthChanged;
                    knxCommand.IconAlignmentChanged += knxCommand_IconAlignmentChanged;
                    knxCommand.WaveChanged += knxCommand_WaveChanged;
                    knxCommand.TextContextAlignmentChanged += knxCommand_TextContextAlignmentChanged;
                    knxCommand.BorderStyleChanged += knxCommand_BorderStyleChanged;
                    knxCommand.FreeSizeChanged += knxCommand_FreeSizeChanged;
                    
                    
                    //notifico la prima volta
                    if(knxCommand.Value != null)
                        knxCommand_ValueChanged(knxCommand, null);

                    // Only new command controls get bottom-centre context text, as for data
                    // switches and links.
                    if(isNewControl)
                        knxCommand.TextContextAlignment = ContentAlignment.BottomCenter;

                    // FreeSize is replayed first again. TextAlignment appears twice in this list,
                    // so its handler runs twice during setup.
                    knxCommand_FreeSizeChanged(knxCommand, null);
                    knxCommand_IconChanged(knxCommand, null);
                    knxCommand_TextAffiancatoChanged(knxCommand, null);
                    knxCommand_TextAlignmentChanged(knxCommand, null);
                    knxCommand_TextIsLeftChanged(knxCommand, null);
                    knxCommand_TextVerticalAlignmentChanged(knxCommand, null);
                    knxCommand_BorderColorChanged(knxCommand, null);
                    knxCommand_BorderWidthChanged(knxCommand, null);
                    knxCommand_BorderStyleChanged(knxCommand, null);
                    knxCommand_IconAlignmentChanged(knxCommand, null);
                    knxCommand_TextAlignmentChanged(knxCommand, null);
                    knxCommand_TextContextAlignmentChanged(knxCommand, null);
                    // Invalidate queues a repaint, so the command is redrawn with all the replayed
                    // values once painting resumes.
                    knxCommand.Invalidate();
                    break;
                #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxCounter:
                case KnxControlType.KnxCounter_7001:
                case KnxControlType.KnxCounter_12001:
                case KnxControlType.KnxCounter_14:
                    #region KnxCounter
                    // The four counter kinds are all cast to CounterLib.KnxCounter, so they share
                    // the digit count, theme, decimal position, value and communication-object
                    // events.
                    MinoNex.CounterLib.KnxCounter knxCounter = (MinoNex.CounterLib.KnxCounter)control;

                    knxCounter.CommObjectChanged += knxCounter_CommObjectChanged;
                    knxCounter.DigitCountChanged += knxCounter_DigitCountChanged;
                    knxCounter.NumbersThemeChanged += knxCounter_NumbersThemeChanged;
                    knxCounter.DecimalPositionChanged += knxCounter_DecimalPositionChanged;
                    knxCounter.ValueChanged += knxCounter_ValueChanged;

                    // Only the counter kind 14 adds link communication objects, alarm threshold,
                    // comment, unit, sub data point, status and time filter events.
                    switch (KnxControlTypeParse(control.GetType().Name))
                    {
                        case KnxControlType.KnxCounter_14:
                            MinoNex.CounterLib.KnxCounter_14 knxCounter14 = (MinoNex.CounterLib.KnxCounter_14)control;
                            knxCounter14.LinkCommObjPri01Changed += KnxProject_LinkCommObjPri01Changed;
                            knxCounter14.LinkCommObjPri02Changed += KnxProject_LinkCommObjPri02Changed;
                            knxCounter14.LinkCommObjPri03Changed += KnxProject_LinkCommObjPri03Changed;
                            knxCounter14.LinkCommObjPri04Changed += KnxProject_LinkCommObjPri04Changed;
                            knxCounter14.LinkCommObjPri05Changed += KnxProject_LinkCommObjPri05Changed;
                            knxCounter14.LinkCommObjPri06Changed += KnxProject_LinkCommObjPri06Changed;
                            knxCounter14.AlarmThresholdChanged += KnxProject_AlarmThresholdChanged;
                            knxCounter14.CommentChanged += KnxProject_CommentChanged;
                            knxCounter14.UnitChanged += KnxProject_UnitChanged;
                            knxCounter14.KnxSubDataPointChanged += KnxProject_KnxSubDataPointChanged;
                            knxCounter14.StatusCommObjectChanged += KnxProject_StatusCommObjectChanged;
                            knxCounter14.TimerFilterInmSecChanged += KnxProject_TimerFilterInmSecChanged;
                            knxCounter14.AlarmThresholdCommObjectChanged += KnxProject_AlarmThresholdCommObjectChanged;

                            // knxCounter is the same object as knxCounter14, so this replays the
                            // time filter for the current control. It is the only extra counter-14
                            // handler replayed.
                            KnxProject_TimerFilterInmSecChanged(knxCounter, null);                            
                            break;
                    }

                    // Digit count, theme and decimal position are replayed before the value, so
                    // the value is handled once the display format is known.
                    knxCounter_DigitCountChanged(knxCounter, null);
                    knxCounter_NumbersThemeChanged(knxCounter, null);
                    knxCounter_DecimalPositionChanged(knxCounter, null);
                    knxCounter_ValueChanged(knxCounter, null);
                    break;
                #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxDataNumeric:
                case KnxControlType.KnxDataSlider_5001:
                case KnxControlType.KnxDataSlider_5003:
                case KnxControlType.KnxDataSlider_5004:
                case KnxControlType.KnxDataSlider_5010:
                    #region KnxDataNumeric
                    // The numeric control and the four numbered slider kinds are all cast to
                    // KnxDataNumeric, so each slider type must derive from it.
                    MinoNex.KnxDataNumeric knxDataNumeric = (MinoNex.KnxDataNumeric)control;

                    knxDataNumeric.CommObjectChanged += knxDataNumeric_CommObjectChanged;
                    knxDataNumeric.MinimumChanged += knxDataNumeric_MinimumChanged;
                    knxDataNumeric.MaximumChanged += knxDataNumeric_MaximumChanged;
                    knxDataNumeric.OrientationChanged += knxDataNumeric_OrientationChanged;
                    knxDataNumeric.ImageFarFirstChanged += knxDataNumeric_ImageFarFirstChanged;
                    knxDataNumeric.ImageFarSecondChanged += knxDataNumeric_ImageFarSecondChanged;
                    knxDataNumeric.ImageFirstChanged += knxDataNumeric_ImageFirstChanged;
                    knxDataNumeric.ImageSecondChanged += knxDataNumeric_ImageSecondChanged;
                    knxDataNumeric.BorderStyleChanged += knxDataNumeric_BorderStyleChanged;
                    knxDataNumeric.fontLocalChanged += knxDataNumeric_fontLocalChanged;
                    knxDataNumeric.SmallChangeChanged += knxDataNumeric_SmallChangeChanged;
                    knxDataNumeric.NumberOnlyChanged += knxDataNumeric_NumberOnlyChanged;
                    knxDataNumeric.TxCommObjectChanged += knxDataNumeric_TxCommObjectChanged;

                    // Range, orientation, the four images, border and local font are replayed. The
                    // communication objects, SmallChange and NumberOnly are only hooked.
                    knxDataNumeric_MinimumChanged(knxDataNumeric, null);
                    knxDataNumeric_MaximumChanged(knxDataNumeric, null);
                    knxDataNumeric_OrientationChanged(knxDataNumeric, null);
                    knxDataNumeric_ImageFarFirstChanged(knxDataNumeric, null);
                    knxDataNumeric_ImageFarSecondChanged(knxDataNumeric, null);
                    knxDataNumeric_ImageFirstChanged(knxDataNumeric, null);
                    knxDataNumeric_ImageSecondChanged(knxDataNumeric, null);
                    knxDataNumeric_BorderStyleChanged(knxDataNumeric, null);
                    knxDataNumeric_fontLocalChanged(knxDataNumeric, null);
                    break;
                #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxDataDimmer_9:
                case KnxControlType.KnxDataDimmer_5001:
                case KnxControlType.KnxDataDimmer_5003:
                case KnxControlType.KnxDataDimmer_5004:
                case KnxControlType.KnxDataDimmer_5010:
                    #region KnxDataDimmer
                    // The dimmer kinds are cast to KnxDataSliderBase, and their handlers are the
                    // ones named after that base class.
                    MinoNex.KnxDataSliderBase knxDataDimmer = (MinoNex.KnxDataSliderBase)control;

                    knxDataDimmer.CommObjectChanged += knxDataSliderBase_CommObjectChanged;
                    knxDataDimmer.MinimumChanged += knxDataSliderBase_MinimumChanged;
                    knxDataDimmer.MaximumChanged += knxDataSliderBase_MaximumChanged;
                    knxDataDimmer.StripThicknessChanged += knxDataSliderBase_StripThicknessChanged;
                    knxDataDimmer.OrientationChanged += knxDataSliderBase_OrientationChanged;
                    knxDataDimmer.TxCommObjectChanged += knxDataSliderBase_TxCommObjectChanged;
                    knxDataDimmer.BorderStyleChanged += knxDataSliderBase_BorderStyleChanged;
                    knxDataDimmer.HighColorChanged += knxDataSliderBase_HighColorChanged;
                    knxDataDimmer.LowColorChanged += knxDataSliderBase_LowColorChanged;
                    knxDataDimmer.ReverseDirectionChanged += knxDataSliderBase_ReverseDirectionChanged;

                    // Strip thickness comes first, then the range, orientation and reverse flag.
                    // Colours, border and communication objects are hooked only.
                    knxDataSliderBase_StripThicknessChanged(knxDataDimmer, null);
                    knxDataSliderBase_MinimumChanged(knxDataDimmer, null);
                    knxDataSliderBase_MaximumChanged(knxDataDimmer, null);
                    knxDataSliderBase_OrientationChanged(knxDataDimmer, null);
                    knxDataSliderBase_ReverseDirectionChanged(knxDataDimmer, null);
                    break;
                #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxDataUpDown_3007:
                case KnxControlType.KnxDataUpDown_3008:
                    #region KnxDataUpDown
                    // The up-down kinds 3007 and 3008 share one cast and one set of handlers.
                    MinoNex.KnxDataUpDown knxDataUpDown = (MinoNex.KnxDataUpDown)control;

                    knxDataUpDown.CommObjectChanged += knxDataUpDown_CommObjectChanged;
                    knxDataUpDown.ImageOnChanged += knxDataUpDown_ImageOnChanged;
                    knxDataUpDown.ImageOffChanged += knxDataUpDown_ImageOffChanged;
                    knxDataUpDown.TextChanged += knxDataUpDown_TextChanged;
                    knxDataUpDown.BorderStyleChanged += knxDataUpDown_BorderStyleChanged;
                    knxDataUpDown.StepChanged += knxDataUpDown_StepChanged;
                    knxDataUpDown.DirectionChanged += knxDataUpDown_DirectionChanged;                    
                    knxDataUpDown.ForeColorChanged += knxDataUpDown_ForeColorChanged;

                    // Direction is replayed before Step, after images, text and border. Fore
                    // colour is replayed last.
                    knxDataUpDown_ImageOnChanged(knxDataUpDown, null);
                    knxDataUpDown_ImageOffChanged(knxDataUpDown, null);
                    knxDataUpDown_TextChanged(knxDataUpDown, null);
                    knxDataUpDown_BorderStyleChanged(knxDataUpDown, null);
                    knxDataUpDown_DirectionChanged(knxDataUpDown, null);
                    knxDataUpDown_StepChanged(knxDataUpDown, null);
                    knxDataUpDown_ForeColorChanged(knxDataUpDown, null);
                    break;
                #endregion
                // ----------------------------------------------------------------------
                case KnxControlType.KnxVideoStream:
                    #region VideoCamera
                    // The video stream hooks picture, audio, volume, audio-start, screen mode,
                    // remote-server and timeout events.
                    MinoNex.KnxVideoStream knxVideoStream = (MinoNex.KnxVideoStream)control;
                    knxVideoStream.CommObjectChanged += knxVideoStream_CommObjectChanged;
                    knxVideoStream.AutoChangePageChanged += knxVideoStream_AutoChangePageChanged;
                    knxVideoStream.WaveChanged += knxVideoStream_WaveChanged;
                    knxVideoStream.AudioChanged += knxVideoStream_AudioChanged;
                    knxVideoStream.ChannelVideoChanged += knxVideoStream_ChannelVideoChanged;
                    knxVideoStream.ContrastChanged += knxVideoStream_ContrastChanged;
                    knxVideoStream.SaturationChanged += knxVideoStream_SaturationChanged;
                    knxVideoStream.BrightnessChanged += knxVideoStream_BrightnessChanged;
                    knxVideoStream.LocalVolumeChanged += knxVideoStream_LocalVolumeChanged;
                    knxVideoStream.OutputVolumeChanged += knxVideoStream_OutputVolumeChanged;
                    knxVideoStream.InputVolumeChanged += knxVideoStream_InputVolumeChanged;
                    knxVideoStream.AudioStartCommObjectChanged += knxVideoStream_AudioStartCommObjectChanged;
                    knxVideoStream.AudioStartValueChanged += knxVideoStream_AudioStartValueChanged;
                    knxVideoStream.FullScreenChanged += knxVideoStream_FullScreenChanged;
                    knxVideoStream.RemoteOnlyChanged += knxVideoStream_RemoteOnlyChanged;
                    knxVideoStream.RemoteIPServerChanged += knxVideoStream_RemoteIPServerChanged;
                    knxVideoStream.BackTimeoutInSecChanged += knxVideoStream_BackTimeoutInSecChanged;

                    // Only audio, channel, picture adjustments and the three volumes are replayed.
                    // The communication objects, sound, audio-start, full-screen, remote and
                    // timeout handlers wait for real changes.
                    knxVideoStream_AudioChanged(knxVideoStream, null);
                    knxVideoStream_ChannelVideoChanged(knxVideoStream, null);
                    knxVideoStream_ContrastChanged(knxVideoStream, null);
                    knxVideoStream_SaturationChanged(knxVideoStream, null);
                    knxVideoStream_BrightnessChanged(knxVideoStream, null);
                    knxVideoStream_LocalVolumeChanged(knxVideoStream, null);
                    knxVideoStream_OutputVolumeChanged(knxVideoStream, null);
                    knxVideoStream_InputVolumeChanged(knxVideoStream, null);
                    break;
                #endregion 
                // ----------------------------------------------------------------------
                case KnxControlType.PhotoContainer:
                    #region PhotoContainer
                    // The photo container tracks only its free-size mode, image and border style.
                    MinoNex.PhotoContainer knxPhotoContainer = (MinoNex.PhotoContainer)control;
                    knxPhotoContainer.FreeSizeChanged += photoContainer_FreeSizeChanged;
                    knxPhotoContainer.ImageChanged += photoContainer_ImageChanged;
                    knxPhotoContainer.BorderStyleChanged += photoContainer_BorderStyleChanged;

                    // FreeSize is replayed before the image and border, the same order the other
                    // resizable branches use.
                    photoContainer_FreeSizeChanged(knxPhotoContainer, null);
                    photoContainer_ImageChanged(knxPhotoContainer, null);
                    photoContainer_BorderStyleChanged(knxPhotoContainer, null);
                    break;
                    #endregion
            }
            // This ends the suspension begun at the top. The nesting count drops to zero, and
            // WinForms performs one layout pass covering every change the replayed handlers made.
            control.ResumeLayout();            
        }
    }
}
