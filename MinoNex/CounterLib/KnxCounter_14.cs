/*
 * Extends the counter control with settings shown in the property grid under KnxData; each value
 * is kept in a private field and has its own change event. Every setter writes the field first and
 * then calls the matching private delegate with this as sender and null event args. Two nested
 * drop-down editors let the designer pick a comm object by name from the counter's dataTable. One
 * offers rows whose DatapointType is 14, the other rows whose DatapointType is 1, and the picked
 * Name text becomes the property value.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using MinoNex;

namespace MinoNex.CounterLib
{
	public class KnxCounter_14 : KnxCounter
	{
		#region CommObjectProperties
		#region File Variables

		/// <summary>
		/// Backing delegates for the explicit event accessors further down. They start null, and a
		/// setter raises its event only when at least one handler is attached; handlers always
		/// receive null as the event args, so they must not read them.
		/// </summary>
		private EventHandler linkCommObjPri01ChangedEventHandlerDelegate;
		private EventHandler linkCommObjPri02ChangedEventHandlerDelegate;
		private EventHandler linkCommObjPri03ChangedEventHandlerDelegate;
		private EventHandler linkCommObjPri04ChangedEventHandlerDelegate;
		private EventHandler linkCommObjPri05ChangedEventHandlerDelegate;
		private EventHandler linkCommObjPri06ChangedEventHandlerDelegate;
		private EventHandler statusCommObjectChangedEventHandlerDelegate;
		private EventHandler alarmThresholdChangedEventHandlerDelegate;
		private EventHandler knxSubDataPointChangedEventHandlerDelegate;
		private EventHandler unitChangedEventHandlerDelegate;
		private EventHandler commentChangedEventHandlerDelegate;
		private EventHandler timerFilterInmSecChangedEventHandlerDelegate;
		private EventHandler alarmThresholdCommObjectChangedEventHandlerDelegate;


		/// <summary>
		/// Names of linked comm objects as picked in the drop-down editors. They stay null until
		/// set, and no setter checks that the name exists in dataTable.
		/// </summary>
		private string m_LinkCommObjPri01;
		private string m_LinkCommObjPri02;
		private string m_LinkCommObjPri03;
		private string m_LinkCommObjPri04;
		private string m_LinkCommObjPri05;
		private string m_LinkCommObjPri06;
		private string m_StatusCommObject;
		private float  m_AlarmThreshold;

		/// <summary>
		/// Initial values a new counter shows in the property grid. The setters store any string or
		/// number exactly as given.
		/// </summary>
		private string m_KnxSubDataPoint = "056";
		private string m_Comment = "Power";

		private string m_Unit = "W";
		private int m_TimerFilterInmSec = 1000;
		private string m_AlarmThresholdCommObject;

		#endregion

		#region Public Properties
		/// <summary>
		/// Still usable from code but hidden from the property grid; reads and writes go straight
		/// to the base property.
		/// </summary>
		[Browsable(false)]
		public new int DecimalPosition
		{
			get { return base.DecimalPosition; } 
			set { base.DecimalPosition = value; }
		}
		/// <summary>
		/// Uses the Link14 editor, so the drop-down for this property lists DatapointType=1 rows,
		/// unlike AlarmThresholdCommObject and CommObject, which list DatapointType=14 rows.
		/// </summary>
		[DescriptionAttribute("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("KnxData")]
		public string StatusCommObject
		{
			get {return m_StatusCommObject;}
			set 
			{
				// The event fires on every assignment, even when the new value equals the old one,
				// so handlers can see repeated notifications.
				m_StatusCommObject = value; 
				if (statusCommObjectChangedEventHandlerDelegate != null)
				{
					statusCommObjectChangedEventHandlerDelegate(this, null);
				} 
			}
		}

		/// <summary>
		/// Uses the _14 editor, which lists rows with DatapointType=14.
		/// </summary>
		[DescriptionAttribute("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_14), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("KnxData")]
		public string AlarmThresholdCommObject
		{
			get {return m_AlarmThresholdCommObject;}
			set 
			{
				m_AlarmThresholdCommObject = value; 
				if (alarmThresholdCommObjectChangedEventHandlerDelegate != null)
				{
					alarmThresholdCommObjectChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#region LinkCommObjPri01
		/// <summary>
		/// LinkCommObjPri01 to LinkCommObjPri06 follow one pattern: each has its own field,
		/// delegate and event, and all six use the DatapointType=1 editor.
		/// </summary>
		[Browsable(true)]
		[DescriptionAttribute("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
		[Category("KnxData")]
		public string LinkCommObjPri01
		{
			get {return m_LinkCommObjPri01;}
			set 
			{
				m_LinkCommObjPri01 = value; 
				if (linkCommObjPri01ChangedEventHandlerDelegate != null)
				{
					linkCommObjPri01ChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion

		#region LinkCommObjPri02
		[DescriptionAttribute("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("KnxData")]
		public string LinkCommObjPri02
		{
			get {return m_LinkCommObjPri02;}
			set 
			{
				m_LinkCommObjPri02 = value; 
				if (linkCommObjPri02ChangedEventHandlerDelegate != null)
				{
					linkCommObjPri02ChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion

		#region LinkCommObjPri03
		[DescriptionAttribute("The CommObject linked.")]
		[Browsable(true)]
		[Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
		[Category("KnxData")]
		public string LinkCommObjPri03
		{
			get {return m_LinkCommObjPri03;}
			set 
			{
				m_LinkCommObjPri03 = value; 
				if (linkCommObjPri03ChangedEventHandlerDelegate != null)
				{
					linkCommObjPri03ChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion

		#region LinkCommObjPri04
		[DescriptionAttribute("The CommObject linked.")]
		[Browsable(true)]
		[Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
		[Category("KnxData")]
		public string LinkCommObjPri04
		{
			get {return m_LinkCommObjPri04;}
			set 
			{
				m_LinkCommObjPri04 = value; 
				if (linkCommObjPri04ChangedEventHandlerDelegate != null)
				{
					linkCommObjPri04ChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion
		#region LinkCommObjPri05
		[DescriptionAttribute("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("KnxData")]
		public string LinkCommObjPri05
		{
			get {return m_LinkCommObjPri05;}
			set 
			{
				m_LinkCommObjPri05 = value; 
				if (linkCommObjPri05ChangedEventHandlerDelegate != null)
				{
					linkCommObjPri05ChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion
		#region LinkCommObjPri06
		[DescriptionAttribute("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("KnxData")]
		public string LinkCommObjPri06
		{
			get {return m_LinkCommObjPri06;}
			set 
			{
				m_LinkCommObjPri06 = value; 
				if (linkCommObjPri06ChangedEventHandlerDelegate != null)
				{
					linkCommObjPri06ChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion
		#region Comment
		/// <summary>
		/// Comment, Unit and KnxSubDataPoint have no Editor attribute, so the grid edits them as
		/// free text.
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public string Comment
		{
			get {return m_Comment;}
			set 
			{
				m_Comment = value; 
				if (commentChangedEventHandlerDelegate != null)
				{
					commentChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion
		#region Unit
		[Category("KnxData")]
		[Browsable(true)]
		public string Unit
		{
			get {return m_Unit;}
			set 
			{
				m_Unit = value; 
				if (unitChangedEventHandlerDelegate != null)
				{
					unitChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion
		#region KnxSubDataPoint
		[Category("KnxData")]
		[Browsable(true)]
		public string KnxSubDataPoint
		{
			get {return m_KnxSubDataPoint;}
			set 
			{
				m_KnxSubDataPoint = value; 
				if (knxSubDataPointChangedEventHandlerDelegate != null)
				{
					knxSubDataPointChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion
		#region Alarm Threshold
		/// <summary>
		/// A plain float that is zero until set; the setter raises AlarmThresholdChanged on every
		/// write.
		/// </summary>
		[Category("KnxData")]
		[Browsable(true)]
		public float AlarmThreshold
		{
			get {return m_AlarmThreshold;}
			set 
			{
				m_AlarmThreshold = value; 
				if (alarmThresholdChangedEventHandlerDelegate != null)
				{
					alarmThresholdChangedEventHandlerDelegate(this, null);
				} 
			}
		}

		#endregion
		#region Timer filter in mSec
		/// <summary>
		/// Defaults to 1000. Here the value is only stored and announced, so any reaction to it
		/// lives in the event handlers.
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int TimerFilterInmSec
		{
			get {return m_TimerFilterInmSec;}
			set 
			{
				m_TimerFilterInmSec = value; 
				if (timerFilterInmSecChangedEventHandlerDelegate != null)
				{
					timerFilterInmSecChangedEventHandlerDelegate(this, null);
				} 
			}
		}
		#endregion
		#endregion
		#endregion

		#region Constructor
		/// <summary>
		/// Runs after the base constructor, so these assignments replace whatever Name and
		/// DigitCount the base sets.
		/// </summary>
		public KnxCounter_14()
		{
			Name = "KnxCounter_14";
			DigitCount = 9;

		}
		#endregion

		#region Events
		/// <summary>
		/// Each event adds and removes handlers directly on its private delegate. Removing the last
		/// handler makes the delegate null again, and the null checks in the setters rely on this.
		/// </summary>
		[Browsable(true)]
		public event System.EventHandler StatusCommObjectChanged
		{
			add{statusCommObjectChangedEventHandlerDelegate += value;} 
			remove{statusCommObjectChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler AlarmThresholdCommObjectChanged
		{
			add{alarmThresholdCommObjectChangedEventHandlerDelegate += value;} 
			remove{alarmThresholdCommObjectChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler LinkCommObjPri01Changed
		{
			add{linkCommObjPri01ChangedEventHandlerDelegate += value;} 
			remove{linkCommObjPri01ChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler LinkCommObjPri02Changed
		{
			add{linkCommObjPri02ChangedEventHandlerDelegate += value;} 
			remove{linkCommObjPri02ChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler LinkCommObjPri03Changed
		{
			add{linkCommObjPri03ChangedEventHandlerDelegate += value;} 
			remove{linkCommObjPri03ChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler LinkCommObjPri04Changed
		{
			add{linkCommObjPri04ChangedEventHandlerDelegate += value;} 
			remove{linkCommObjPri04ChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler LinkCommObjPri05Changed
		{
			add{linkCommObjPri05ChangedEventHandlerDelegate += value;} 
			remove{linkCommObjPri05ChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler LinkCommObjPri06Changed
		{
			add{linkCommObjPri06ChangedEventHandlerDelegate += value;} 
			remove{linkCommObjPri06ChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler CommentChanged
		{
			add{commentChangedEventHandlerDelegate += value;} 
			remove{commentChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler UnitChanged
		{
			add{unitChangedEventHandlerDelegate += value;} 
			remove{unitChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler KnxSubDataPointChanged
		{
			add{knxSubDataPointChangedEventHandlerDelegate += value;} 
			remove{knxSubDataPointChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler AlarmThresholdChanged
		{
			add{alarmThresholdChangedEventHandlerDelegate += value;} 
			remove{alarmThresholdChangedEventHandlerDelegate -= value;}	
		}
		public event System.EventHandler TimerFilterInmSecChanged
		{
			add{timerFilterInmSecChangedEventHandlerDelegate += value;} 
			remove{timerFilterInmSecChangedEventHandlerDelegate -= value;}	
		}
		#endregion
		#region General Counter properties 
		/// <summary>
		/// Redeclared with new to attach the DatapointType=14 editor and the KnxData category; the
		/// value itself is still kept by the base property.
		/// </summary>
		[DescriptionAttribute("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector_14), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("KnxData")]
		public new string CommObject
		{
			get {return base.CommObject;}
			set {base.CommObject = value;}
		}
		#endregion
		#region Commobject classes
		/// <summary>
		/// Drop-down editor for comm object names. S, Assigned and EditorService carry state from
		/// EditValue to the list box handlers while one drop-down is open, and each EditValue call
		/// overwrites them.
		/// </summary>
		public class CommObjectSelector_14 :  UITypeEditor
		{
			private string S;
			private bool Assigned;
			private IWindowsFormsEditorService EditorService;
			/// <summary>
			/// DropDown makes the property grid show an arrow button that calls EditValue.
			/// </summary>
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
			{return UITypeEditorEditStyle.DropDown;}
			public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
			{
				// If the provider has no Windows Forms editor service, no list is shown and the
				// incoming value is returned unchanged.
				EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (EditorService != null)
				{
					ListBox listBox = new ListBox();
					// The cast requires the edited object to be a KnxCounter, and its dataTable
					// must have DatapointType and Name columns. Only current rows with
					// DatapointType 14 are listed, in table order because the sort string is
					// empty.
					DataView dataView = new DataView(((KnxCounter)context.Instance).dataTable,
						"DatapointType=14" ,"",DataViewRowState.CurrentRows);
					listBox.DataSource= dataView;
					listBox.DisplayMember = "Name";

					// Reset before the list is shown, so a pick from an earlier edit cannot be
					// returned for this one.
					Assigned = false;
					listBox.ClearSelected();
					listBox.SelectionMode = SelectionMode.One;
					listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// DropDownControl blocks until the drop-down closes, either through
					// CloseDropDown in a handler or when the user dismisses it; the handlers are
					// removed afterwards.
					EditorService.DropDownControl(listBox);
					listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

					// If the drop-down closed without a double-click or Enter, Assigned is still
					// false and the old value is returned.
					if (Assigned== true)
					{
						return S;
					}
					return value;
				}
				return value;
			}
			/// <summary>
			/// Only the Return key commits a pick; other keys, such as the arrows, still reach the
			/// list box as usual. Text is the display text of the selected row, which is its Name
			/// column.
			/// </summary>
			private void listBox_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
			{
				if(e.KeyCode.Equals(Keys.Return ))
				{
					S = ((ListBox) sender).Text;
					Assigned = true;
					EditorService.CloseDropDown();
				}
			}
			/// <summary>
			/// A double-click commits whichever item is selected at that moment and closes the
			/// drop-down.
			/// </summary>
			private void listBox_DoubleClick(Object sender, EventArgs e)
			{
				S = ((ListBox) sender).Text;
				Assigned = true;
				EditorService.CloseDropDown();
			}
		}

		/// <summary>
		/// Behaves the same as CommObjectSelector_14, but its list offers only rows with
		/// DatapointType 1. StatusCommObject and the six LinkCommObjPri properties use it.
		/// </summary>
		public class CommObjectSelector_Link14 :  UITypeEditor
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
					DataView dataView = new DataView(((KnxCounter)context.Instance).dataTable,
						"DatapointType=1" ,"",DataViewRowState.CurrentRows);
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

					if (Assigned== true)
					{
						return S;
					}
					return value;
				}
				return value;
			}
			/// <summary>
			/// Enter commits the highlighted Name and closes the drop-down, as in the _14 editor.
			/// </summary>
			private void listBox_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
			{
				if(e.KeyCode.Equals(Keys.Return ))
				{
					S = ((ListBox) sender).Text;
					Assigned = true;
					EditorService.CloseDropDown();
				}
			}
			/// <summary>
			/// A double-click commits the selected Name in the same way.
			/// </summary>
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
