/*
 * Event handlers that copy property changes of designer controls on the form into the in-memory
 * KnxDataSet. Each handler first finds the control's row in the Controls table. It then finds or
 * creates a Properties row keyed by that control and a property name, and writes the new value as
 * text with a DataType tag such as "String", "int", "float" or "Boolean". Enums are stored as
 * their integer value, group-address properties keep only the first space-separated token, and
 * images go to the Image column. Comm-object handlers instead set or clear the CommObject link on
 * the Controls row itself. When the control has no Controls row, some handlers throw and others
 * return without writing, so a control must be registered before its changes are saved.
 */
using System;
using System.Data.SqlServerCe;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using MinoNex;

using MinoNex.CounterLib;

namespace Client
{
	public partial class KnxProject : System.Windows.Forms.Form
	  {

	/// <summary>
	/// Saves the first token of AlarmThresholdCommObject's text as a "String" property. The sender
	/// must be a KnxCounter_14 that already has a Controls row; otherwise an exception is thrown
	/// before anything is written.
	/// </summary>
	private void KnxProject_AlarmThresholdCommObjectChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		// Using `as` gives null instead of an InvalidCastException for another sender type, so the
		// check below can raise the message built by DoException_SenderIsNotControl.
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		// Unlike most label and up-down handlers below, which return silently, the counter
		// handlers treat a missing Controls row as an error.
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		// Null on the first change of this property; the row is then created inside the block
		// below, just before the value is written.
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "AlarmThresholdCommObject" );

		string [] w;

