/*
 * A fixed-purpose switch control labelled FUNCTION that starts Off and shows its own off/on icons.
 * It redeclares the inherited switch properties to hide them from the property grid with
 * Browsable(false), and forwards reads and writes to KnxDataSwitch. The exceptions are CommObject
 * and TxCommObject, which discard any assigned value and store null, so the control cannot be
 * bound to a communication object through them.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using MinoNex.Properties;
using System.Resources;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using FormsUtils;
namespace MinoNex
{
    public class Key2ndFunction : KnxDataSwitch
    {
        #region Costruttore
        public Key2ndFunction()
        {
            // InitializeComponent loads images, name and a 65x47 size from the resource file; the
            // assignments below then replace both images, so the Properties.Resources icons are
            // the ones that stay.
            InitializeComponent();
            SuspendLayout();

            Text = "FUNCTION";
            Value = OnOff.Off;
            ImageOff = global::MinoNex.Properties.Resources.Icon_Key2ndFunctionOff;
            ImageOn = global::MinoNex.Properties.Resources.Icon_Key2ndFunctionOn;
            ResumeLayout();
        }
        #endregion

        #region Proprietà

        /// <summary>
        /// A redeclared member hides the base one only for code using a Key2ndFunction reference;
        /// through a KnxDataSwitch reference the base property and its attributes apply.
        /// </summary>
        [Browsable(false)]
        [Category("KnxData")]
        public OnOff Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
        [Browsable(false)]
        [Category("KnxData")]
        public bool FixedValue
        {
            get
            {
                return base.FixedValue;
            }
            set
            {
                base.FixedValue = value;
            }
        }
        [Browsable(false)]
        [Category("KnxData")]
        public bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }
        [Category("KnxData")]
        [Browsable(false)]
        public bool PushType
        {
            get
            {
                return base.PushType;
            }
            set
            {
                base.PushType = value;
            }
        }
        [Browsable(false)]
        [Category("KnxData")]
        public bool AutoChangePage
        {
            get
            {
                return base.AutoChangePage;
            }
            set
            {
                base.AutoChangePage = value;
            }
        }
        [Category("KnxData")]
        [Description("The CommObject linked.")]
        [Browsable(false)]
        [Editor(typeof(KnxDataSwitch.CommObjectSelector), typeof(UITypeEditor))]
        public string CommObject
        {
            get
            {
                return base.CommObject;
            }
            set
            {
                // The incoming value is ignored: every assignment, including one made by the
                // designer, leaves the base CommObject null.
                base.CommObject = null;
            }
        }
        [Category("KnxData")]
        [Description("The CommObject linked.")]
        [Browsable(false)]
        [Editor(typeof(KnxDataSwitch.CommObjectSelector), typeof(UITypeEditor))]
        public string TxCommObject
        {
            get
            {
                return base.TxCommObject;
            }
            set
            {
                // Same as CommObject: any assigned value is replaced by null in the base
                // TxCommObject.
                base.TxCommObject = null;
            }
        }
        [Category("KnxData")]
        [Browsable(false)]
        public int ExecDelayInMsec
        {
            get
            {
                return base.ExecDelayInMsec;
            }
            set
            {
                base.ExecDelayInMsec = value;
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whether disposing is true or false, so the base control releases
            // its own resources on both paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Key2ndFunction));
            SuspendLayout();
            // 
            // $this
            // 
            ImageOff = ((object)(resources.GetObject("$this.ImageOff")));
            ImageOn = ((object)(resources.GetObject("$this.ImageOn")));
            Name = "Key2ndFunction";
            Size = new Size(65, 47);
            ResumeLayout(false);
        }
        #endregion
    }
}
