/*
 * Switch control on KnxDataSwitch labelled "SHUTTER_UP", set up with FixedValue true, PushType
 * false and Value Off. PushType, FixedValue and Value are redeclared as read-only, so the property
 * grid shows them without allowing edits. PushType and FixedValue are displayed as words through
 * the two boolean converters.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using MinoNex.Properties;
using FormsUtils;

namespace MinoNex
{
    [TypeConverterAttribute(typeof(PropertiesDeluxeTypeConverter))]
    public class ShutterUp : KnxDataSwitch
    {
        public ShutterUp()
        {
            // InitializeComponent creates the container before the switch settings are applied.
            InitializeComponent();
            this.SuspendLayout();
            this.Text = "SHUTTER_UP";
            // ToggleValueConverter shows this as "Value"; PushType false below shows as "Switch".
            this.FixedValue = true;
            this.PushType = false;
            this.Value = OnOff.Off;
            this.ResumeLayout();
        }


        /// <summary>
        /// ReadOnly only locks the grid; code such as the constructor can still assign the
        /// property.
        /// </summary>
        [
        ReadOnly(true),
        GlobalizedProperty(
            DescriptionId = "PushType.Description",
            DisplayNameId = "PushType.DisplayName",
            CategoryId = "KnxDataCategory"),
        TypeConverter(
            typeof(SwitchButtonConverter))
        ]
        public new bool PushType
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

        /// <summary>
        /// Displayed through ToggleValueConverter, with false shown as "Toggle" and true as
        /// "Value".
        /// </summary>
        [
        ReadOnly(true),
        GlobalizedProperty(
            DescriptionId = "FixedValue.Description",
            DisplayNameId = "FixedValue.DisplayName",
            CategoryId = "KnxDataCategory"),
        TypeConverter(
            typeof(ToggleValueConverter))
        ]
        public new bool FixedValue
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

        /// <summary>
        /// Read-only in the grid, so it stays Off unless code changes it.
        /// </summary>
        [
        ReadOnly(true),
        GlobalizedProperty(
            DescriptionId = "Value.Description",
            DisplayNameId = "Value.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public new OnOff Value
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

        #region ........

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
