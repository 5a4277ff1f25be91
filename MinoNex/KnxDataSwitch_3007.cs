/*
 * Builds a dimming control on top of KnxDataSwitch with two extra settings, a Step from 0 to 7 and
 * a Direction. Setting either one raises its own change event. Nested converters show both
 * settings as text choices in a property grid. A drop-down editor fills CommObject from the rows
 * of the inherited dataTable that have DatapointType 3. Several inherited properties are
 * re-declared as hidden, and some of them ignore writes. The derived class reuses all of this and
 * changes only its resources, its size and its starting Direction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using FormsUtils;

namespace MinoNex
{
    /// <summary>
    /// Item descriptor for ETS_datatype 3.007
    /// </summary>
	[System.ComponentModel.TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class KnxDataSwitch_3007 : KnxDataSwitch
	{
		IContainer components = null;

		
		/// <summary>
		/// Backing delegate for StepChanged, which stays null until a handler subscribes; this is
		/// why the Step setter checks it before invoking.
		/// </summary>
		EventHandler stepChangedEventHandlerDelegate;
		EventHandler directionChangedEventHandlerDelegate;

		#region Standard for plugin

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The icons come from this type's resource set. ImageOn is assigned last, and its setter
		/// also writes ImageOff, so both states end up with the ImageOn icon.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxDataSwitch_3007));
			this.SuspendLayout();
			// 
			// ImageOff
			// 
			this.ImageOff = ((System.Drawing.Icon)(resources.GetObject("$this.ImageOff")));
			// 
			// ImageOn
			// 
			this.ImageOn = ((System.Drawing.Icon)(resources.GetObject("$this.ImageOn")));
			// 
			// KnxDataSwitch_3007
			// 
			this.Name = "KnxDataSwitch_3007";
			this.PushType = true;
			this.Size = new System.Drawing.Size(51, 47);
			this.ResumeLayout(false);

		}

		#endregion

		#region Constructors

        public KnxDataSwitch_3007()
            : base()
		{
			// Runs the designer setup first, then sets the defaults. No handler can be attached
			// yet, so assigning Direction here raises no visible event. m_Step keeps its field
			// default of 1 without raising StepChanged.
			this.InitializeComponent();
			this.SuspendLayout();
            this.Text = "DIMMING";
			this.FixedValue = false;
			this.PushType = true;
			this.Value = OnOff.Off;
            this.Direction = enumDirection.Decrease;
			this.ResumeLayout();
		}

		#endregion
        

		#region "properties"

        /// <summary>
        /// The numeric values 0 and 1 are used directly as indexes into DirectionConverter's label
        /// array.
        /// </summary>
        public enum enumDirection
        {
            Decrease = 0,
            Increase = 1,
        }
        

		#region Zust definition

        /// <summary>
        /// Converts a step number to a label by using the number as an array index, and finds the
        /// number for a label by comparing against each entry.
        /// </summary>
        class StepConverter : System.ComponentModel.Int32Converter
        {
            private string[] values;

            public StepConverter()
            {
                // Index i is the label for Step i, for example 0 is "Off" and 3 is "1/4 range".
                // The Step setter caps values at 7, so values set through it stay within these
                // eight entries.
                values = new string[] { 
				"Off", "Full range", "Half range", "1/4 range", "1/8 range",
                    "1/16 range", "1/32 range", "1/64 range"
            };
            }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new TypeConverter.StandardValuesCollection(values);
            }


            public virtual bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
            public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
            {
                if (sourceType == typeof(int)) return true;
                return base.CanConvertFrom(context, sourceType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destType)
            {
                if (destType == typeof(string)) return true;
                return base.CanConvertTo(context, destType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if ((value is Int32) && (destinationType == typeof(string)))
                {
                    // Uses the int directly as an index. For example, Step 4 gives "1/8 range".
                    return values[(Int32)value];
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                string s = value as string;
                // Tries each label with an exact, case-sensitive match. Text that matches none of
                // them goes to Int32Converter, so a string such as "5" still parses as 5.
                if (values[0] == s) return 0;
                if (values[1] == s) return 1;
                if (values[2] == s) return 2;
                if (values[3] == s) return 3;
                if (values[4] == s) return 4;
                if (values[5] == s) return 5;
                if (values[6] == s) return 6;
                if (values[7] == s) return 7;

                return base.ConvertFrom(context, culture, value);
            }
        }

		#endregion
        
        #region Zust definition

        /// <summary>
        /// Maps enumDirection to "Less lighting" or "More lighting" and back, and offers both as
        /// the grid's choices.
        /// </summary>
        class DirectionConverter : System.ComponentModel.TypeConverter
        {
            private string[] values;

            public DirectionConverter()
            {
                values = new string[] { "Less lighting",  "More lighting"};
            }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new TypeConverter.StandardValuesCollection(values);
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
            {
                if (sourceType == typeof(string)) return true;
                return base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if ((value is enumDirection) && (destinationType == typeof(string)))
                {
                    // The enum is cast to int to get the index, so Increase (1) shows as "More
                    // lighting".
                    return values[(int)(enumDirection) value];
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                string s = value as string;
                // Text that matches neither label goes to the base TypeConverter.
                if (values[0] == s) return enumDirection.Decrease;
                if (values[1] == s) return enumDirection.Increase;

                return base.ConvertFrom(context, culture, value);
            }
        }

		#endregion
        
        #region StepChanged Event

        [Browsable(true)]
        public event System.EventHandler StepChanged
        {
            // The explicit add and remove store handlers in the private delegate that the Step
            // setter invokes.
            add { this.stepChangedEventHandlerDelegate += value; }
            remove { this.stepChangedEventHandlerDelegate -= value; }
        }
        #endregion



		/// <summary>
		/// Defaults to 1, which the grid shows as "Full range".
		/// </summary>
		private int		m_Step		= 1;
		[Browsable(true)]
		[GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Step.DisplayName", DescriptionId = "Step.Description")]
		[TypeConverter(typeof(StepConverter))]
		[PropertyOrder(2)]
		public int Step
		{
			get { return m_Step; }
			set 
			{
                // Takes the absolute value first and then caps at 7, so -3 becomes 3 and 12
                // becomes 7. StepChanged fires on every assignment, even when the value is
                // unchanged, and passes null EventArgs.
                m_Step = Math.Min(7, Math.Abs(value));
                if (stepChangedEventHandlerDelegate != null) stepChangedEventHandlerDelegate(this, null);
			}
		}


        #region Direction Changed Event

        public event System.EventHandler DirectionChanged
        {
            add { this.directionChangedEventHandlerDelegate += value; }
            remove { this.directionChangedEventHandlerDelegate -= value; }
        }
        #endregion

		private enumDirection m_Direction;
		[Browsable(true)]
		[GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Direction.DisplayName", DescriptionId = "Direction.Description")]
		[TypeConverter(typeof(DirectionConverter))]
		[PropertyOrder(1)]
		public enumDirection Direction
		{
			get { return m_Direction; }
            set
            {
                m_Direction = value;
                // Fires on every assignment, with no check for an unchanged value, and passes null
                // EventArgs.
                if (directionChangedEventHandlerDelegate != null) directionChangedEventHandlerDelegate(this, null);
            }
		}

		#region CommObject

        /// <summary>
        /// The grid's drop-down editor for CommObject. S and Assigned carry the user's pick from
        /// the list-box handlers back to EditValue.
        /// </summary>
        public class CommObjectSelector_3007 : System.Drawing.Design.UITypeEditor
        {
            private string S;
            private bool Assigned;
            private IWindowsFormsEditorService EditorService;

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {

                // If the host provides no editor service, the current value is returned untouched.
                EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (EditorService != null)
                {
                    ListBox lb = new ListBox();
                    
                        // context.Instance must be a KnxDataSwitch. Only current rows whose
                        // DatapointType is 3 are listed, and each is shown by its Name column.
                        System.Data.DataTable myDataTable = ((KnxDataSwitch)context.Instance).dataTable;
                        DataView myDataView = new DataView(myDataTable, "DatapointType=3", "", DataViewRowState.CurrentRows);
                        lb.DataSource = myDataView;
                        lb.DisplayMember = "Name";
                        


                        // Cleared on every edit so that a pick from an earlier drop-down is not
                        // returned again.
                        Assigned = false;
                        lb.ClearSelected();
                        lb.SelectionMode = SelectionMode.One;
                        lb.DoubleClick += new EventHandler(listBox_DoubleClick);
                        lb.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                        // Blocks until the drop-down closes. The handlers close it after recording
                        // a choice, and the host closes it if the user dismisses it.
                        EditorService.DropDownControl(lb);
                        lb.DoubleClick -= new EventHandler(listBox_DoubleClick);
                        lb.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                        // Returns the chosen row's display text, or the original value if the
                        // drop-down was closed without a choice.
                        if (Assigned) return S; else return value;

                    
                }
                return value;
            }

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Only the Enter key commits the highlighted item. Other keys keep the drop-down
                // open.
                if (e.KeyCode == Keys.Return)
                {
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }
        }

		[Browsable(true)]
		[GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "CommObject.DisplayName", DescriptionId = "CommObject.Description")]
		[Editor(typeof(CommObjectSelector_3007), typeof(UITypeEditor))]
		[PropertyOrder(0)]
		public new string CommObject
		{
			get { return base.CommObject; }
			set { base.CommObject = value; }
		}
		#endregion
		#region Hidden properities

		[Category("KnxData"), Browsable(false)]
		public new int BlinkTimeInMilliSec
		{
			get { return base.BlinkTimeInMilliSec; }
			// Writes are discarded, so the value always stays whatever the base class holds.
			set { }
		}

		[Category("KnxData"), Browsable(false)]
		public new bool FixedValue
		{
			get { return base.FixedValue; }
			set { base.FixedValue = value; }
		}

		[Category("KnxData")]
		[Browsable(false)]
		public new bool ReadOnly
		{
			get { return base.ReadOnly; }
			set { base.ReadOnly = value; }
		}

		[Category("KnxData"), Browsable(false)]
		public new string TxCommObject
		{
			get { return base.TxCommObject; }
			// Writes are discarded, as with BlinkTimeInMilliSec.
			set { }
		}

        [Category("Appearance"), Browsable(true)]
        public new object ImageOn
        {
            get { return base.ImageOn; }
            // Copies the icon to ImageOff as well, so the on and off states always show the same
            // image. This is also why ImageOff is hidden.
            set { base.ImageOn = value; base.ImageOff = value; }
        }

        [Category("KnxData"), Browsable(false)]
        public new bool PushType
        {
            get { return base.PushType; }
            set { base.PushType = value; }
        }

        [Category("Appearance"), Browsable(false)]
        public new object ImageOff
        {
            get { return base.ImageOff; }
            set { base.ImageOff = value; }
        }

        [Category("KnxData"), Browsable(false)]
        public new KnxDataSwitch.OnOff Value
        {
            get { return base.Value; }
            set
            {
                base.Value = value;
            }
        }


		#endregion
		


		#endregion

	}

    /// <summary>
    /// Item descriptor for ETS_datatype 3.008
    /// </summary>
	public class KnxDataSwitch_3008 : KnxDataSwitch_3007
	{
		/// <summary>
		/// Like the base class's field, it is only checked in Dispose.
		/// </summary>
		IContainer components = null;



		#region Standard for plugin
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each class has its own private InitializeComponent. The base constructor runs the base
		/// version, and this one then reloads the icons from this type's resources and replaces the
		/// 51x47 size with 66x79.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxDataSwitch_3008));
			this.SuspendLayout();
			// 
			// ImageOff
			// 
			this.ImageOff = ((System.Drawing.Icon)(resources.GetObject("$this.ImageOff")));
			// 
			// ImageOn
			// 
			this.ImageOn = ((System.Drawing.Icon)(resources.GetObject("$this.ImageOn")));
			// 
			// KnxDataSwitch_3008
			// 
			this.Name = "KnxDataSwitch_3008";
			this.Size = new System.Drawing.Size(66, 79);
			this.ResumeLayout(false);

		}

		#endregion

		#region Constructors

        public KnxDataSwitch_3008()
            : base()
		{
			// The base constructor has already run its full setup, including Direction Decrease.
			// This constructor repeats the defaults and changes only Direction, to Increase.
			this.InitializeComponent();
			this.SuspendLayout();
            this.Text = "DIMMING";
			this.FixedValue = false;
			this.PushType = true;
			this.Value = OnOff.Off;
            this.Direction = enumDirection.Increase;
			this.ResumeLayout();
		}

		#endregion
        
       

	}
}
