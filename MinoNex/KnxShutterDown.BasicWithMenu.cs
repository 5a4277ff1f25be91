/*
 * Switch control labelled SHUTTER_DOWN that is fixed to sending On with a non-push button. The
 * constructor applies these base settings inside a suspended layout. PushType, FixedValue and
 * Value are hidden by pass-through properties marked read-only, so the property grid shows them
 * but does not let them be edited.
 */
namespace MinoNex
{
	[System.ComponentModel.TypeConverter(typeof(FormsUtils.PropertiesDeluxeTypeConverter))]
	public class ShutterDown : KnxDataSwitch
	{
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		public ShutterDown()
		{
			InitializeComponent();
			this.SuspendLayout();
			this.Text = "SHUTTER_DOWN" ;
			// Set through base rather than through the hiding properties; both paths end at the
			// same base setters.
			base.FixedValue = true;
			base.PushType = false;
			base.Value = OnOff.On;
			this.ResumeLayout();
		}

		/// <summary>
		/// The localized category, display name and description are looked up by these resource
		/// ids.
		/// </summary>
		[FormsUtils.GlobalizedPropertyAttribute(
				CategoryId = "KnxDataCategory", 
				DisplayNameId = "PushType.DisplayName",
				DescriptionId = "PushType.Description")]
		[System.ComponentModel.TypeConverter(typeof(SwitchButtonConverter))]
		[System.ComponentModel.ReadOnly(true)]
		new public bool PushType
		{
			get { return base.PushType; }
			set 
			{
				base.PushType = value;
			}
		}

		[FormsUtils.GlobalizedPropertyAttribute(
			 CategoryId = "KnxDataCategory", 
			 DisplayNameId = "FixedValue.DisplayName",
			 DescriptionId = "FixedValue.Description")]
		[System.ComponentModel.TypeConverter(typeof(ToggleValueConverter))]
		[System.ComponentModel.ReadOnly(true)]
		new public bool FixedValue
		{
			get { return base.FixedValue; }
			set 
			{
				base.FixedValue = value;
			}
		}

		[FormsUtils.GlobalizedPropertyAttribute(
			CategoryId = "KnxDataCategory", 
			DisplayNameId = "Value.DisplayName",
			DescriptionId = "Value.Description")
		]
		[System.ComponentModel.ReadOnly(true)]
		new public OnOff Value
		{
			get { return base.Value; }
			set 
			{
				base.Value = value;
			}
		}
	}
}
