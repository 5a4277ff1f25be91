/*
 * A set-point control preset to raise the value: after the base KnxSetPoint constructor sets
 * direction Decrease, this constructor switches it to Increase with a 0.5 step and up-arrow
 * images. It also redeclares Direction so the property grid shows it read-only, while the value is
 * still stored in the base class.
 */
using System.Windows.Forms;
using System.ComponentModel;
using MinoNex.Properties;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using FormsUtils;

namespace MinoNex
{
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class Inc_KnxSetPoint : KnxSetPoint
    {
        #region Costruttore
        public Inc_KnxSetPoint()
        {
            InitializeComponent();
            SuspendLayout();

            Text = "INCREASE";
            // ImageOn here resolves to the KnxSetPoint setter, which writes both base images, so
            // the next assignment repeats the same picture.
            ImageOff = global::MinoNex.Properties.Resources.SHUTTER_UP;
            ImageOn = global::MinoNex.Properties.Resources.SHUTTER_UP;
            Name = "Inc_KnxSetPoint";

            // No handlers are attached yet during construction, so setting DecimalStep and
            // Direction here raises no change events.
            DecimalStep = 0.5F;
            Direction = enumDirection.Increase;
            ResumeLayout();
        }
        #endregion
        #region Proprietà
        /// <summary>
        /// ReadOnly only blocks editing in the property grid; code can still assign Direction
        /// through this setter, which forwards to KnxSetPoint.
        /// </summary>
        [PropertyOrder(3)]
        [Editor(typeof(KnxSetPoint.CommObjectSelector_SetPoint), typeof(UITypeEditor))]
        [ReadOnlyAttribute(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "Direction.DisplayName", DescriptionId = "Direction.Description")]
        public new enumDirection Direction
        {
            get
            {
                return base.Direction;
            }
            set
            {
                base.Direction = value;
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion
    }
}
