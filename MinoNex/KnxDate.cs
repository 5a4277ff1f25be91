/*
 * Provides a date label that keeps a DateTime and shows it in the current culture's short or long
 * date pattern, along with a master flag and a linked communication object. The Date property
 * parses text into the stored DateTime and updates the display, while ShortFormActive only
 * switches the pattern. Both then raise their change events through private delegate fields. A
 * nested drop-down editor lists the instance's dataTable rows with DatapointType 11, and the
 * picked name becomes CommObject, which forwards to the base class.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using FormsUtils;				// PropertiesDeluxeTypeConverter Declarations

namespace MinoNex
{
	public class KnxDate: KnxDataGeneric
	{
		/// <summary>
		/// Follows the same drop-down pattern as the DPT5 editor. EditValue and the handlers share
		/// S and Assigned, and the list box text is returned only when a double click or Return
		/// committed it.
		/// </summary>
		public class CommObjectSelector_Date : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				// return type of editor
				return UITypeEditorEditStyle.DropDown;
			}

			string S;
			bool  Assigned;
			IWindowsFormsEditorService EditorService;

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (EditorService != null)
				{
					// define a listbox to display in the drop down window.
					ListBox listBox = new ListBox();

					// DataSource of the ListBox
					DataView dataView = new DataView(((KnxDate)context.Instance).dataTable, "DatapointType=11", "", DataViewRowState.CurrentRows);
					// Only current rows with DatapointType 11 are listed. No ValueMember is set,
					// so the handlers read the Name shown.
					listBox.DataSource = dataView;
							
					listBox.DisplayMember = "Name";

					// Cleared before each drop-down so that a previous edit's choice is not
					// returned again.
					Assigned = false;

					// make sure that no item is selected in the listbox
					listBox.ClearSelected();
					listBox.SelectionMode = SelectionMode.One;
					listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// Blocks until the drop-down closes. Afterwards, Assigned tells whether a
					// handler committed a choice.
					EditorService.DropDownControl(listBox);

					listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

					if (Assigned)
						return S;
					else
						return value;
				}
				else
				{
					return value;
				}
			}

			void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
			{
				// get current selected item from ListBox and close the dropdown control
				if (e.KeyCode == Keys.Return)
				{
					S = ((ListBox) sender).Text;
					Assigned = true;
					EditorService.CloseDropDown();
				} // if
			} // listBox_PreviewKeyDown

			void listBox_DoubleClick(object sender, EventArgs e)
			{
				// get current selected item from ListBox and close the dropdown control
				S = ((ListBox) sender).Text;
				Assigned = true;
				EditorService.CloseDropDown();
			} // listBox_DoubleClick
		} // CommObjectSelector_Date

		/// <summary>
		/// Kept apart from Text so the display can be reformatted when ShortFormActive changes,
		/// without parsing the label text back.
		/// </summary>
		private System.DateTime	m_datetime;
		bool	m_ShortFormActive = true;
		bool	m_IsMaster;

		private EventHandler shortFormActiveChangedEventHandlerDelegate;
		private EventHandler isMasterChangedEventHandlerDelegate;
		private EventHandler dateChangedEventHandlerDelegate;

		/// <summary>
		/// Starts with the current local date and time, shown in the short pattern because
		/// m_ShortFormActive starts true.
		/// </summary>
		public KnxDate() : base()
		{
			this.Name = "KnxDate";
			m_datetime = System.DateTime.Now;
			Text = m_datetime.ToShortDateString();
			this.ForeColor = System.Drawing.Color.Blue;
			BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		#region Properties

		[Category("KnxData")]
		[Browsable(true)]
		public string Date
		{
			// Always returns the short pattern whatever ShortFormActive says, so the value read
			// back can differ from the label text.
			get { return m_datetime.ToShortDateString(); }
			set
			{
				try
				{
          // Parsing follows the current culture. If it throws, the catch below leaves the date,
          // the text and the subscribers untouched.
          m_datetime = System.DateTime.Parse(value);
					Text = m_ShortFormActive ? m_datetime.ToShortDateString() : m_datetime.ToString("D");

					// The handlers run inside the try, so an exception they throw is swallowed as
					// well.
					if (dateChangedEventHandlerDelegate != null)
						dateChangedEventHandlerDelegate(this, null);
				}
				catch
				{}
			} // set
		} // Date

		[Browsable(false)]
		public new string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// Hides TextAlign from the property grid while still passing it through to the base label.
		/// </summary>
		[Browsable(false)]
		public new ContentAlignment TextAlign
		{
			get { return base.TextAlign; }
			set { base.TextAlign = value; }
		}

		/// <summary>
		/// Redeclared only to mark Visible as browsable. It reads and writes the base value
		/// unchanged.
		/// </summary>
		[Browsable(true)]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		[Category("Appearance")]
		[Description("Date representation: short vs. long format")]
		[Browsable(true)]
		public bool ShortFormActive
		{
			get { return m_ShortFormActive; }
			set
			{
				m_ShortFormActive = value;

					// "D" is the long date pattern. The text is rebuilt from m_datetime each time,
					// so switching back and forth loses nothing.
					Text = m_ShortFormActive ? m_datetime.ToShortDateString() : m_datetime.ToString("D");
					this.Refresh();

					if (shortFormActiveChangedEventHandlerDelegate != null)
						shortFormActiveChangedEventHandlerDelegate(this, null);
			} // set
		} // ShortFormActive

		[Category("KnxData")]
		[Browsable(true)]
		public bool IsMaster
		{
			get { return m_IsMaster; }
			set
			{
				// Only stored and announced. This class does not otherwise read it.
				m_IsMaster = value;

				if (isMasterChangedEventHandlerDelegate != null)
					isMasterChangedEventHandlerDelegate(this, null);
			} // set
		} // IsMaster

		#endregion

		#region Events

		[Browsable(true)]
		public event EventHandler ShortFormActiveChanged
		{
			add
			{
				shortFormActiveChangedEventHandlerDelegate += value;
			}
			remove
			{
				shortFormActiveChangedEventHandlerDelegate -= value;
			}
		}	// ShortFormActiveChanged


		[Browsable(true)]
		public event EventHandler IsMasterSelectedChanged
		{
			add
			{
				isMasterChangedEventHandlerDelegate += value;
			}
			remove
			{
				isMasterChangedEventHandlerDelegate -= value;
			}
		}	// IsMasterSelecetChanged

		
		[Browsable(true)]
		public event EventHandler DateChanged
		{
			add
			{
				dateChangedEventHandlerDelegate += value;
			}
			remove
			{
				dateChangedEventHandlerDelegate -= value;
			}
		} // DateChanged
		
		#endregion		

		/// <summary>
		/// Redeclared to attach the DatapointType 11 editor, while the value itself stays in the
		/// base class.
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		[Description("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_Date), typeof(UITypeEditor))]
		public new string CommObject
		{
			get { return base.CommObject; }
			set { base.CommObject = value; }
		}
	}
}
