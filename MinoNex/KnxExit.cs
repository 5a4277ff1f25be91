/*
 * Models an exit element as a KnxLink that carries a password, shown in the property grid, and
 * raises PasswordChanged whenever it is assigned. Its Value property always reads as empty,
 * ignores writes and is hidden from browsing.
 */
using System;
using System.ComponentModel;
using FormsUtils;
using System.Resources;


namespace MinoNex
{
	[TypeConverter (typeof(PropertiesDeluxeTypeConverter))]
	public class KnxExit : KnxLink
	{
		private string m_Password = "1";
		
		#region Components
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Frees the component container only on explicit disposal; the base cleanup runs in both
		/// cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{	if (disposing)
			if(components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion Components
		
		private EventHandler passwordChangedEventHandlerDelegate = null;

		[Browsable (true)]
		public event EventHandler PasswordChanged {
			add   { passwordChangedEventHandlerDelegate += value; }
			remove{ passwordChangedEventHandlerDelegate -= value; }
		}
		
		[PropertyOrder (2), GlobalizedPropertyAttribute(CategoryId="KnxDataCategory", DisplayNameId="Password.DisplayName", DescriptionId="Password.Description")]
		[Browsable(true)]

		public string Password{
			get {return m_Password;}
			set {
				m_Password = value;
				// Fires on every assignment, even if the value is unchanged, passing null event
				// args.
				if (passwordChangedEventHandlerDelegate != null) 
					passwordChangedEventHandlerDelegate(this, null);
			}
		}

		[Category("KnxData")]
		[Browsable(false)]
		public string Value {
			// Writes are discarded, so reads always give an empty string.
			get {return string.Empty;}
			set {}
		}

		public KnxExit()
		{
			InitializeComponent();
			Name = "KnxExit";
			Text = "Exit";
			Icon = Properties.Resources.Setup;
		}
	}
}
