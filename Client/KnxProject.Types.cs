namespace Client
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Drawing;
    using System.Management;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Globalization;

    public partial class KnxProject : System.Windows.Forms.Form
    {
        public static string SENTIERO_DIR_FILES = "";
        public static string SENTIERO_IMAGES_FILES = "";
        public static System.Resources.ResourceManager STR_ResManager = null;
        public static string StringResFileName = "AllRes_Sentiero";
        public static int KnxDataPoint_IDSubField = 0;
        public static System.IFormatProvider format_provider = new System.Globalization.CultureInfo("it-IT", false);

        private static bool WorkingOnDBLibrary = false;
        private static int SaveLibraryProjectMenuIndex = -1;
        private static int ControlsAlignLibraryProjectMenuIndex = -1;
        private static string m_ApplicationPassword = "";
        public static bool ControlSizeMoving_ToggleOnOff = false;
        public static KnxDataSet KnxDataSetCopia = null;

        private class HardDrive
        {
            private string m_Model;
            private string m_Type;
            private string m_SerialNo;
            private string m_NetAdapterMac;
            public string NetAdapterMac
            {
                set { this.m_NetAdapterMac = value; }
                get { return m_NetAdapterMac; }
            }
            public string Model
            {
                set { this.m_Model = value; }
                get { return m_Model; }
            }
            public string Type
            {
                set { this.m_Type = value; }
                get { return m_Type; }
            }
            public string SerialNo
            {
                set { this.m_SerialNo = value; }
                get { return m_SerialNo; }
            }
        }

        private delegate void DelegateFormInvalidate(Control control);

        public enum KnxControlType
        {
            Undefined = 0,          // Indefinito

            KnxLink,                // 1:  Link KNX
            KnxLabel,               // 2:  Etichetta
            KnxGraph,               // 3:  Diagramma
            KnxExit,                // 4:  Uscita

            KnxDataSwitch_1005,     // 5:  Interruttore Monostabile 1 bit
            KnxDataSwitch_1007,     // 6:  Interruttore Monostabile 4 bit
            KnxDataSwitch,          // 7:  Interruttore Bistabile 1 bit
            KnxDataSlider,          // 8:  Cursore
            DigitalClockCtrl,       // 9:  Orologio digitale
            KnxVideoStream,         // 10: Video Stream
            KnxScene,               // 11: Scena
            KnxDateTime,            // 12: Data e Ora
            KnxThermometer,         // 13: Termometro
            KnxSetup,               // 14: Setup 
            KnxCommand,             // 15: Comando
            KnxDataGeneric,         // 16: Dato Generico senza scaling
            KnxDataNumeric,         // 17: Dato Numerico
            KnxThermostat,          // 18: Termostato
            KnxDataSlider_5001,     // 19: Cursore scalato KNX 5.001
            KnxDataSlider_5003,     // 20: Cursore scalato KNX 5.003
            KnxDataSlider_5004,     // 21: Cursore scalato KNX 5.004
            KnxDataSlider_5010,     // 22: Cursore scalato KNX 5.010
            KnxThermostatExt,       // 23: Termostato esteso
            KnxDate,                // 24: Data
            KnxTime,                // 25: Ora
            KnxCounter,             // 26: Contatore con dimensione 1 byte
            KnxCounter_7001,        // 27: Contatore KNX 7.001 (2 byte)
            KnxCounter_12001,       // 28: Contatore KNX 12.001 (4 byte)
            /*Illuminazione*/
            KnxDataUpDown_3007,     // 29: Bottoni Su/Giù su/off KNX 3.007
            KnxDataUpDown_3008,     // 30: Bottoni Più/Meno stop KNX 3.008
            KnxDataSwitch_3007,     // 31: Interruttori su/giu KNX 3.007
            KnxDataSwitch_3008,     // 32: Interruttori Più/Meno stop KNX 3.008
            KnxScenesSelect_5010,   // 33: Selezione Scene scalato KNX 5.010
            KnxValueVolt_9020,      // 34: Tensione
            KnxValueCurr_9021,      // 35: Intensita di corrente
            KnxString_16000,        // 36: Stringa di 14 caratteri
            KnxValueLux_9004,       // 37: Luminosita
            KnxValueWsp_9005,       // 38: Velocita vento
            KnxValuePres_9006,      // 39: Pressione
            KnxSerialTransmit,      // 40: RS232

            /*Radio Multimediale*/
            Key2ndFunction,         // 41: Ripetizione canale/Selezione directory mp3
            KnxScenesSave,          // 42: Calibrazione/Salvataggio nuove scene radio multimediale
            KnxDataLabel_DPT5,      // 43: Intensità del segnale radio/Select Track mp3
            AudioSetting,           // 44: Volume/Equalizzatore multibanda
            KnxCounter_14,          // 45: Contatore KNX 14.XXX Dim attivo in ingresso e con stringa di caratteri in uscita  
            KnxValueGeneric_9,      // 46: Valore generico scalato float KNX 9.XXX

            KnxHVProgressBar,       // 47: ProgressBar orizzontale e verticale
            KnxShutter,             // 48: Tapparella

            KeyRecorder,            // 49: Tasto Rec (solo grafica)
            KeyPlayer,              // 50: Tasto Play (solo grafica)
            KnxCronoThermostat,     // 51: Cronotermostato

            KnxThreeState,          // 52: Tre stati
            KnxSetPoint,            // 53: Comando SetPoint
            KnxDataDimmer_9,
            KnxDataDimmer_5001,
            KnxDataDimmer_5003,
            KnxDataDimmer_5004,
            KnxDataDimmer_5010,

            PhotoContainer,
            KnxValuePower_9024,
            KnxShowValuePower_9024,
            KnxShowCounter_14,
            KnxSetPoint_14,

            Alarm,
            Bulb,
            Socket,
            Spot,
            Chandelier,
            ShutterUp,
            ShutterDown,
            Stop,
            Increase,
            Decrease,
            ShiftLeft,
            ShiftRight,
            Home,
            Inc_KnxSetPoint,
            Dec_KnxSetPoint,


            KnxControTypesCount,    // Numero dei tipi di controlli KNX

        }

#if false // duplicate of enumControlsAlignment in KnxProject.LayoutTools.cs, the copy that stays in
        private enum enumControlsAlignment
        {
            HorizontalTop = 0,
            HorizontalTopIcon,
            HorizontalBottom,
            HorizontalBottomIcon,
            VerticalLeft,
            VerticalLeftIcon,
            VerticalRight,
            VerticalRightIcon,
            HorizontalEquoSpacing,
            VerticalEquoSpacing,
            HorizontalFormAlign,
            VerticalFormAlign
        }
#endif

    }

    public class UndoRedoClass
    {
        public RTS_TabPage URPage;
        public Control URControl;
        public Point URPoint;
        public UndoRedoClass(RTS_TabPage page, Control control, Point point)
        {
            URPage = page;
            URControl = control;
            URPoint = new Point(point.X, point.Y);
        }
    }

}
