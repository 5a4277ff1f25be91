/*
 * Holds the serial settings for one transmit button as plain properties. Each setter stores its
 * value and then raises the matching Changed event, so the host learns of edits made in the
 * designer or at run time. Every event is declared with explicit add and remove accessors over its
 * own private delegate field, and the setter invokes that field directly. Nothing here opens a
 * port or validates a value; only TxString is normalized, turning null into an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace MinoNex
{
    /// <summary>
    /// Link button that sends TxString on a serial (RS232) port. The settings are only stored;
    /// the host opens the port and sends, after ExecDelayInMsec, when CommObject or a click asks.
    /// CommObject is picked from dataTable, which the host fills with its comm objects.
    /// </summary>
    public class KnxSerialTransmit : KnxLink
    {
        /// <summary>
        /// Name of the comm object that triggers the send; it is null until assigned, because no
        /// default is given.
        /// </summary>
        private string m_CommObject;
        /// <summary>
        /// With the defaults below, a new control gets COM1 at 9600 baud, 8 data bits, no parity
        /// and 1 stop bit (9600 8N1).
        /// </summary>
        private int m_ComPort = 1;
        private bool m_AddCR;
        private char m_Parity = 'N';
        private int m_StopBit = 1;
        private int m_DataBit = 8;
        private int m_BaudRate = 9600;
        /// <summary>
        /// Starts as an empty string, matching the setter's null handling, so the getter never
        /// returns null.
        /// </summary>
        private string m_TxString = "";
        /// <summary>
        /// Defaults to 0, so no extra wait is added unless this is set; negative values are stored
        /// as given.
        /// </summary>
        private int m_ExecDelayInMsec;

        /// <summary>
        /// Each backing delegate stays null until a handler is added. The setters test it before
        /// invoking, so setting a property with no listeners raises nothing.
        /// </summary>
        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler comPortChangedEventHandlerDelegate;
        private EventHandler addCRChangedEventHandlerDelegate;
        private EventHandler parityChangedEventHandlerDelegate;
        private EventHandler stopBitChangedEventHandlerDelegate;
        private EventHandler dataBitChangedEventHandlerDelegate;
        private EventHandler baudRateChangedEventHandlerDelegate;
        private EventHandler txStringChangedEventHandlerDelegate;
        private EventHandler execDelayInMsecChangedEventHandlerDelegate;

        public KnxSerialTransmit()
            : base()
        {
            // The base constructor runs first, so the Name and Text assigned here replace any it
            // set.
            this.Name = "KnxSerialTransmit";
            this.Text = "SerialTX";
        }

        /// <summary>
        /// Adding or removing a handler only combines or removes delegates on the private field;
        /// removing a handler that was never added leaves the field unchanged.
        /// </summary>
        public event EventHandler CommObjectChanged { add { commObjectChangedEventHandlerDelegate += value; } remove { commObjectChangedEventHandlerDelegate -= value; } }
        public event EventHandler ComPortChanged { add { comPortChangedEventHandlerDelegate += value; } remove { comPortChangedEventHandlerDelegate -= value; } }
        public event EventHandler AddCRChanged { add { addCRChangedEventHandlerDelegate += value; } remove { addCRChangedEventHandlerDelegate -= value; } }
        public event EventHandler ParityChanged { add { parityChangedEventHandlerDelegate += value; } remove { parityChangedEventHandlerDelegate -= value; } }
        public event EventHandler StopBitChanged { add { stopBitChangedEventHandlerDelegate += value; } remove { stopBitChangedEventHandlerDelegate -= value; } }
        public event EventHandler DataBitChanged { add { dataBitChangedEventHandlerDelegate += value; } remove { dataBitChangedEventHandlerDelegate -= value; } }
        public event EventHandler BaudRateChanged { add { baudRateChangedEventHandlerDelegate += value; } remove { baudRateChangedEventHandlerDelegate -= value; } }
        public event EventHandler TxStringChanged { add { txStringChangedEventHandlerDelegate += value; } remove { txStringChangedEventHandlerDelegate -= value; } }
        public event EventHandler ExecDelayInMsecChanged { add { execDelayInMsecChangedEventHandlerDelegate += value; } remove { execDelayInMsecChangedEventHandlerDelegate -= value; } }

        /// <summary>
        /// The designer edits this property through PageSelector rather than a plain text box, and
        /// stores whatever string that editor returns.
        /// </summary>
        [Editor(typeof(PageSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [Category("KnxData")]
        public string CommObject
        {
            get { return m_CommObject; }
            set
            {
                m_CommObject = value;
                // The event fires on every assignment, even when the value is unchanged. Handlers
                // receive null as EventArgs, so they must not read from e.
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Port number n of "COMn".
        /// </summary>
        [Browsable(true)]
        [Category("KnxData")]
        public int ComPort
        {
            get { return m_ComPort; }
            set
            {
                // The number is stored without a range check, so 0 or a negative value reaches the
                // host unchanged.
                m_ComPort = value;
                if (comPortChangedEventHandlerDelegate != null)
                    comPortChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Appends a carriage return to TxString when sending.
        /// </summary>
        [Browsable(true)]
        [Category("KnxData")]
        public bool AddCR
        {
            get { return m_AddCR; }
            set
            {
                m_AddCR = value;
                if (addCRChangedEventHandlerDelegate != null)
                    addCRChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// 'N'one, 'E'ven, 'O'dd, 'M'ark or 'S'pace.
        /// </summary>
        [Browsable(true)]
        [Category("KnxData")]
        public char Parity
        {
            get { return m_Parity; }
            set
            {
                // Any char is accepted here, not only the five letters listed above.
                m_Parity = value;
                if (parityChangedEventHandlerDelegate != null)
                    parityChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public int StopBit
        {
            get { return m_StopBit; }
            set
            {
                // No check limits this to valid stop-bit counts; the host receives the raw int.
                m_StopBit = value;
                if (stopBitChangedEventHandlerDelegate != null)
                    stopBitChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public int DataBit
        {
            get { return m_DataBit; }
            set
            {
                m_DataBit = value;
                if (dataBitChangedEventHandlerDelegate != null)
                    dataBitChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public int BaudRate
        {
            get { return m_BaudRate; }
            set
            {
                // Stored as given; a value of 0 is not rejected here.
                m_BaudRate = value;
                if (baudRateChangedEventHandlerDelegate != null)
                    baudRateChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Text sent on the port; null is stored as "" so the host can always send it.
        /// </summary>
        [Browsable(true)]
        [Category("KnxData")]
        public string TxString
        {
            get { return m_TxString; }
            set
            {
                // For example, assigning null stores "" and still raises TxStringChanged, so
                // listeners see an empty string rather than null.
                m_TxString = value == null ? "" : value;
                if (txStringChangedEventHandlerDelegate != null)
                    txStringChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public int ExecDelayInMsec
        {
            get { return m_ExecDelayInMsec; }
            set
            {
                m_ExecDelayInMsec = value;
                if (execDelayInMsecChangedEventHandlerDelegate != null)
                    execDelayInMsecChangedEventHandlerDelegate(this, null);
            }
        }
    }
}
