/*
 * Label that shows a temperature in degrees with one decimal. Value stores the reading, rewrites
 * the label text and raises ValueChanged; CommObject and AutoChangePage only store and announce
 * their values. The Text property is hidden from the grid, and when set it ignores the given
 * string and rebuilds the text from the stored value with a sign prefix. A nested drop-down editor
 * fills CommObject from the public dataTable and lists rows whose DatapointType is 9.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using MinoNex;
using FormsUtils;

namespace MinoNex
{
	[
	  TypeConverterAttribute(typeof(PropertiesDeluxeTypeConverter))  
	]
	public class KnxThermometer : KnxLabel
	{
		#region File Variables
		/// <summary>
		/// The owner must fill this before CommObject is edited in the grid, because the editor
		/// builds its list from it.
		/// </summary>
		[Browsable(false)]
		public DataTable dataTable;
		private string m_CommObject;
		private double m_Value ;
		private bool m_AutoChangePage = false;
		#endregion
		#region Delegate
		private System.EventHandler valueChangedEventHandlerDelegate;
		private System.EventHandler commObjectChangedEventHandlerDelegate;
		private System.EventHandler autoChangePageChangedEventHandlerDelegate;
		#endregion


		#region Public Properties
		[Browsable(false)]
		public new string Text
		{
			get{return base.Text;}
			// The assigned string is not used; the text is rebuilt from m_Value. For example, 22.5
			// gives "+ 22.5°c", and -3.2 gives " -3.2°c", with the minus written separately and
			// the digits taken from Math.Abs.
			set{base.Text = (m_Value >= 0?"+ ":" -" ) + Math.Abs(m_Value).ToString("0.0") + "°c";}
		}
		[Browsable(true)]
		[GlobalizedProperty(CategoryId = "KnxDataCategory",
						   DisplayNameId = "AutoChangePage.DisplayName",
						   DescriptionId = "AutoChangePage.Description")]
		[PropertyOrderAttribute(2)]
		public bool AutoChangePage
		{
			get {return m_AutoChangePage;}
			set 
			{
				// The value is only stored and announced; nothing in this class acts on it.
				m_AutoChangePage = value ; 
				if (autoChangePageChangedEventHandlerDelegate != null)
				{
					autoChangePageChangedEventHandlerDelegate(this, null);
				}
			}
		}
		#endregion


		#region Public Accessor
		[Browsable(true)]
		public event System.EventHandler ValueChanged
		{
			add{valueChangedEventHandlerDelegate += value;} 
			remove{valueChangedEventHandlerDelegate -= value;}	
		}
		[GlobalizedProperty(CategoryId = "KnxDataCategory",
						   DisplayNameId = "Value.DisplayName",
						   DescriptionId = "Value.Description")]
		[PropertyOrderAttribute(1)]
		[Browsable(true)]
		public double Value 
		{
			get {return m_Value;}
			// Unlike the Text setter, this writes no sign prefix: 22.5 becomes "22.5°c", and -3.2
			// becomes "-3.2°c" with the minus coming from ToString itself. The event fires after
			// the text is updated, so handlers see the new text.
			set {m_Value = value; base.Text = m_Value.ToString("0.0") + "°c"; 
				if (valueChangedEventHandlerDelegate != null)
				{
					valueChangedEventHandlerDelegate(this, null);
				}
			}
		}
		#endregion

		#region CommObject
		#region Public Properties
		[Browsable(true)]
		public event System.EventHandler CommObjectChanged
		{
			add{commObjectChangedEventHandlerDelegate += value;} 
			remove{commObjectChangedEventHandlerDelegate -= value;}	
		}
		[GlobalizedProperty(CategoryId = "KnxDataCategory",
						DisplayNameId = "CommObject.DisplayName",
						DescriptionId = "CommObject.Description")]
		[PropertyOrderAttribute(0)]
		[Browsable(true)]
		[Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
		public string CommObject
		{
			get {return m_CommObject;}
			set 
			{
				m_CommObject = value ; 
				if (commObjectChangedEventHandlerDelegate != null)
				{
					commObjectChangedEventHandlerDelegate(this, null);
				}
			}
		}
		#endregion
		#endregion
		#region Events

		[Browsable(true)]
		public event System.EventHandler AutoChangePageChanged
		{
			add{autoChangePageChangedEventHandlerDelegate += value;} 
			remove{autoChangePageChangedEventHandlerDelegate -= value;}	
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Starts at 22.5 and writes the text directly through base.Text with the "+ " prefix,
		/// which matches what the Text setter gives for a positive value.
		/// </summary>
		public KnxThermometer()
		{
			Name = "KnxThermometer";
			Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			m_Value = 22.5;
			
			base.Text = "+ " + m_Value.ToString("0.0") + "°c";
			ForeColor = Color.Red;
			BorderColor = Color.Black;

		}
		#endregion

		#region Commobject types
		/// <summary>
		/// Works like the counter selectors: the cast requires the edited object to be a
		/// KnxThermometer. A double-click or Enter commits the selected Name, while dismissing the
		/// drop-down keeps the old value.
		/// </summary>
		public class CommObjectSelector :  UITypeEditor
		{
			private string S;
			private bool Assigned;
			private IWindowsFormsEditorService EditorService;
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
			{return UITypeEditorEditStyle.DropDown;}
			public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
			{
				EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (EditorService != null)
				{
					ListBox listBox = new ListBox();
					// Only current rows with DatapointType 9 are offered.
					DataView dataView = new DataView(((KnxThermometer)context.Instance).dataTable,
						"DatapointType=9" ,"",DataViewRowState.CurrentRows);
					listBox.DataSource= dataView;
					listBox.DisplayMember = "Name";

					Assigned = false;
					listBox.ClearSelected();
					listBox.SelectionMode = SelectionMode.One;
					listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					EditorService.DropDownControl(listBox);
					listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

					// Assigned is false when the list closed without a pick.
					if (Assigned== true)
					{
						return S;
					}
					return value;
				}
				return value;
			}
			private void listBox_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
			{
				if(e.KeyCode.Equals(Keys.Return ))
				{
					S = ((ListBox) sender).Text;
					Assigned = true;
					EditorService.CloseDropDown();
				}
			}
			private void listBox_DoubleClick(Object sender, EventArgs e)
			{
				S = ((ListBox) sender).Text;
				Assigned = true;
				EditorService.CloseDropDown();
			}
		}
		#endregion


	}
}
