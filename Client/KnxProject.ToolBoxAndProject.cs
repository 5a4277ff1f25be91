/*
 * Builds and resets the form's design environment. LoadToolBox fills toolBox1 with tabs of
 * draggable control items and records in KnxControType2ToolBox which tab each control type belongs
 * to. CloseProject asks about unsaved library and project changes and may call SaveProject. It
 * then clears the pages and knxDataSet and rebuilds the toolbox from scratch. SaveProject writes
 * knxDataSet either to a SQLite file through Sqlite_Util or to a SQL Server CE file through one
 * typed table adapter per table. AddNewPage creates an RTS_TabPage inside a scrolling TabPage,
 * wires its events and sizes it from CurrentPageSize. Page_Paint restores some of each page's
 * properties whenever the page is painted.
 */
#region Using directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Net.Sockets;
using System.Resources;
using System.Management;
using System.Windows.Forms;

#endregion
namespace Client
{
	public partial class KnxProject : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the toolbox from nothing, so it can be called again after a project closes.
		/// Tabs are added in a fixed order, so their indices are always 0 for "Datatype 1", 1 for
		/// "Datatype 3", 2 for "Datatype 5", 3 for "Datatype 9" and 4 for "Not Konnex". Each
		/// KnxControType2ToolBox entry written here stores one of these indices, indexed by the
		/// integer value of a control type.
		/// </summary>
		private void LoadToolBox()
		{
			// Load all the images
			LoadToolBoxImageLists();
			// Clear the toolbox
			toolBox1.DeleteAllTabs(false);
			// Update proprieties in the toolbox
			toolBox1.TabSpacing = 0;
			// These colours only style the tab headers; they are set after the tabs are deleted
			// and before any tab is added.
			toolBox1.TabSelectedTextColor = Color.Blue;
			toolBox1.TabHeight = 24;
			toolBox1.TabHoverTextColor = Color.SteelBlue;
			toolBox1.TabNormalTextColor = Color.Black;

			// TabCounter mirrors the number of tabs added since DeleteAllTabs. After each AddTab
			// it is incremented, so TabCounter - 1 is the index of the tab just added. For
			// example, after the first AddTab TabCounter is 1 and toolBox1[0] is the "Datatype 1"
			// tab.
			TabCounter = 0;
			
			// DATATYPE 1 (Switch, Bulb, ..)
			Silver.UI.ToolBoxTab toolBoxTab1 = new Silver.UI.ToolBoxTab("Datatype 1", -1);
			// Every tab in this method gets the same setup: no dragging, large view, then AddTab
			// followed by TabCounter++. Keep the increment right after AddTab, because every
			// toolBox1[TabCounter-1] call below depends on it.
			toolBoxTab1.AllowDrag = false;
			toolBoxTab1.View = Silver.UI.ViewMode.Large;
			toolBox1.AddTab(toolBoxTab1);
			TabCounter++;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlSwitch] = TabCounter - 1;
			// Button and Led are mapped to tab 0 like Switch, but no toolbox item is added for
			// them. They only get a tab index, and every item here uses the image list entry of
			// its own control type.
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlButton] = TabCounter - 1;
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlLed] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Switch",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSwitch],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSwitch],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlAlarm] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Alarm",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlAlarm],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlAlarm],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlBulb] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Bulb",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlBulb],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlBulb],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlSocket] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Socket",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSocket],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSocket],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlSpot] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Spot",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSpot],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSpot],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlChandelier] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Chandelier",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlChandelier],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlChandelier],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlShutterStateUp] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"ShutterUp",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShutterStateUp],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShutterStateUp],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlShutterStateDown] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"ShutterDown",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShutterStateDown],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShutterStateDown],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlShutterStop] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Stop",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShutterStop],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShutterStop],
					true,
					-1);
			
			// DATATYPE 3 (Increase, Decrease)
			toolBoxTab1 = new Silver.UI.ToolBoxTab("Datatype 3", -1);
			// Second tab, index 1. DimensionControl and its Increase and Decrease variants are all
			// mapped here, but only Increase and Decrease get visible items.
			toolBoxTab1.AllowDrag = false;
			toolBoxTab1.View = Silver.UI.ViewMode.Large;
			toolBox1.AddTab(toolBoxTab1);
			TabCounter++;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlDimensionControl] = TabCounter - 1;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlDimensionControlIncrease] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Increase",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlDimensionControlIncrease],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlDimensionControlIncrease],
					true,
					-1);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlDimensionControlDecrease] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Decrease",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlDimensionControlDecrease],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlDimensionControlDecrease],
					true,
					-1);
			// -----

			// DATATYPE 5 (Scenario, Percentage, Shutter position, ..)
			toolBoxTab1 = new Silver.UI.ToolBoxTab("Datatype 5", -1);
			// Third tab, index 2. Scenario, Percent and ProgressiveBarShutter are mapped before
			// their items are added. The "Slider" item uses the ScrollBar image, and this tab
			// writes no mapping entry for ScrollBar.
			toolBoxTab1.AllowDrag = false;
			toolBoxTab1.View = Silver.UI.ViewMode.Large;
			toolBox1.AddTab(toolBoxTab1);
			TabCounter++;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlScenario] = TabCounter - 1;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlPercent] = TabCounter - 1;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlProgressiveBarShutter] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Scenario",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlScenario],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlScenario],
					true,
					-1);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Percentage %",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlPercent],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlPercent],
					true,
					-1);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Shutter Bar",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlProgressiveBarShutter],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlProgressiveBarShutter],
					true,
					-5);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Slider",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlScrollBar],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlScrollBar],
					true,
					-1);
			// -----

			// DATATYPE 9 (Temperature, Progress bar Etc)
			toolBoxTab1 = new Silver.UI.ToolBoxTab("Datatype 9", -1);
			// Fourth tab, index 3. ProgressiveBarShutter is assigned again here, and the later
			// assignment wins. Its final KnxControType2ToolBox value is therefore 3, not 2, even
			// though the "Shutter Bar" item sits on tab 2.
			toolBoxTab1.AllowDrag = false;
			toolBoxTab1.View = Silver.UI.ViewMode.Large;
			toolBox1.AddTab(toolBoxTab1);
			TabCounter++;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlThermometer] = TabCounter - 1;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlValue] = TabCounter - 1;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlProgressiveBarShutter] = TabCounter - 1;
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlThermoRegulator] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Temperature",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlThermometer],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlThermometer],
					true,
					-9);
			// "Generic Value" and "Progress Bar" share tab 3 with "Temperature" and pass the same
			// last argument, -9.
			toolBox1[TabCounter-1].AddItem(
					"Generic Value",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlValue],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlValue],
					true,
					-9);
			// Same image list entry as the "Shutter Bar" item on tab 2, so both items show the
			// same image.
			toolBox1[TabCounter-1].AddItem(
					"Progress Bar",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlProgressiveBarShutter],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlProgressiveBarShutter],
					true,
					-9);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlThermoRegulatorDiffValue] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Increase Temperature",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlThermoRegulatorDiffValue],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlThermoRegulatorDiffValue],
					true,
					-9);
			// -----
			KnxControType2ToolBox[(int)KnxObject.eControlType.eControlThermoRegulatorAbsoluteValue] = TabCounter - 1;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Decrease Temperature",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlThermoRegulatorAbsoluteValue],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlThermoRegulatorAbsoluteValue],
					true,
					-9);
			// -----

			// Not Konnex
			toolBoxTab1 = new Silver.UI.ToolBoxTab("Not Konnex", -1);
			// Fifth tab, index 4. None of its items write to KnxControType2ToolBox, and all of
			// them pass -255 as the last argument. After this tab the method selects tab 0.
			toolBoxTab1.AllowDrag = false;
			toolBoxTab1.View = Silver.UI.ViewMode.Large;
			toolBox1.AddTab(toolBoxTab1);
			TabCounter++;
			// -----
			toolBox1[TabCounter-1].AddItem(
					"SystemClock",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSystemClock],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlSystemClock],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Shift Left",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShiftLeft],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShiftLeft],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Shift Right",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShiftRight],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlShiftRight],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Home",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlHome],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlHome],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Exit",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlExit],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlExit],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Command",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlPy],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlPy],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Label",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlLabel],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlLabel],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Scenes",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlScenes],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlScenes],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"Key2ndFunction",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlKey2ndFunction],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlKey2ndFunction],
					true,
					-255);
			// -----
			toolBox1[TabCounter-1].AddItem(
					"KnxScenesSave",
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlKnxScenesSave],
					KnxControType2ImagesLists[(int)KnxObject.eControlType.eControlKnxScenesSave],
					true,
					-255);
			// -----
			toolBox1[0].Selected = true;
		}
		/// <summary>
		/// Returns false when the user stops the close at any prompt, or when a requested save does
		/// not complete. In both cases nothing has been cleared yet. Only after all prompts pass
		/// does it clear the pages and data and reload the toolbox, then return true.
		/// </summary>
		private bool CloseProject()
		{
			// if the control "exit" is not found, ask for exit confirmation
			if (knxDataSet.Controls.Rows.Count > 0)
			{
				// The missing-Exit question is asked only when the project has at least one
				// control. An empty project skips it, and a null or empty result both count as
				// "not found".
				KnxDataSet.ControlsRow[] rows = GetControlRowsByControlType((int)KnxObject.eControlType.eControlExit);
				if (rows == null || rows.Length == 0)
				{
					// ask for saving modifications
					if (MessageBox.Show(GetStringResource("Mesg_AskForExitControlNotFound", "Exit Control not found. Confirm Exit ?"), "",
					                    MessageBoxButtons.YesNo) == DialogResult.No)
					{
						// Answering No stops before any library or project data is touched.
						return false;
					}
				}
			}

			// The library prompt offers only Yes or No, so it cannot cancel the close. Either way
			// the library has no pending changes afterwards: Yes writes them through
			// UpdateKnxLibraryDatabase and No discards them.
			if (knxLibraryDataSet != null && knxLibraryDataSet.HasChanges())
			{
				// ask for saving modifications
				if (MessageBox.Show(GetStringResource("Mesg_AskForDBLibrarySaving", "Save DB Library Modifications ?"),
				                    GetStringResource("Mesg_DBLibraryModified", "DB Library Modified"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// update db
					UpdateKnxLibraryDatabase();
				}
				else
				{
					// scarta le modifiche
					knxLibraryDataSet.RejectChanges();
				}
			}

			// A No answer falls through without saving. The project changes are then lost when
			// knxDataSet.Clear runs below.
			if (knxDataSet.HasChanges())
			{
				// ask for saving modifications
				switch (MessageBox.Show(GetStringResource("Mesg_AskForSaving", "Save DB Library Modifications ?"),
				                        GetStringResource("Mesg_ProjectModified", "Project Modified"), MessageBoxButtons.YesNoCancel))
				{
						    // Cancel stops the close after any library prompt has already been
						    // handled.
						    case DialogResult.Cancel:
						    	return false;
						    	case DialogResult.Yes:
						    	// SaveProject returns false when its file dialog is cancelled or a
						    	// table fails to save. Stopping here keeps the unsaved data in
						    	// memory.
						    	if (!SaveProject())
						    	{
						    		return false;
						    	}
						    	// A successful save continues into the same reset path as No.
						    	break;
				}
			}
			// clear the pages (first, while their controls still have their rows)
			tabControl1.Controls.Clear();
			// Update datagridview
			knxDataSet.Clear();
			// Runs the form's load handler again on the now empty dataset. The sender and event
			// arguments are null because no real event triggered it.
			KnxProject_Load(null, null);
			// project.dbname e project.created a null
			DbName = "";
			// Resets the caption to the plain title; SaveProject sets it to include the file name.
			Text = KnxProjectTitle;
			// LoadToolBox deletes all tabs, so library controls must be added back after it, not
			// before.
			LoadToolBox();
			// reload db library
			ReloadControlsFromDBLibraryToToolbox();
			// The project is now reset and the caller may proceed.
			return true;
		}
		/// <summary>
		/// Writes knxDataSet to DbName, asking for a file first when DbName is empty. Returns false
		/// when that dialog is cancelled. Table failures are reported by a message, and the
		/// method then returns false.
		/// </summary>
		private bool SaveProject()
		{
			// Used only by the SQL Server CE branch; the SQLite branch never touches it.
			SqlCeConnection cn;

			// An empty DbName means the project has no file yet, so the file and its empty
			// database are created first.
			if (DbName == "")
			{
				// show file dialog
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				// Filter index 1 is .sdf and index 2 is .sqlite; the default choice depends on
				// m_IsIPhoneType.
				saveFileDialog1.Filter = "sdf files (*.sdf)|*.sdf|sqlite files (*.sqlite)|*.sqlite";
				saveFileDialog1.FilterIndex = m_IsIPhoneType ? 2 : 1;
				// The folder is created when missing, so it normally exists by the next check.
				if (!Directory.Exists(SENTIERO_DIR_FILES))
				{
					Directory.CreateDirectory(SENTIERO_DIR_FILES);
				}
				// Since the folder was just ensured, RestoreDirectory is normally false here, and
				// the branch below starts the dialog in SENTIERO_DIR_FILES.
				saveFileDialog1.RestoreDirectory = !Directory.Exists(SENTIERO_DIR_FILES);
				if (!saveFileDialog1.RestoreDirectory)
				{
					saveFileDialog1.RestoreDirectory = false;
					saveFileDialog1.InitialDirectory = SENTIERO_DIR_FILES;
				}

				// Cancelling returns before DbName or the title change, so the project stays
				// without a file.
				if (saveFileDialog1.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				// DbName is set before the database is created, so a failure past this point still
				// leaves the new name in place.
				DbName = saveFileDialog1.FileName;
				Text = KnxProjectTitle + ": " + DbName;

				// The test is case-insensitive and true when ".sqlite" occurs anywhere after the
				// first character, not only at the end. For example, "C:\p.SQLITE" gives a
				// position greater than 0 and a SQLite file, while a name of exactly ".sqlite"
				// gives 0 and goes to CreateDb.
				if (DbName.ToLower().LastIndexOf(".sqlite") > 0)
				{
					// Creates an empty SQLite database file that the save step below then fills.
					Sqlite_Util.SqLite_CreateNewDB(DbName);
				}
				else
				{
					// Creates the .sdf database that the table adapters below write into.
					CreateDb(DbName);
				}
			}
			// The same extension test is repeated so that an existing DbName keeps its format on
			// later saves.
			if (DbName.ToLower().LastIndexOf(".sqlite") > 0)
			{
				// The whole dataset is handed to Sqlite_Util. This branch sets no failure flag, so
				// the method returns true after it.
				Sqlite_Util.SqLiteDbSave(knxDataSet, DbName);
			}
			else
			{
				// Collects failures so that every table is still attempted. A single message is
				// shown, and false returned, only at the end.
				bool dbFailure = false;

				// create the connection
				cn = new SqlCeConnection("Data Source=" + DbName);

				// db properties
				KnxDataSetTableAdapters.DbPropertiesTableAdapter daDbProperties = new Client.KnxDataSetTableAdapters.DbPropertiesTableAdapter();

				// create db properties data adapter
				daDbProperties.Connection = cn;

				// pages
				KnxDataSetTableAdapters.PagesTableAdapter daPages = new Client.KnxDataSetTableAdapters.PagesTableAdapter();

				// create pages data adapter
				daPages.Connection = cn;

				// controls
				KnxDataSetTableAdapters.ControlsTableAdapter daControls = new Client.KnxDataSetTableAdapters.ControlsTableAdapter();
				// create controls data adapter
				daControls.Connection = cn;

				// properties
				KnxDataSetTableAdapters.PropertiesTableAdapter daProperties = new Client.KnxDataSetTableAdapters.PropertiesTableAdapter();
				// create properties data adapter
				daProperties.Connection = cn;

				// group addresses
				KnxDataSetTableAdapters.GroupAddressesTableAdapter daGroupAddresses = new Client.KnxDataSetTableAdapters.GroupAddressesTableAdapter();

				// create group addresses data adapter
				daGroupAddresses.Connection = cn;

				// comm objects
				KnxDataSetTableAdapters.CommObjectsTableAdapter daCommObjects = new Client.KnxDataSetTableAdapters.CommObjectsTableAdapter();
				// create comm objects data adapter
				daCommObjects.Connection = cn;

				// comm objects group addresses
				KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter daCommObjectsGroupAddresses = new Client.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter();
				// create comm objects group addresses data adapter
				daCommObjectsGroupAddresses.Connection = cn;

				// scenes
				KnxDataSetTableAdapters.ScenesTableAdapter daScenes = new Client.KnxDataSetTableAdapters.ScenesTableAdapter();
				// create scenes data adapter
				daScenes.Connection = cn;

				// control types
				KnxDataSetTableAdapters.ControlTypesTableAdapter daControlTypes = new Client.KnxDataSetTableAdapters.ControlTypesTableAdapter();
				// create control types data adapter
				daControlTypes.Connection = cn;

				// create sounds data adapter
				KnxDataSetTableAdapters.SoundsTableAdapter daSounds = new Client.KnxDataSetTableAdapters.SoundsTableAdapter();
				// create sounds data adapter
				daSounds.Connection = cn;

				// update db properties
				try
				{
					// Tables are written in a fixed order, the same order they are set up above:
					// DbProperties, Pages, ControlTypes, CommObjects, GroupAddresses, Controls,
					// Properties, Scenes, Sounds, then CommObjects_GroupAddresses.
					daDbProperties.Update(knxDataSet.DbProperties);
				}
				catch (DBConcurrencyException)
				{
					// Both catch clauses have the same effect: the failure is only recorded.
					dbFailure = true;
				}
				catch (Exception)
				{
					dbFailure = true;
				}

				// update pages table
				try
				{
					// Pages get one retry; only a failure on the second attempt sets the flag.
					daPages.Update(knxDataSet.Pages);
				}
				catch (Exception)
				{
					try
					{
						// The retry sends the same table again; rows written by the first attempt
						// are no longer pending if their changes were accepted.
						daPages.Update(knxDataSet.Pages);
					}
					catch (Exception)
					{
						dbFailure = true;
					}
				}

				// update control types table
				daControlTypes.Update(knxDataSet.ControlTypes);

				// update comm objects
				try
				{
					// CommObjects also get one retry.
					daCommObjects.Update(knxDataSet.CommObjects);
				}
				catch (Exception outEx)
				{
					try
					{
						daCommObjects.Update(knxDataSet.CommObjects);
					}
					catch
					{
						// If the retry fails too, the message shown is the first attempt's
						// exception, not the retry's.
						MessageBox.Show(outEx.Message);
						dbFailure = true;
					}
				}

				// group addresses
				daGroupAddresses.Update(knxDataSet.GroupAddresses);

				// update controls
				try
				{
					// Controls get no retry: a single failure sets the flag.
					daControls.Update(knxDataSet.Controls);
				}
				catch (Exception)
				{
					dbFailure = true;
				}

				// update control properties
				try
				{
					// Properties get one retry, and the second failure is recorded without a
					// message.
					daProperties.Update(knxDataSet.Properties);
				}
				catch (Exception)
				{
					try
					{
						daProperties.Update(knxDataSet.Properties);
					}
					catch
					{
						dbFailure = true;
					}
				}

				// update scenes
				try
				{
					// A Scenes failure shows its message but does not set dbFailure, so the method
					// can still return true.
					daScenes.Update(knxDataSet.Scenes);
				}
				catch (Exception outEx)
				{
					MessageBox.Show("Scenes update: " + outEx.Message);
				}

				// update sounds
				try
				{
					// Any failure here is treated as a missing Sounds table: the code creates the
					// table and then retries.
					daSounds.Update(knxDataSet.Sounds);
				}
				catch
				{
					try
					{
						// A command needs an open connection, unlike the adapter updates, which
						// open a closed connection themselves. It is closed again before the retry
						// below.
						cn.Open();
						SqlCeCommand cmd = new SqlCeCommand();
						cmd.CommandType = CommandType.Text;
						cmd.Connection = cn;
						// Sound is the primary key, Name is required, and Data holds the sound
						// bytes as an image column.
						cmd.CommandText = "CREATE TABLE Sounds(Sound int PRIMARY KEY, Name nvarchar(255) NOT NULL, Data image, UNIQUE(Sound, Name))";

						cmd.ExecuteNonQuery();
						cn.Close();
						// The retry runs only when there are sound rows to write. Any error in
						// this whole recovery is swallowed and does not set dbFailure.
						if (knxDataSet.Sounds.Count > 0)
						{
							daSounds.Update(knxDataSet.Sounds);
						}
					}
					catch
					{
					}
				}

				// to avoid duplications, clear the table CommObjects_GroupAddresses
				for (int i = (knxDataSet.CommObjects_GroupAddresses.Rows.Count) - 1; i >= 0; i--)
				{
					// Walks from the last row to the first, so deleted rows that leave the
					// collection do not shift the rows still to be visited. Errors for one row are
					// swallowed so the pass continues over the rest.
					try
					{
						int commObject = ((KnxDataSet.CommObjects_GroupAddressesRow)(knxDataSet.CommObjects_GroupAddresses.Rows[i])).CommObject;
						int groupAddress = ((KnxDataSet.CommObjects_GroupAddressesRow)(knxDataSet.CommObjects_GroupAddresses.Rows[i])).GroupAddress;
						// Finds every row with the same CommObject and GroupAddress pair as row i.
						KnxDataSet.CommObjects_GroupAddressesRow[] rows = GetCommObjectsGroupAddresRows(commObject, groupAddress);
						try
						{
							// With two or more matches, only the first match is deleted on this
							// visit. Remaining copies are met again at lower indices, so each pair
							// should end up with at most one row.
							if (rows.Length > 1)
							{
								rows[0].Delete();
							}
						}
						catch (Exception)
						{
						}
					}
					catch (Exception)
					{
					}
				}
				// update comm objects group addresses
				daCommObjectsGroupAddresses.Update(knxDataSet.CommObjects_GroupAddresses);

				// The message appears after all tables have been attempted, and the method then
				// reports failure.
				if (dbFailure)
				{
					// The Italian fallback text is used only when no resource string with this key
					// is found.
					MessageBox.Show(GetStringResource("Mesg_Err_DbFailure",
					                                  "Probabile DB errato. Eseguire la compattazione e riprovare"));
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Adds one design page at the end of tabControl1. Before that, a project whose
		/// DbProperties table is still empty is first switched to the page-size preset that matches
		/// CurrentPageSize.
		/// </summary>
		private void AddNewPage(string PageName, Image BackgroundImage, Color BackColor)
		{
			// Presets are applied only while DbProperties is empty. Once a project has stored
			// properties, pages are simply created at CurrentPageSize.
			if (knxDataSet != null && knxDataSet.DbProperties.Count == 0)
			{
				// setta le dimensiouni
				try
				{
					// The size is read back through SizeParse of its text form. A parse or handler
					// error is shown, and the page is still created afterwards.
					Size size = SizeParse(CurrentPageSize.ToString());

					// Each preset accepts its nominal height or that height plus 26, for example
					// 600 or 626. The 1024-wide test must come before the bare height test:
					// 1024x626 picks the 1024x600 preset, while 800x600 falls to the generic
					// 600-height handler.
					if (size.Width == 1024 && (size.Height == 600 || size.Height == 626))
					{
						x1024x600QPadToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Height == 600 || size.Height == 626)
					{
						x600ToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 320 && (size.Height == 480 || size.Height == 506))
					{
						// 320x480 or 320x506 selects the iPhone preset through its menu handler,
						// called with null arguments.
						x480IPhoneToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 320 && (size.Height == 234 || size.Height == 260))
					{
						x234ToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 480 && (size.Height == 272 || size.Height == 298))
					{
						x272ToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 800 && (size.Height == 480 || size.Height == 506))
					{
						x480ToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 272 && (size.Height == 480 || size.Height == 506))
					{
						x272x480ToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 480 && (size.Height == 800 || size.Height == 826))
					{
						x480x800ToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 768 && (size.Height == 1024 || size.Height == 1050))
					{
						x768x1024IPadToolStripMenuItem_Click(null, null);
					}
					else
						if (size.Width == 1024 && (size.Height == 768 || size.Height == 794))
					{
						// 1024x768 or 1024x794 selects the landscape iPad preset; 768x1024 is
						// matched by the test just above.
						x1024x768IPadToolStripMenuItem_Click(null, null);
					}
					else
					{
						// Any size matching no preset, for example 640x480, is applied as a
						// generic page size.
						SetGenericTabPageSize(CurrentPageSize);
					}
				}
				catch (Exception Ex)
				{
					// The error is only shown; page creation goes on with CurrentPageSize.
					MessageBox.Show(Ex.Message);
				}
			}

			// The design surface is an RTS_TabPage placed at the origin of a plain TabPage created
			// below.
			RTS_TabPage page = new RTS_TabPage();
			page.Location = new System.Drawing.Point(0, 0);
			page.Name = PageName;
			page.BackgroundImage = BackgroundImage;
			// Colours are compared by ARGB value, so passing Transparent leaves the page's default
			// back colour unchanged.
			if (BackColor.ToArgb() != System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Transparent).ToArgb())
			{
				page.BackColor = BackColor;
			}
			page.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			page.Padding = new System.Windows.Forms.Padding(3);
			// Both the inner page and its outer tab use CurrentPageSize, as it stands after any
			// preset above.
			page.Size = CurrentPageSize;
			page.TabIndex = 0;
			page.Text = PageName;

			// AllowDrop must be true for the drag handlers below to receive toolbox drops;
			// Page_Paint sets it back if it is ever cleared.
			page.AllowDrop = true;
			page.DragEnter += new DragEventHandler(Page_DragEnter);
			page.DragDrop += new DragEventHandler(Page_DragDrop);
			page.MouseMove += new MouseEventHandler(Page_MouseMove);
			page.MouseDown += new MouseEventHandler(Page_MouseDown);
			page.DragOver += new DragEventHandler(Page_DragOver);
			// The add and remove handlers see each control placed on or taken off the page.
			page.ControlRemoved += new ControlEventHandler(Page_ControlRemoved);
			page.ControlAdded += new ControlEventHandler(Page_ControlAdded);
			page.Click += new EventHandler(Page_Click);
			// *** inzio modifica KnxScenes *** 23.09.2010
			page.BackgroundImageChanged += new EventHandler(Page_BackgroundImageChanged);
			// Text, background image and back colour changes on the page each reach their own
			// handler.
			page.TextChanged += new EventHandler(Page_TextChanged);
			page.BackColorChanged += new EventHandler(Page_BackColorChanged);
			// Page_Paint runs on every repaint of this page and restores its layout-related
			// properties.
			page.Paint += new System.Windows.Forms.PaintEventHandler(this.Page_Paint);
			// *** fine modifica KnxScenes ***
			page.MouseUp += new MouseEventHandler(Page_MouseUp);

			// The outer tab takes the page's name as its caption.
			TabPage tabPage = new TabPage(page.Name);
			tabPage.Size = CurrentPageSize;
			// With AutoScroll on and AutoScrollMinSize equal to the page size, the tab shows
			// scroll bars when it is smaller than the page.
			tabPage.AutoScroll = true;
			// *** inzio modifica KnxScenes *** 23.09.2010
			tabPage.AutoScrollMinSize = page.Size;
			// *** fine modifica KnxScenes ***
			tabPage.Controls.Add(page);

			// The new tab goes after all existing tabs.
			tabControl1.TabPages.Add(tabPage);

			// Runs after the tab is added, so the property grid combo setup sees the new page in
			// tabControl1.
			PropertyGridComboInitialize(tabControl1);
		}


		// *** inzio modifica KnxScenes *** 23.09.2010
		void Page_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			((RTS_TabPage)sender).SuspendLayout();
			// Each property is compared before it is set, so a page that already has the wanted
			// values gets no writes during painting.
			if (!((RTS_TabPage)sender).AllowDrop)
			{
				((RTS_TabPage)sender).AllowDrop = true;
			}
			// Keeps the background image drawn at its natural size, matching the layout AddNewPage
			// sets.
			if (((RTS_TabPage)sender).BackgroundImageLayout != System.Windows.Forms.ImageLayout.None)
			{
				((RTS_TabPage)sender).BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			}
			// Forces left-to-right layout on the page.
			if (((RTS_TabPage)sender).RightToLeft != System.Windows.Forms.RightToLeft.No)
			{
				((RTS_TabPage)sender).RightToLeft = System.Windows.Forms.RightToLeft.No;
			}
			// Puts the accessible role back to its default value.
			if (((RTS_TabPage)sender).AccessibleRole != System.Windows.Forms.AccessibleRole.Default)
			{
				((RTS_TabPage)sender).AccessibleRole = System.Windows.Forms.AccessibleRole.Default;
			}
			((RTS_TabPage)sender).ResumeLayout();
		}

		// *** fine modifica KnxScenes ***
	}
}
