/*
 * Defines a label control that shows an integer with an optional degree or percent suffix and
 * holds settings for a linked communication object: its name, sub data type, unit and range, all
 * for editing in a property grid. A nested drop-down editor lets the designer pick CommObject from
 * the rows of the control's CommObjects table whose DatapointType is 5. Each property setter
 * stores its value and then raises its matching change event through a private delegate field, so
 * subscribers already see the new value. UnitType also rebuilds the displayed text before its
 * event. Minimum and Maximum clamp their input against fixed bounds before storing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using FormsUtils;				// PropertiesDeluxeTypeConverter Declarations

namespace MinoNex
{
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class KnxDataLabel_DPT5 : KnxLabel
	{
		/// <summary>
		/// Property-grid drop-down editor for CommObject. EditValue and the two list box handlers
		/// share S, Assigned and EditorService, so a choice made in a handler is read back once the
		/// drop-down closes.
		/// </summary>
		public class CommObjectSelector : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				// return type of editor
				return UITypeEditorEditStyle.DropDown;
			}

			string S;
			bool Assigned;
			IWindowsFormsEditorService EditorService;

			/// <summary>
			/// Returns the text of the item picked by double click or Return. If the drop-down
			/// closes any other way, or the host gives no editor service, it returns the unchanged
			/// value.
			/// </summary>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (EditorService != null)
				{
					// define a listbox to display in the drop down window.
					ListBox listBox = new ListBox();

					// DataSource of the ListBox
					DataView dataView = new DataView(((KnxDataLabel_DPT5)context.Instance).CommObjects, "DatapointType=5", "", DataViewRowState.CurrentRows);
					// The view above keeps only current rows whose DatapointType equals 5. The
					// cast of context.Instance requires the edited component to be a
					// KnxDataLabel_DPT5.
					listBox.DataSource = dataView;
							
					listBox.DisplayMember = "Name";
					// The handlers read the ListBox Text, which is the Name column shown, not this
					// ValueMember, so the name is what EditValue returns.
					listBox.ValueMember = "CommObject";

					// Reset before each drop-down so that a choice from an earlier edit is not
					// returned again.
					Assigned = false;

					// make sure that no item is selected in the listbox
					listBox.ClearSelected();
					listBox.SelectionMode = SelectionMode.One;
					listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// DropDownControl blocks until CloseDropDown is called or the drop-down is
					// dismissed, so the Assigned check below sees whatever the handlers set.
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

			/// <summary>
			/// Only the Return key commits a choice. Other keys leave Assigned false, so dismissing
			/// the list keeps the old value.
			/// </summary>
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
		} // CommObjectSelector

		public enum enumUnitType
		{
			None,
			Percent,
			Degree
		}

		public enum enumSubDataType
		{
			DPT_5001,
		    DPT_5003,
			DPT_5004,
			DPT_5010
		}

		private	string			m_CommObject;
		/// <summary>
		/// The range starts at 0 to 100, but the setters clamp only against MinimumDflt and
		/// MaximumDflt, so it can be widened to 0 to 360.
		/// </summary>
		private	float			m_Minimum = 0;
		private	float			m_Maximum = 100;
		private	enumUnitType	m_UnitType = enumUnitType.None;
		private enumSubDataType	m_SubDataType = enumSubDataType.DPT_5001;
		/// <summary>
		/// The integer that UpdateText and the constructor display, so the label starts as "0".
		/// </summary>
		private	int				m_Value = 0;

		/// <summary>
		/// Bounds applied by the Minimum and Maximum setters, not the fields' starting values.
		/// </summary>
		private const int	MinimumDflt		=		0;
		private const int	MaximumDflt		=	360;
				const string DegreeUnit	= " °";
		private const string PercentUnit	= " %";

		/// <summary>
		/// The only source of entries for CommObjectSelector. It is hidden from the property grid.
		/// </summary>
		[Browsable(false)]
		public DataTable CommObjects;

		/// <summary>
		/// Backing stores for the explicit events below. Each stays null until a handler
		/// subscribes, which is why every setter checks it before invoking.
		/// </summary>
		private EventHandler commObjectChangedEventHandlerDelegate;
		private EventHandler subDataTypeChangedEventHandlerDelegate;
		private EventHandler unitTypeChangedEventHandlerDelegate;
		private CancelEventHandler minimumChangedEventHandlerDelegate;
		private CancelEventHandler maximumChangedEventHandlerDelegate;

		public KnxDataLabel_DPT5()
		{
			Name = "KnxDataLabel_DPT5";
			base.Text = m_Value.ToString();
			AutoSize = true;
			Font = new Font("Tahoma", (float) 16, FontStyle.Bold);
		}

		#region Properties

		[Browsable(false)]
		[Category("KnxData")]
		public float Minimum
		{
			get { return m_Minimum; }
			set
			{
				// Only a lower bound is applied here: -5 becomes 0, while 500 is stored as given.
				if (value < MinimumDflt)
					value = MinimumDflt;

				m_Minimum = value;
				// Raised on every set, even when the value is unchanged, and with null arguments,
				// so handlers get no CancelEventArgs to read.
				if (minimumChangedEventHandlerDelegate != null)
					minimumChangedEventHandlerDelegate(this, null);
			} // set
		} // Minimum

		[Browsable(false)]
		[Category("KnxData")]
		public float Maximum
		{
			get { return m_Maximum; }
			set
			{
				// Only an upper bound is applied here: 400 becomes 360, while a negative value
				// passes through.
				if (value > MaximumDflt)
					value = MaximumDflt;

				m_Maximum = value;
				if (maximumChangedEventHandlerDelegate != null)
					maximumChangedEventHandlerDelegate(this, null);
			} // set
		} // Maximum

		/// <summary>
		/// Rebuilds the label text from m_Value and the unit. For 42, Percent shows "42 %", Degree
		/// shows "42 °" and None shows just "42".
		/// </summary>
		void UpdateText()
		{
			base.Text = m_Value.ToString();

			switch (m_UnitType)
			{
				case enumUnitType.None:
					break;

				case enumUnitType.Degree:
					base.Text = m_Value.ToString() + DegreeUnit;
					break;

				case enumUnitType.Percent:
					base.Text = m_Value.ToString() + PercentUnit;
					break;

				default:
					break;
			} // switch
		} // UpdateText

		[Browsable(false)]
		[Category("KnxData")]
		public enumUnitType UnitType
		{
			get { return m_UnitType; }
			set
			{
				m_UnitType = value;

				// The text is refreshed before the event so that handlers see the new suffix.
				UpdateText();

				if (unitTypeChangedEventHandlerDelegate != null)
					unitTypeChangedEventHandlerDelegate(this, null);
			} // set
		} // UnitType

		[Browsable(false)]
		[Category("KnxData")]
		public enumSubDataType SubDataType
		{
			get { return m_SubDataType; }
			set
			{
				// Only stored and announced. Nothing in this class reads it besides the getter.
				m_SubDataType = value;

				if (subDataTypeChangedEventHandlerDelegate != null)
					subDataTypeChangedEventHandlerDelegate(this, null);
			} // set
		}

		[Browsable(true)]
		[PropertyOrder(0)]
		[Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
		[GlobalizedProperty(CategoryId="KnxDataCategory", DisplayNameId="CommObject.DisplayName", DescriptionId="CommObject.Description")]
		public string CommObject
		{
			get { return m_CommObject; }
			set
			{
				m_CommObject = value;

				if (commObjectChangedEventHandlerDelegate != null)
					commObjectChangedEventHandlerDelegate(this, null);
			} // set 
		} // CommObject

		/// <summary>
		/// Hides the inherited Text from the property grid while still reading and writing the base
		/// label text.
		/// </summary>
		[Browsable(false)]
		public new string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		#endregion

		#region Events

		public event CancelEventHandler MinimumChanged
		{
			add
			{
				minimumChangedEventHandlerDelegate += value;
			}
			remove
			{
				minimumChangedEventHandlerDelegate -= value;
			}
		}


		public event CancelEventHandler MaximumChanged
		{
			add
			{
				maximumChangedEventHandlerDelegate += value;
			}
			remove
			{
				maximumChangedEventHandlerDelegate -= value;
			}
		}


		public event EventHandler CommObjectChanged
		{
			add
			{
				commObjectChangedEventHandlerDelegate += value;
			}
			remove
			{
				commObjectChangedEventHandlerDelegate -= value;
			}
		}

		public event EventHandler UnitTypeChanged
		{
			add
			{
				unitTypeChangedEventHandlerDelegate += value;
			}
			remove
			{
				unitTypeChangedEventHandlerDelegate -= value;
			}
		}

		public event EventHandler SubDataTypeChanged
		{
			add
			{
				subDataTypeChangedEventHandlerDelegate += value;
			}
			remove
			{
				subDataTypeChangedEventHandlerDelegate -= value;
			}
		}
		#endregion
	}
}