		// save the group address
		w = knxCounter_14.AlarmThresholdCommObject.ToString().Split( ' ' );
		if ( w.Length >= 1 )
		  {
		  if ( knxPropertiesRow == null )
			{
			// Control and Name are set before the row is added, so the row carries its owner and
			// property name from the moment it joins the table.
			knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
			knxPropertiesRow.Control = knxControlsRow.Control;
			knxPropertiesRow.Name = "AlarmThresholdCommObject";
			knxPropertiesRow.DataType = "String";
			knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
			}
		  // An existing row is reused and overwritten rather than duplicated on each change.
		  knxPropertiesRow.Value = w[0];
		  }


	  } //KnxProject_AlarmThresholdCommObjectChanged

	/// <summary>
	/// Same find-or-create pattern for AlarmThreshold, tagged "float" and written unconditionally
	/// once the control is registered.
	/// </summary>
	private void KnxProject_AlarmThresholdChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "AlarmThreshold" );

		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "AlarmThreshold";
		  knxPropertiesRow.DataType = "float";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// ToString follows the current culture, so a threshold of 2.5 is stored as "2.5" or "2,5"
		// depending on the machine's decimal separator.
		knxPropertiesRow.Value = knxCounter_14.AlarmThreshold.ToString();

	  } //KnxProject_AlarmThresholdChanged

	/// <summary>
	/// Saves TimerFilterInmSec as an "int" property, but only for accepted values.
	/// </summary>
	private void KnxProject_TimerFilterInmSecChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "TimerFilterInmSec" );

		// The row is created before the range test, so a first change to a rejected value leaves a
		// new row whose Value this handler never set.
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "TimerFilterInmSec";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// Only 0 or values of at least 100 are written: 150 stores "150" and 0 stores "0", while
		// 50 leaves the stored value as it was.
		if ( knxCounter_14.TimerFilterInmSec >= 100 || knxCounter_14.TimerFilterInmSec==0 )
		  { 
		  knxPropertiesRow.Value = knxCounter_14.TimerFilterInmSec.ToString();
		  }

	  } //KnxProject_TimerFilterInmSecChanged

	/// <summary>
	/// LinkCommObjPri06 through LinkCommObjPri01 use the same body as the alarm comm object
	/// handler, differing only in the property read and the row name.
	/// </summary>
	private void KnxProject_LinkCommObjPri06Changed( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "LinkCommObjPri06" );

		string [] w;

		// save the group address
		w = knxCounter_14.LinkCommObjPri06.ToString().Split( ' ' );
		if ( w.Length >= 1 )
		  {
		  if ( knxPropertiesRow == null )
			{
			knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
			knxPropertiesRow.Control = knxControlsRow.Control;
			knxPropertiesRow.Name = "LinkCommObjPri06";
			knxPropertiesRow.DataType = "String";
			knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
			}
		  knxPropertiesRow.Value = w[0];
		  }

	  } //KnxProject_LinkCommObjPri06Changed

	/// <summary>
	/// Stores the group address of LinkCommObjPri05 under the row name "LinkCommObjPri05".
	/// </summary>
	private void KnxProject_LinkCommObjPri05Changed( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "LinkCommObjPri05" );

		string [] w;

		// save the group address
		w = knxCounter_14.LinkCommObjPri05.ToString().Split( ' ' );
		if ( w.Length >= 1 )
		  {
		  if ( knxPropertiesRow == null )
			{
			knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
			knxPropertiesRow.Control = knxControlsRow.Control;
			knxPropertiesRow.Name = "LinkCommObjPri05";
			knxPropertiesRow.DataType = "String";
			knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
			}
		  knxPropertiesRow.Value = w[0];
		  }

	  } //KnxProject_LinkCommObjPri05Changed

	/// <summary>
	/// Stores the group address of LinkCommObjPri04 under the row name "LinkCommObjPri04".
	/// </summary>
	private void KnxProject_LinkCommObjPri04Changed( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "LinkCommObjPri04" );

		string [] w;

		// save the group address
		w = knxCounter_14.LinkCommObjPri04.ToString().Split( ' ' );
		if ( w.Length >= 1 )
		  {
		  if ( knxPropertiesRow == null )
			{
			knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
			knxPropertiesRow.Control = knxControlsRow.Control;
			knxPropertiesRow.Name = "LinkCommObjPri04";
			knxPropertiesRow.DataType = "String";
			knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
			}
		  knxPropertiesRow.Value = w[0];
		  }

	  } //KnxProject_LinkCommObjPri04Changed

	/// <summary>
	/// Stores the group address of LinkCommObjPri03 under the row name "LinkCommObjPri03".
	/// </summary>
	private void KnxProject_LinkCommObjPri03Changed( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "LinkCommObjPri03" );

		string [] w;

		// save the group address
		w = knxCounter_14.LinkCommObjPri03.ToString().Split( ' ' );
		if ( w.Length >= 1 )
		  {
		  if ( knxPropertiesRow == null )
			{
			knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
			knxPropertiesRow.Control = knxControlsRow.Control;
			knxPropertiesRow.Name = "LinkCommObjPri03";
			knxPropertiesRow.DataType = "String";
			knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
			}
		  knxPropertiesRow.Value = w[0];
		  }

	  } //KnxProject_LinkCommObjPri03Changed

	/// <summary>
	/// Stores the group address of LinkCommObjPri02 under the row name "LinkCommObjPri02".
	/// </summary>
	private void KnxProject_LinkCommObjPri02Changed( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "LinkCommObjPri02" );

		string [] w;

		// save the group address
		w = knxCounter_14.LinkCommObjPri02.ToString().Split( ' ' );
		if ( w.Length >= 1 )
		  {
		  if ( knxPropertiesRow == null )
			{
			knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
			knxPropertiesRow.Control = knxControlsRow.Control;
			knxPropertiesRow.Name = "LinkCommObjPri02";
			knxPropertiesRow.DataType = "String";
			knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
			}
		  knxPropertiesRow.Value = w[0];
		  }

	  } //KnxProject_LinkCommObjPri02Changed

	/// <summary>
	/// Stores the group address of LinkCommObjPri01 under the row name "LinkCommObjPri01".
	/// </summary>
	private void KnxProject_LinkCommObjPri01Changed( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		// is MinoNex.CounterLib.KnxCounter_14 ?
		MinoNex.CounterLib.KnxCounter_14 knxCounter_14;
		knxCounter_14 = sender as MinoNex.CounterLib.KnxCounter_14;
		if ( knxCounter_14 == null )
		  {
		  throw new Exception( DoException_SenderIsNotControl() );
		  }

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxCounter_14 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// search properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxCounter_14, "LinkCommObjPri01" );

		string [] w;

		// save the group address
		w = knxCounter_14.LinkCommObjPri01.ToString().Split( ' ' );
		if ( w.Length >= 1 )
		  {
		  if ( knxPropertiesRow == null )
			{
			knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
			knxPropertiesRow.Control = knxControlsRow.Control;
			knxPropertiesRow.Name = "LinkCommObjPri01";
			knxPropertiesRow.DataType = "String";
			knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
			}
		  knxPropertiesRow.Value = w[0];
		  }

	  } //KnxProject_LinkCommObjPri01Changed

	/// <summary>
	/// Points the control's Controls row at the row found for KnxDataGeneric.CommObject; nothing is
	/// written to Properties. The direct cast throws InvalidCastException for any other sender
	/// type.
	/// </summary>
	private void knxDataGeneric_CommObjectChanged( object sender, EventArgs e )
	  {
		KnxDataGeneric knxDataGeneric;
		knxDataGeneric = ( KnxDataGeneric )sender;

		KnxDataSet.ControlsRow knxControlsRow;

		knxControlsRow = GetControlsRow( knxDataGeneric );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// is DTP ko registered in db ?
		KnxDataSet.CommObjectsRow knxCommObjectsRow;
		// When no matching comm object row is found, the link is cleared instead of being left on
		// the previous object.
		knxCommObjectsRow = GetCommObjectsRow( knxDataGeneric.CommObject );
		if ( knxCommObjectsRow == null )
		  {
		  // SetCommObjectNull is the typed dataset's way of storing DBNull in the nullable
		  // CommObject column.
		  knxControlsRow.SetCommObjectNull();
		  }
		else
		  {
		  // Copies the key of the found row, so the Controls row refers to an existing CommObjects
		  // entry.
		  knxControlsRow.CommObject = knxCommObjectsRow.CommObject;
		  }

	  } //knxDataGeneric_CommObjectChanged

	/// <summary>
	/// Receives CancelEventArgs but never sets e.Cancel, so this handler does not veto the change.
	/// An unregistered label returns silently instead of throwing.
	/// </summary>
	private void knxDataLabel_DPT5_MaximumChanged( object sender, System.ComponentModel.CancelEventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataLabel_DPT5 knxDataLabel_DPT5;
		knxDataLabel_DPT5 = ( KnxDataLabel_DPT5 )sender;

		knxControlsRow = GetControlsRow( knxDataLabel_DPT5 );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataLabel_DPT5, "Maximum" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Maximum";
		  knxPropertiesRow.DataType = "float";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// Stored with current-culture formatting, the same as the other "float" properties.
		knxPropertiesRow.Value = knxDataLabel_DPT5.Maximum.ToString();

	  } //knxDataLabel_DPT5_MaximumChanged

	/// <summary>
	/// Mirror of the Maximum handler for Minimum; neither compares the two bounds.
	/// </summary>
	private void knxDataLabel_DPT5_MinimumChanged( object sender, System.ComponentModel.CancelEventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataLabel_DPT5 knxDataLabel_DPT5;
		knxDataLabel_DPT5 = ( KnxDataLabel_DPT5 )sender;

		knxControlsRow = GetControlsRow( knxDataLabel_DPT5 );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataLabel_DPT5, "Minimum" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Minimum";
		  knxPropertiesRow.DataType = "float";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = knxDataLabel_DPT5.Minimum.ToString();

	  } //knxDataLabel_DPT5_MinimumChanged

	/// <summary>
	/// Stores SubDataType as the integer value of its enum, tagged "int".
	/// </summary>
	private void knxDataLabel_DPT5_SubDataTypeChanged( object sender, System.EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataLabel_DPT5 knxDataLabel_DPT5;
		knxDataLabel_DPT5 = ( KnxDataLabel_DPT5 )sender;

		knxControlsRow = GetControlsRow( knxDataLabel_DPT5 );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataLabel_DPT5, "SubDataType" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "SubDataType";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// An enum member with underlying value 3 is stored as "3"; reading it back needs a cast to
		// the same enum type.
		knxPropertiesRow.Value = ( ( int )knxDataLabel_DPT5.SubDataType ).ToString();

	  } //knxDataLabel_DPT5_SubDataTypeChanged

	/// <summary>
	/// Stores UnitType as its integer enum value, following the same steps as SubDataType.
	/// </summary>
	private void knxDataLabel_DPT5_UnitTypeChanged( object sender, System.EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataLabel_DPT5 knxDataLabel_DPT5;
		knxDataLabel_DPT5 = ( KnxDataLabel_DPT5 )sender;

		knxControlsRow = GetControlsRow( knxDataLabel_DPT5 );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataLabel_DPT5, "UnitType" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "UnitType";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = ( ( int )knxDataLabel_DPT5.UnitType ).ToString();

	  } //knxDataLabel_DPT5_UnitTypeChanged

	/// <summary>
	/// Same linking as the generic handler, for KnxDataLabel_DPT5. An unregistered control throws
	/// here, although that label's property handlers return silently.
	/// </summary>
	private void knxDataLabel_DPT5_CommObjectChanged( object sender, EventArgs e )
	  {
		KnxDataLabel_DPT5 knxDataLabel_DPT5;
		knxDataLabel_DPT5 = ( KnxDataLabel_DPT5 )sender;

		KnxDataSet.ControlsRow knxControlsRow;

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxDataLabel_DPT5 );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// is DTP ko registered in db ?
		KnxDataSet.CommObjectsRow knxCommObjectsRow;
		knxCommObjectsRow = GetCommObjectsRow( knxDataLabel_DPT5.CommObject );
		if ( knxCommObjectsRow == null )
		  {
		  knxControlsRow.SetCommObjectNull();
		  }
		else
		  {
		  knxControlsRow.CommObject = knxCommObjectsRow.CommObject;
		  }

	  } //knxDataLabel_DPT5_CommObjectChanged

	/// <summary>
	/// Same comm object linking for KnxDataNumeric.
	/// </summary>
	private void knxDataNumeric_CommObjectChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		MinoNex.KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		// is RtsDPTObject registered in db ?
		KnxDataSet.CommObjectsRow knxCommObjectsRow;
		knxCommObjectsRow = GetCommObjectsRow( knxDataNumeric.CommObject );
		if ( knxCommObjectsRow == null )
		  {
		  knxControlsRow.SetCommObjectNull();
		  }
		else
		  {
		  knxControlsRow.CommObject = knxCommObjectsRow.CommObject;
		  }

	  } //knxDataNumeric_CommObjectChanged

	  /// <summary>
	  /// Saves the group address of TxCommObject as a "String" property. This handler checks the
	  /// sender with `as` and throws its own message, where the other numeric handlers cast
	  /// directly.
	  /// </summary>
	  private void knxDataNumeric_TxCommObjectChanged( object sender, EventArgs e )
		{
		KnxDataSet.ControlsRow knxControlsRow;

		// is KnxDataNumeric ?
		KnxDataNumeric knxDataNumeric;
		knxDataNumeric = sender as KnxDataNumeric;
		if ( knxDataNumeric == null )
			{
			throw new Exception( DoException_SenderIsNotControl() );
			}

		// is control registered in db ?
		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
			{
			throw new Exception( DoException_ControlNotInDB() );
			}

		// search if TxCommObject in properties to update
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "TxCommObject" );

		string [] w;

		// save the group address
		w = knxDataNumeric.TxCommObject.ToString().Split( ' ' );
		if ( w.Length >= 1 )
			{
			if ( knxPropertiesRow == null )
				{
				knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
				knxPropertiesRow.Control = knxControlsRow.Control;
				knxPropertiesRow.Name = "TxCommObject";
				knxPropertiesRow.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
				}
			knxPropertiesRow.Value = w[0];
			}


		} //knxDataNumeric_TxCommObjectChanged

	/// <summary>
	/// An unregistered numeric control returns without writing; e.Cancel is left untouched.
	/// </summary>
	private void knxDataNumeric_MinimumChanged( object sender, System.ComponentModel.CancelEventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "Minimum" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Minimum";
		  knxPropertiesRow.DataType = "float";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// Current-culture text, so the decimal separator depends on the machine.
		knxPropertiesRow.Value = knxDataNumeric.Minimum.ToString();

	  } //knxDataNumeric_MinimumChanged

	/// <summary>
	/// Mirror of the Minimum handler for Maximum.
	/// </summary>
	private void knxDataNumeric_MaximumChanged( object sender, System.ComponentModel.CancelEventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "Maximum" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Maximum";
		  knxPropertiesRow.DataType = "float";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = knxDataNumeric.Maximum.ToString();

	  } //knxDataNumeric_MaximumChanged

	/// <summary>
	/// Writes three rows (family name, size and style) from the control's m_fontName, m_fontSize
	/// and m_fontStyle fields. The Controls lookup uses the sender as a plain Control, so an
	/// unregistered control returns before the cast to KnxDataNumeric, which throws for other
	/// registered types.
	/// </summary>
	private void knxDataNumeric_fontLocalChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;
		KnxDataNumeric knxDataNumeric;

		Control control;
		control = ( Control )sender;

		knxControlsRow = GetControlsRow( control );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		knxDataNumeric = ( KnxDataNumeric )control;

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( control, "Font.FontFamily" );
		if ( knxPropertiesRow == null )
		  {
		  // Here Value is assigned before AddPropertiesRow, unlike most handlers; the resulting
		  // row is the same.
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Font.FontFamily";
		  knxPropertiesRow.DataType = "String";
		  knxPropertiesRow.Value = knxDataNumeric.m_fontName;
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		else
		  {
		  knxPropertiesRow.Value = knxDataNumeric.m_fontName;
		  }

		knxPropertiesRow = GetPropertiesRow( control, "Font.Size" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Font.Size";
		  knxPropertiesRow.DataType = "float";
		  // Replacing '.' with ',' makes the text use a comma whatever the culture: 8.25 formatted
		  // as "8.25" becomes "8,25", while "8,25" from a comma culture is left unchanged.
		  knxPropertiesRow.Value = knxDataNumeric.m_fontSize.ToString().Replace( ".", "," );
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		else
		  {
		  knxPropertiesRow.Value = knxDataNumeric.m_fontSize.ToString().Replace( ".", "," );
		  }

		knxPropertiesRow = GetPropertiesRow( control, "Font.Style" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Font.Style";
		  knxPropertiesRow.DataType = "int";
		  // The style is stored as its integer value.
		  knxPropertiesRow.Value = ( ( int )knxDataNumeric.m_fontStyle ).ToString();
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		else
		  {
		  knxPropertiesRow.Value = ( ( int )knxDataNumeric.m_fontStyle ).ToString();
		  }

		// When TemporaryStopControlRefresh is set, the form is not repainted here; otherwise
		// Refresh invalidates and redraws the form and its children at once, so the new font shows
		// immediately.
		if ( !TemporaryStopControlRefresh )
		  {
		  this.Refresh();
		  }

	  } //knxDataNumeric_fontLocalChanged

	/// <summary>
	/// Saves Orientation as its integer enum value, then keeps the control on the visible area of
	/// its parent.
	/// </summary>
	private void knxDataNumeric_OrientationChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		MinoNex.KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "Orientation" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Orientation";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = ( ( int )knxDataNumeric.Orientation ).ToString();

		// if there is a negative value in Location, adjust it
		if ( knxDataNumeric.Location.Y < 0 || knxDataNumeric.Location.X < 0 )
		  {
		  // Both coordinates are replaced when either is negative, so a Location of (-5, 40)
		  // becomes (1, 1), not (1, 40).
		  knxDataNumeric.Location = new Point( 1, 1 );
		  }

	  } //knxDataNumeric_OrientationChanged

	/// <summary>
	/// Stores SmallChange as an "int" property; an unregistered control returns without writing.
	/// </summary>
	private void knxDataNumeric_SmallChangeChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "SmallChange" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "SmallChange";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = knxDataNumeric.SmallChange.ToString();

	  } //knxDataNumeric_SmallChangeChanged

	private void knxDataNumeric_NumberOnlyChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		// control NumberOnly
		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "NumberOnly" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "NumberOnly";
		  knxPropertiesRow.DataType = "Boolean";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// bool.ToString yields "True" or "False", which is what the "Boolean" tag covers.
		knxPropertiesRow.Value = knxDataNumeric.NumberOnly.ToString();

	  } //knxDataNumeric_NumberOnlyChanged

	/// <summary>
	/// Despite the handler's name, this writes the row named "ImageFarLeftDown" from the
	/// ImageFarLeftDown property. Image rows leave Value unset and keep the image bytes in the
	/// Image column.
	/// </summary>
	private void knxDataNumeric_ImageFarFirstChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		MinoNex.KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "ImageFarLeftDown" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "ImageFarLeftDown";
		  // For image rows, DataType holds the text that ObjectImage2String returns for the image,
		  // not a fixed type tag.
		  knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageFarLeftDown );
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// Runs for both new and existing rows, so a new row gets DataType assigned twice by the
		// same call.
		knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageFarLeftDown );
		// The Image column holds the byte form from ObjectImage2ByteArray; it is updated on every
		// change.
		knxPropertiesRow.Image = ObjectImage2ByteArray( knxDataNumeric.ImageFarLeftDown );

	  } //knxDataNumeric_ImageFarFirstChanged

	/// <summary>
	/// Writes the row named "ImageLeftDown" from ImageLeftDown, following the same image steps.
	/// </summary>
	private void knxDataNumeric_ImageFirstChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		MinoNex.KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "ImageLeftDown" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "ImageLeftDown";
		  knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageLeftDown );
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageLeftDown );
		knxPropertiesRow.Image = ObjectImage2ByteArray( knxDataNumeric.ImageLeftDown );

	  } //knxDataNumeric_ImageFirstChanged

	/// <summary>
	/// Writes the row named "ImageFarRightUp" from ImageFarRightUp.
	/// </summary>
	private void knxDataNumeric_ImageFarSecondChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		MinoNex.KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "ImageFarRightUp" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "ImageFarRightUp";
		  knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageFarRightUp );
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageFarRightUp );
		knxPropertiesRow.Image = ObjectImage2ByteArray( knxDataNumeric.ImageFarRightUp );

	  } //knxDataNumeric_ImageFarSecondChanged

	/// <summary>
	/// Stores BorderStyle as its integer enum value. An unregistered numeric control throws here,
	/// while the up-down BorderStyle handler below returns.
	/// </summary>
	private void knxDataNumeric_BorderStyleChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		MinoNex.KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "BorderStyle" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "BorderStyle";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = ( ( int )knxDataNumeric.BorderStyle ).ToString();

	  } //knxDataNumeric_BorderStyleChanged

	/// <summary>
	/// Writes the row named "ImageRightUp" from ImageRightUp.
	/// </summary>
	private void knxDataNumeric_ImageSecondChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		MinoNex.KnxDataNumeric knxDataNumeric;
		knxDataNumeric = ( KnxDataNumeric )sender;

		knxControlsRow = GetControlsRow( knxDataNumeric );
		if ( knxControlsRow == null )
		  {
		  throw new Exception( DoException_ControlNotInDB() );
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataNumeric, "ImageRightUp" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "ImageRightUp";
		  knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageRightUp );
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.DataType = ObjectImage2String( knxDataNumeric.ImageRightUp );
		knxPropertiesRow.Image = ObjectImage2ByteArray( knxDataNumeric.ImageRightUp );

	  } //knxDataNumeric_ImageSecondChanged

	/// <summary>
	/// Stores ForeColor as its name and signed ARGB value joined by ';'.
	/// </summary>
	private void knxDataUpDown_ForeColorChanged( object sender, EventArgs e )
	  {

		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataUpDown knxDataUpDown;
		knxDataUpDown = ( KnxDataUpDown )sender;

		knxControlsRow = GetControlsRow( knxDataUpDown );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataUpDown, "ForeColor" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "ForeColor";
		  knxPropertiesRow.DataType = "String";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// Color.Red gives "Red;-65536", because ToArgb returns 0xFFFF0000 as a signed int; an
		// unnamed color's Name is its hex ARGB text.
		knxPropertiesRow.Value = knxDataUpDown.ForeColor.Name + ";" + knxDataUpDown.ForeColor.ToArgb().ToString();
		// Repaints on every change, without the TemporaryStopControlRefresh check used by the font
		// handler.
		this.Refresh();

	  } //knxDataUpDown_ForeColorChanged

	/// <summary>
	/// Same as the numeric BorderStyle handler, except that an unregistered up-down control returns
	/// silently.
	/// </summary>
	private void knxDataUpDown_BorderStyleChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataUpDown knxDataUpDown;
		knxDataUpDown = ( KnxDataUpDown )sender;

		knxControlsRow = GetControlsRow( knxDataUpDown );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataUpDown, "BorderStyle" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "BorderStyle";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = ( ( int )knxDataUpDown.BorderStyle ).ToString();

	  } //knxDataUpDown_BorderStyleChanged

	/// <summary>
	/// Stores the raw Text; an empty text is written as an empty string, not removed.
	/// </summary>
	private void knxDataUpDown_TextChanged( object sender, EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataUpDown knxDataUpDown;
		knxDataUpDown = ( KnxDataUpDown )sender;

		knxControlsRow = GetControlsRow( knxDataUpDown );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataUpDown, "Text" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Text";
		  knxPropertiesRow.DataType = "String";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = knxDataUpDown.Text;

	  } //knxDataUpDown_TextChanged

	/// <summary>
	/// Stores Step as an "int" property via its ToString.
	/// </summary>
	private void knxDataUpDown_StepChanged( object sender, System.EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataUpDown knxDataUpDown;
		knxDataUpDown = ( KnxDataUpDown )sender;

		knxControlsRow = GetControlsRow( knxDataUpDown );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataUpDown, "Step" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Step";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		knxPropertiesRow.Value = knxDataUpDown.Step.ToString();

	  } //knxDataUpDown_StepChanged

	/// <summary>
	/// Reduces the four directions to two stored codes: Left and Up become 0, Right and Down become
	/// 1.
	/// </summary>
	private void knxDataUpDown_DirectionChanged( object sender, System.EventArgs e )
	  {
		KnxDataSet.ControlsRow knxControlsRow;

		KnxDataUpDown knxDataUpDown;
		knxDataUpDown = ( KnxDataUpDown )sender;

		knxControlsRow = GetControlsRow( knxDataUpDown );
		if ( knxControlsRow == null )
		  {
		  return;
		  }

		KnxDataSet.PropertiesRow knxPropertiesRow;
		knxPropertiesRow = GetPropertiesRow( knxDataUpDown, "Direction" );
		if ( knxPropertiesRow == null )
		  {
		  knxPropertiesRow = knxDataSet.Properties.NewPropertiesRow();
		  knxPropertiesRow.Control = knxControlsRow.Control;
		  knxPropertiesRow.Name = "Direction";
		  knxPropertiesRow.DataType = "int";
		  knxDataSet.Properties.AddPropertiesRow( knxPropertiesRow );
		  }
		// A Direction value outside the four listed cases falls through the switch and is stored
		// as 0.
		int direction = 0;
		switch ( knxDataUpDown.Direction )
		  {
		  case MinoNex.KnxDataUpDown.enumDirection.Left:
		  case MinoNex.KnxDataUpDown.enumDirection.Up:
			direction = 0;
			break;

		  case MinoNex.KnxDataUpDown.enumDirection.Right:
		  case MinoNex.KnxDataUpDown.enumDirection.Down:
			direction = 1;
			break;
		  }
		// The original enum member is not kept, so reading the row back gives only 0 or 1, never
		// the exact direction.
		knxPropertiesRow.Value = direction.ToString();

	  } //knxDataUpDown_DirectionChanged
	  }
}
