/*
 * Provides the form's localisation helpers and fills its control toolbox from the component
 * library. GetStringResource looks texts up in the static STR_ResManager, which
 * LoadCultureInfoResource creates from a .resources file in the application folder; while that
 * manager is null, every lookup returns the caller's default text. ReloadFormElement reads the
 * same file directly and copies entries keyed by a form's name onto the form caption and onto
 * items inside several kinds of container controls. The two datapoint methods turn the type text
 * captured in group 5 of an import regex match into a numeric datapoint type, asking the user when
 * the size alone is ambiguous. ReloadControlsFromDBLibraryToToolbox walks the library's Controls
 * table, appends each control's images to imageListOn and imageListOff, and adds a toolbox item
 * that points at the newest image in each list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;

using System.Collections;
using MinoNex;

namespace Client
{
	public partial class KnxProject : Form
	{
		/// <summary>
		/// Maps the datapoint text in group 5 to a type number. The three fixed texts give 1, 3 and
		/// 16. Each "Uncertain" size shows a dialog that lists groups 1 to 4 and accepts only the
		/// numbers offered for that size. Cancel, non-numeric input, a number outside the offered
		/// set and any unknown text all return 0. For example, typing 5 for a 1 Byte entry returns
		/// 5, and typing 7 for the same entry returns 0.
		/// </summary>
		private static int GetDatapointType(Match matches)
		{
			int retData ;
			string[] TextMsg;
			InputBox inputBox;
			// The comparison is exact and case-sensitive, so a text that differs by a single space
			// or letter falls to the default case and yields 0.
			switch (matches.Groups[5].Value)
			{
				case "EIS 1 'Switching' (1 Bit)":
					retData = 1;
					break;

				case "EIS 2 'Dimming - control' (4 Bit)":
					retData = 3;
					break;

				case "EIS 15 'Character String' (14 Byte)":
					retData = 16;
					break;

				case "Uncertain (1 Byte)":
					inputBox = new InputBox();
					// Labels are padded so the values line up in the dialog.
					TextMsg = new string[] { GetStringResource("Text_EsfImport_MainGroup", "Main Group:").PadRight(24), matches.Groups[1].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_IntermediateGroup", "Intermediate Group:").PadRight(20), matches.Groups[2].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_AddressGroup", "Address Group:").PadRight(22), matches.Groups[3].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_Description", "Description:").PadRight(16), matches.Groups[4].Value, "\r\n\r\n",
                                     GetStringResource("Text_EsfImport_InsertDataType4_5_6", "Please Insert Valid Datapoint Type (4, 5 or 6):") };

					// Cancel returns 0 here, the same value as a rejected answer, so the caller
					// cannot tell a cancelled dialog from invalid input.
					if (inputBox.Show(String.Concat(TextMsg), GetStringResource("Text_EsfImport_UnknownDataPointData", "Unknown DataPoint Data.")) == DialogResult.Cancel)
						return 0;

					// A failed parse also sets retData to 0, but the early return makes that value
					// irrelevant.
					if (!int.TryParse(inputBox.Input, out retData))
						return 0;
					// The range check keeps only the types named in the prompt, so any other
					// integer the user types becomes 0.
					switch (retData)
					{
						case 4:
						case 5:
						case 6:
							return retData;
						default:
							return 0;
					}

				// Works like the 1 Byte case, except that only 7, 8 or 9 are accepted.
				case "Uncertain (2 Byte)":
					inputBox = new InputBox();
					TextMsg = new string[] { GetStringResource("Text_EsfImport_MainGroup", "Main Group:").PadRight(24), matches.Groups[1].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_IntermediateGroup", "Intermediate Group:").PadRight(20), matches.Groups[2].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_AddressGroup", "Address Group:").PadRight(22), matches.Groups[3].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_Description", "Description:").PadRight(16), matches.Groups[4].Value, "\r\n\r\n",
                                     GetStringResource("Text_EsfImport_InsertDataType7_8_9", "Please Insert Valid Datapoint Type (7, 8 or 9):") };

					if (inputBox.Show(String.Concat(TextMsg), GetStringResource("Text_EsfImport_UnknownDataPointData", "Unknown DataPoint Data.")) == DialogResult.Cancel)
						return 0;

					if (!int.TryParse(inputBox.Input, out retData))
						return 0;
					switch (retData)
					{
						case 7:
						case 8:
						case 9:
							return retData;
						default:
							return 0;
					}

				// For 3 Byte entries only 10 or 11 are accepted; everything else returns 0.
				case "Uncertain (3 Byte)":
					inputBox = new InputBox();
					TextMsg = new string[] { GetStringResource("Text_EsfImport_MainGroup", "Main Group:").PadRight(24), matches.Groups[1].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_IntermediateGroup", "Intermediate Group:").PadRight(20), matches.Groups[2].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_AddressGroup", "Address Group:").PadRight(22), matches.Groups[3].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_Description", "Description:").PadRight(16), matches.Groups[4].Value, "\r\n\r\n",
                                     GetStringResource("Text_EsfImport_InsertDataType10_11", "Please Insert Valid Datapoint Type (10 or 11):") };

					if (inputBox.Show(String.Concat(TextMsg), GetStringResource("Text_EsfImport_UnknownDataPointData", "Unknown DataPoint Data.")) == DialogResult.Cancel)
						return 0;
					if (!int.TryParse(inputBox.Input, out retData))
						return 0;
					switch (retData)
					{
						case 10:
						case 11:
							return retData;
						default:
							return 0;
					}

				// For 4 Byte entries only 13, 14 or 15 are accepted, so 12 also returns 0.
				case "Uncertain (4 Byte)":
					inputBox = new InputBox();
					TextMsg = new string[] { GetStringResource("Text_EsfImport_MainGroup", "Main Group:").PadRight(24), matches.Groups[1].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_IntermediateGroup", "Intermediate Group:").PadRight(20), matches.Groups[2].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_AddressGroup", "Address Group:").PadRight(22), matches.Groups[3].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_Description", "Description:").PadRight(16), matches.Groups[4].Value, "\r\n\r\n",
                                     GetStringResource("Text_EsfImport_InsertDataType13_14_15", "Please Insert Valid Datapoint Type (13, 14 or 15):") };

					if (inputBox.Show(String.Concat(TextMsg), GetStringResource("Text_EsfImport_UnknownDataPointData", "Unknown DataPoint Data.")) == DialogResult.Cancel)
						return 0;
					if (!int.TryParse(inputBox.Input, out retData))
						return 0;
					switch (retData)
					{
						case 13:
						case 14:
						case 15:
							return retData;
						default:
							return 0;
					}

				default:
					// Any other text, including an empty group 5, gives type 0.
					retData = 0;
					break;
			}
			return retData;
		}
		
		/// <summary>
		/// Works like GetDatapointType, except that 1 Byte and 2 Byte entries get 5 and 9 without a
		/// dialog. 3 Byte and 4 Byte entries still prompt and use the same accepted ranges, so this
		/// method can still block on user input.
		/// </summary>
		private static int GetDatapointTypeAutomatically(Match matches) {
			int retData ;
			string[] TextMsg;
			InputBox inputBox;
			switch (matches.Groups[5].Value)
			{
				case "EIS 1 'Switching' (1 Bit)":
					retData = 1;
					break;

				case "EIS 2 'Dimming - control' (4 Bit)":
					retData = 3;
					break;

				case "EIS 15 'Character String' (14 Byte)":
					retData = 16;
					break;

				case "Uncertain (1 Byte)":
					// A fixed choice replaces the 4, 5 or 6 prompt used by GetDatapointType.
					retData = 5;
					break;

				case "Uncertain (2 Byte)":
					// A fixed choice replaces the 7, 8 or 9 prompt used by GetDatapointType.
					retData = 9;
					break;

				case "Uncertain (3 Byte)":
					inputBox = new InputBox();
					TextMsg = new string[] { GetStringResource("Text_EsfImport_MainGroup", "Main Group:").PadRight(24), matches.Groups[1].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_IntermediateGroup", "Intermediate Group:").PadRight(20), matches.Groups[2].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_AddressGroup", "Address Group:").PadRight(22), matches.Groups[3].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_Description", "Description:").PadRight(16), matches.Groups[4].Value, "\r\n\r\n",
                                     GetStringResource("Text_EsfImport_InsertDataType10_11", "Please Insert Valid Datapoint Type (10 or 11):") };

					// As in GetDatapointType, Cancel, bad input and out-of-range input all return
					// 0.
					if (inputBox.Show(String.Concat(TextMsg), GetStringResource("Text_EsfImport_UnknownDataPointData", "Unknown DataPoint Data.")) == DialogResult.Cancel)
						return 0;
					
					if (!int.TryParse(inputBox.Input, out retData))
						return 0;
					switch (retData)
					{
						case 10:
						case 11:
							return retData;
						default:
							return 0;
					}
					
				case "Uncertain (4 Byte)":
					inputBox = new InputBox();
					TextMsg = new string[] { GetStringResource("Text_EsfImport_MainGroup", "Main Group:").PadRight(24), matches.Groups[1].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_IntermediateGroup", "Intermediate Group:").PadRight(20), matches.Groups[2].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_AddressGroup", "Address Group:").PadRight(22), matches.Groups[3].Value, "\r\n",
                                     GetStringResource("Text_EsfImport_Description", "Description:").PadRight(16), matches.Groups[4].Value, "\r\n\r\n",
                                     GetStringResource("Text_EsfImport_InsertDataType13_14_15", "Please Insert Valid Datapoint Type (13, 14 or 15):") };

					if (inputBox.Show(String.Concat(TextMsg), GetStringResource("Text_EsfImport_UnknownDataPointData", "Unknown DataPoint Data.")) == DialogResult.Cancel)
						return 0;
					if (!int.TryParse(inputBox.Input, out retData))
						return 0;
					switch (retData)
					{
						case 13:
						case 14:
						case 15:
							return retData;
						default:
							return 0;
					}

				default:
					// Unknown datapoint texts give 0, as in the prompting version.
					retData = 0;
					break;
			}
			return retData;
		}
		
		/// <summary>
		/// Marks every row as deleted, ignoring any error. Rows that were only added are removed
		/// outright, so the loop goes over a copy of the rows.
		/// </summary>
		private static void DeleteDataTableRows(DataTable dataTable)
		{
			try
			{
				foreach (DataRow r in dataTable.Select()) {
					try {
						// Deleted rows stay in the table as Deleted until AcceptChanges is called.
						// The inner catch lets a failure on one row leave the remaining rows to be
						// processed.
						r.Delete();
					} catch (Exception e) {
					}
				}
			}
			catch(Exception e)
			{
			}
		}
	
		
		/// <summary>
		/// Sets STR_ResManager only when StringResFileName + ".resources" exists in the startup
		/// folder. If the file is missing, the field keeps whatever value it had, so
		/// GetStringResource keeps returning defaults when it was null. Any exception is swallowed.
		/// </summary>
		private void LoadCultureInfoResource()
		{
			try
			{	// Carica la risorsa con eventuale traduzione
				FileInfo filex = new FileInfo(Application.StartupPath + "\\" + StringResFileName + ".resources");
				if (filex.Exists)
				{
					// The file-based manager is given the base name and the directory. Passing
					// null selects the default ResourceSet type.
					STR_ResManager = ResourceManager.CreateFileBasedResourceManager(StringResFileName, Application.StartupPath , null);
				}
			}
			catch(Exception e)
			{
			}
		}
		
		/// <summary>
		/// Returns the localised "control not found in database" text; its fallback text is in
		/// Italian, unlike the other messages here.
		/// </summary>
		string DoException_ControlNotInDB()
    {   return GetStringResource("Mesg_Err_ControlNotFoundInDB", "Controllo non trovato nel database.");
    }

    /// <summary>
    /// Returns the localised message for a sender that is not a control, with an English fallback.
    /// </summary>
    string DoException_SenderIsNotControl()
    {   return GetStringResource("Mesg_Err_SenderIsNotControl", "Sender is not control.");
    }

		/// <summary>
		/// Static so that static helpers can build the invalid-value message without a form
		/// instance.
		/// </summary>
		static string DoException_InvalidValue() {
			return KnxProject.GetStringResource("Mesg_Err_InvalidValue", "Invalid Value");
		}
		
		
		/// <summary>
		/// Returns StdMessage when no manager is loaded, when the key is absent (GetString returns
		/// null), when the stored text is empty, or when the lookup throws. For example, if
		/// "Mesg_Err_InvalidValue" is missing from the file, the result is "Invalid Value".
		/// </summary>
		public static String GetStringResource(string InputString, string StdMessage)
		{
			string szMessage = StdMessage;
			try
			{
				if (STR_ResManager != null)
				{
					szMessage = STR_ResManager.GetString(InputString);
					if (szMessage == null || szMessage.Length == 0)
						szMessage = StdMessage;
				}
			}
			catch(Exception e)
			{
			}
			return szMessage;
		}
		
		public static void ReloadFormElement(Form form, ToolTip toolTip)
		{	// Funzione per Caricare le stringhe nel caso di Traduzione
			// Puo comportare dei pesi!
			// Il file di box risorsa deve chiamarsi con il nome del file con il formato .resources
			string resource_filename = StringResFileName;
			// The trailing backslash lets the bare resource file name be appended directly.
			string sz = Application.StartupPath + "\\";
			
			try
			{
				resource_filename += ".resources";
				ResourceReader rd;
				// Leggo tutti i valori del file Resource per tradurre gli elementi
				try {
					// If the file cannot be opened, the method returns at once and the form is not
					// refreshed.
					rd = new ResourceReader(sz + resource_filename);
				} catch (Exception e) {
					return;
				}
				IDictionaryEnumerator enumerator = rd.GetEnumerator();

				while (enumerator.MoveNext() && enumerator.Value != null && enumerator.Value is String) {
						if (enumerator.Key.ToString().StartsWith(form.Name))
						{	// Se inizia con il Nome della form allora la Risorsa è per lei, altrimenti la scarto.
							// Strips the form name and the following dot. With the form named
							// "KnxProject", the key "KnxProject.buttonOk.Text" leaves
							// "buttonOk.Text", and "KnxProject.Text" leaves "Text".
							string szControlName = enumerator.Key.ToString().Substring(form.Name.Length + 1);	// Le risorse sono nel formato "[FormName].[ControlName].Text"
							// Only a remainder of exactly "Text" without ".ToolTip" sets the
							// caption. Every other key is treated as a control entry.
							if (enumerator.Key.ToString().IndexOf(".ToolTip") < 0 && szControlName == "Text") {
								form.Text = enumerator.Value.ToString();
							}
							else	// Nome del Control
							{
								// Cuts at the first dot, turning "buttonOk.Text" into "buttonOk".
								// A remainder with no dot is used whole as the name.
								int startPos = szControlName.IndexOf(".");
								if (startPos > 0)
									szControlName = szControlName.Substring(0 , startPos);
								// Only the form's top-level controls are scanned, together with
								// the nested items of the container types handled below. Other
								// controls are not translated.
								foreach(Control c in form.Controls) {
										// Labels, text boxes and buttons in the navigator are
										// matched by Name. Because ".Text" is tested first on the
										// whole key, a key containing both markers updates the
										// text. Tooltips go to the item's own ToolTipText.
										if (c is System.Windows.Forms.BindingNavigator)
										{ // Per la BindingNavigator carica i Tooltip e i testi dell'elemento Interno
											try {
												foreach(ToolStripItem v in ((System.Windows.Forms.BindingNavigator)c).Items) {
													if (v is ToolStripLabel && v.Name == szControlName)
													{
														if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
															v.Text = enumerator.Value.ToString();
														} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
															((BindingNavigator)c).Items[szControlName].ToolTipText = enumerator.Value.ToString();
														}
													} else if (v is ToolStripTextBox && v.Name == szControlName)
													{
														if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
															v.Text = enumerator.Value.ToString();
														} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
															((BindingNavigator)c).Items[szControlName].ToolTipText = enumerator.Value.ToString();
														}
													} else if (v is ToolStripButton && v.Name == szControlName)
													{
														if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
															v.Text = enumerator.Value.ToString();
														} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
															((BindingNavigator)c).Items[szControlName].ToolTipText = enumerator.Value.ToString();
														}
													}
												}
											} catch (Exception e) {
											}
										}
										else if (c is System.Windows.Forms.ToolBar)
										{
											try {
												// Toolbar buttons are matched by their Tag string,
												// not by Name. A button whose Tag is null throws,
												// and the catch just outside the loop then ends the
												// scan of this toolbar for the current entry.
												foreach(ToolBarButton v in ((System.Windows.Forms.ToolBar)c).Buttons)
												{
													if (v.Tag.ToString() == szControlName)
													{
														if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
															v.Text = enumerator.Value.ToString();
														} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
															// The tooltip is attached to the ToolBar control c
															// as a whole, so the last matching entry decides the
															// tooltip of the entire bar.
															toolTip.SetToolTip(c, enumerator.Value.ToString());
														}
													}
												}
											} catch (Exception e) {
											}
										}
										else if (c is System.Windows.Forms.MenuStrip)
										{
											try {
												// Searches two levels: the top menu items and their
												// direct drop-down items. Deeper submenus are not
												// reached.
												foreach(ToolStripItem v in ((System.Windows.Forms.MenuStrip)c).Items) {
													if (v is ToolStripMenuItem)
													{
														if (v.Name == szControlName)
														{	// ControllaName contiene quello che si vuole sostituire
															if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
																v.Text = enumerator.Value.ToString();
															} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
																// As with the toolbar, the tooltip is set on the
																// MenuStrip itself rather than on the item.
																toolTip.SetToolTip(c, enumerator.Value.ToString());
															}
														} else
														{	// Se il Controllo non è Il Contenitore cerco fra le sue Ricorsioni
															// Only drop-down items that are ToolStripMenuItem
															// are compared; separators and other item types are
															// skipped.
															foreach(ToolStripItem g in ((ToolStripMenuItem)v).DropDownItems) {
																if (g is ToolStripMenuItem && g.Name == szControlName)
																{
																	if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
																		g.Text = enumerator.Value.ToString();
																	} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
																		toolTip.SetToolTip(c, enumerator.Value.ToString());
																	}
																}
															}
														}
													}
												}
											} catch (Exception e) {
											}
										}
										else if (c is System.Windows.Forms.SplitContainer)
										{	// Ricerca i pulsanti all'interno del contenitore
											try {
												// Reaches buttons that sit inside a Panel placed
												// directly in Panel1. Buttons placed straight in the
												// split panel are not matched.
												foreach(Control v in ((System.Windows.Forms.SplitContainer)c).Panel1.Controls) {
													if (v is Panel) {
														foreach(Control h in v.Controls) {
															if (h is Button && h.Name == szControlName) {
																if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
																	((Button)h).Text = enumerator.Value.ToString();
																} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
																	// The tooltip is attached to the SplitContainer c,
																	// not to the button h.
																	toolTip.SetToolTip(c, enumerator.Value.ToString());
																}
															}
														}
													}
												}
												
												// Panel2 is scanned the same way as Panel1.
												foreach(Control v in ((System.Windows.Forms.SplitContainer)c).Panel2.Controls) {
													if (v is Panel) {
														foreach(Control h in v.Controls) {
															if (h is Button && h.Name == szControlName) {
																if (enumerator.Key.ToString().IndexOf(".Text") >= 0) {
																	((Button)h).Text = enumerator.Value.ToString();
																} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
																	toolTip.SetToolTip(c, enumerator.Value.ToString());
																}
															}
														}
													}
												}
											} catch (Exception e) {
											}
										}
										else if (c is System.Windows.Forms.DataGridView)
										{
											try {
												// Matches DataGridViewTextBoxColumn entries by Name.
												// Column titles use a ".HeaderText" key rather than
												// ".Text".
												IEnumerator columns = ((DataGridView)c).Columns.GetEnumerator();
												while (columns.MoveNext() && columns.Current != null) {
													if (columns.Current is System.Windows.Forms.DataGridViewTextBoxColumn)
													{
														do {
															DataGridViewTextBoxColumn column = (DataGridViewTextBoxColumn)columns.Current;
															if (column.Name == szControlName)
															{	// Text Box Column
																if (enumerator.Key.ToString().IndexOf(".HeaderText") >= 0) {
																	column.HeaderText = enumerator.Value.ToString();
																} else if (enumerator.Key.ToString().IndexOf(".ToolTip") >= 0) {
																	// The tooltip is set on the grid control itself, not
																	// on the column.
																	toolTip.SetToolTip(c, enumerator.Value.ToString());
																}
															}
														} while (columns.MoveNext() && columns.Current != null);
													}
												}
											} catch (Exception e) {
											}
											
										}
								}	// Fine scorrimento della Form
							}
						}
				}	// Fine Scorrimento del File delle Risorse
				// Closes the resource file once all entries have been processed.
				rd.Dispose();
				rd = null;
			}
			catch(Exception e)
			{
			}
			// Repaints with the new texts, even when an exception was swallowed above.
			form.Refresh();
		}
		
		/// <summary>
		/// Every call appends to imageListOn and imageListOff without clearing them. Each item uses
		/// Count - 1 of both lists, so its images must be added immediately before AddItem. If a
		/// property row is missing, no image is added and the index refers to the previously added
		/// image, or -1 on an empty list. Does nothing when the library data set is null.
		/// </summary>
		private void ReloadControlsFromDBLibraryToToolbox()
    {	if (knxLibraryDataSet == null)
				return;
			
			for (int f = 0; f < knxLibraryDataSet.Controls.Count; f++)
      {	
      	// The ID selects the control's property rows and is stored on the toolbox item.
      	int controlID = knxLibraryDataSet.Controls[f].Control;	// Move the value in the Temporary Variable
      	KnxDataSet.PropertiesRow properties;
      	
      	// Control Type 52 is a three State
      	if (knxLibraryDataSet.Controls[f].ControlType == 52)
        {  	
						// Each image row is stored either as an icon or as a plain image,
						// depending on DataType.
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOn");
						if (properties != null)
						{
							if (properties.DataType == "Icon") {
								imageListOn.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOn.Images.Add(ByteArray2Image(properties.Image));
							}
						}

						// The Image Off is a visual Image for the Form
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOff");
						if (properties != null)
						{
							if (properties.DataType == "Icon") {
								imageListOff.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOff.Images.Add(ByteArray2Image(properties.Image));
							}
						}
						// After this item is added, processing continues to the switch below for
						// the same control, which adds a second item if the derived type matches a
						// case.
						toolBox1[KnxControType2ToolBox[52]].AddItem("KnxThreeState" ,imageListOff.Images.Count - 1, imageListOn.Images.Count - 1, true, controlID);
        }

				// The match starts at the first non-blank run and ends at its last letter. For
				// example, "Bulb 2" gives "Bulb", "Shutter Up" gives "Shutter", and
				// "KnxDataSlider_5001" gives "KnxDataSlider". The '|' inside the brackets is
				// matched literally.
				string szControlName = System.Text.RegularExpressions.Regex.Match(knxLibraryDataSet.Controls[f].Name , @"\S*[a-z|A-Z]").ToString();
				// If the extracted name is a key of the controlType dictionary, it is parsed as a
				// KnxControlType member. Enum.Parse is case-sensitive and throws for an undefined
				// name, and nothing here catches that. Otherwise the numeric ControlType from the
				// table is used.
				int controlType = (this.controlType.ContainsKey(szControlName))
									? (int)Enum.Parse(typeof(KnxProject.KnxControlType), szControlName)
									: knxLibraryDataSet.Controls[f].ControlType;
				
				// Types without a case below add no toolbox item, apart from the type 52 item
				// added above.
				switch (controlType)
        {	// Switch Action
        	case ((int)KnxProject.KnxControlType.KnxSetPoint) :
        	case ((int)KnxProject.KnxControlType.KnxSetPoint_14):
        	case ((int)KnxProject.KnxControlType.Inc_KnxSetPoint) :
        	case ((int)KnxProject.KnxControlType.Dec_KnxSetPoint) :
        	{
        		// The label shown in the toolbox: the two set point types keep their enum names,
        		// and the increase and decrease types get readable texts.
        		string szTemperature = "";
        		switch (controlType)
        		{
        			case ((int)KnxProject.KnxControlType.KnxSetPoint) : szTemperature = "KnxSetPoint"; break;
        			case ((int)KnxProject.KnxControlType.KnxSetPoint_14) : szTemperature = "KnxSetPoint_14"; break;
        			case ((int)KnxProject.KnxControlType.Inc_KnxSetPoint) : szTemperature = "Increase Temperature"; break;
        			case ((int)KnxProject.KnxControlType.Dec_KnxSetPoint) : szTemperature = "Decrease Temperature"; break;
        		}
        		
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOn");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOn.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOn.Images.Add(ByteArray2Image(properties.Image));
							}
						}

						// The Image Off is a visual Image for the Form
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOff");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOff.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOff.Images.Add(ByteArray2Image(properties.Image));
							}
						}
						// KnxControType2ToolBox turns a control type into a toolbox tab index. All
						// four set point variants go to the thermo regulator tab.
						toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlThermoRegulator]].AddItem(szTemperature ,imageListOff.Images.Count - 1, imageListOn.Images.Count - 1, true, controlID);
						break;
        	}
        	
        	case ((int)KnxProject.KnxControlType.KnxDataSwitch_3007) :
        	case ((int)KnxProject.KnxControlType.KnxDataSwitch_3008) :
        	case ((int)KnxProject.KnxControlType.Increase) :
        	case ((int)KnxProject.KnxControlType.Decrease) :
        	{
        		// Data switch and step controls get a label here and go to the dimension control
        		// tab.
        		string controlName = "";
        		switch (controlType)
        		{
        			case ((int)KnxProject.KnxControlType.KnxDataSwitch_3007) : controlName = "KnxDataSwitch_3007"; break;
        			case ((int)KnxProject.KnxControlType.KnxDataSwitch_3008) : controlName = "KnxDataSwitch_3008"; break;
        			case ((int)KnxProject.KnxControlType.Increase) : controlName = "Increase"; break;
        			case ((int)KnxProject.KnxControlType.Decrease) : controlName = "Decrease"; break;
        		}
						// ImageOn = Tasto Premuto, ImageOff = Tasto non premuto
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOn");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOn.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOn.Images.Add(ByteArray2Image(properties.Image));
							}
						}

						// The Image Off is a visual Image for the Form
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOff");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOff.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOff.Images.Add(ByteArray2Image(properties.Image));
							}
						}
						// ImageOn holds the pressed picture and ImageOff the released one, as the
						// earlier comment states.
						toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlDimensionControl]].AddItem(controlName ,imageListOff.Images.Count - 1, imageListOn.Images.Count - 1, true, controlID);
						break;
        	}

        	case ((int)KnxProject.KnxControlType.KnxScenesSelect_5010) :
        	{// ImageOn = Tasto Premuto, ImageOff = Tasto non premuto
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOn");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOn.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOn.Images.Add(ByteArray2Image(properties.Image));
							}
						}

						// The Image Off is a visual Image for the Form
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOff");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOff.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOff.Images.Add(ByteArray2Image(properties.Image));
							}
						}
						// The scene selector is the only control type placed on the scenario tab.
						toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlScenario]].AddItem("KnxScenesSelect_5010" ,imageListOff.Images.Count - 1, imageListOn.Images.Count - 1, true, controlID);
						break;
        	}
        	
        	case ((int)KnxProject.KnxControlType.KnxDataSwitch) :
        	case ((int)KnxProject.KnxControlType.Bulb) :
        	case ((int)KnxProject.KnxControlType.Socket) :
        	case ((int)KnxProject.KnxControlType.Spot) :
        	case ((int)KnxProject.KnxControlType.Chandelier) :
        	case ((int)KnxProject.KnxControlType.ShutterUp) :
        	case ((int)KnxProject.KnxControlType.ShutterDown) :
        	case ((int)KnxProject.KnxControlType.Stop) :
        	case ((int)KnxProject.KnxControlType.Alarm) :
        	{
						// Switch-like controls, shutter commands, stop and alarm all share the
						// switch tab; only their labels differ.
						string controlName = "";
						switch (controlType)
						{
							case ((int)KnxProject.KnxControlType.KnxDataSwitch) : controlName = "Switch"; break;	// KnxSwitch
							case ((int)KnxProject.KnxControlType.Alarm) : controlName = "Alarm"; break;
							case ((int)KnxProject.KnxControlType.Bulb) : controlName = "Bulb"; break;
							case ((int)KnxProject.KnxControlType.Socket) : controlName = "Socket"; break;
							case ((int)KnxProject.KnxControlType.Spot) : controlName = "Spot"; break;
							case ((int)KnxProject.KnxControlType.Chandelier) : controlName = "Chandelier"; break;
							case ((int)KnxProject.KnxControlType.ShutterUp) : controlName = "Shutter Up"; break;
							case ((int)KnxProject.KnxControlType.ShutterDown) : controlName = "Shutter Down"; break;
							case ((int)KnxProject.KnxControlType.Stop) : controlName = "S"; break;
						}
						
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOn");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOn.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOn.Images.Add(ByteArray2Image(properties.Image));
							}
						}

						// The Image Off is a visual Image for the Form
						properties = GetDBLibraryPropertiesRow(controlID, "ImageOff");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOff.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOff.Images.Add(ByteArray2Image(properties.Image));
							}
						}
						toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlSwitch]].AddItem(controlName ,imageListOff.Images.Count - 1, imageListOn.Images.Count - 1, true, controlID);
						break;
        	}
        	
        	// Those Controls Don't have images, just icons (both)
        	case ((int)KnxProject.KnxControlType.KnxLink) :
        	case ((int)KnxProject.KnxControlType.KnxExit) :
        	case ((int)KnxProject.KnxControlType.KnxCommand) :
        	case ((int)KnxProject.KnxControlType.KnxScenesSave) :
        	case ((int)KnxProject.KnxControlType.KnxSerialTransmit) :
        	case ((int)KnxProject.KnxControlType.Home) :
        	case ((int)KnxProject.KnxControlType.ShiftLeft) :
        	case ((int)KnxProject.KnxControlType.ShiftRight) :
        	{
        		string controlName = "";
        		switch (controlType)
        		{
        			case ((int)KnxProject.KnxControlType.KnxLink) : controlName = "Link"; break;
							case ((int)KnxProject.KnxControlType.KnxExit) : controlName = "Exit"; break;
							case ((int)KnxProject.KnxControlType.KnxCommand) : controlName = "Command"; break;
							case ((int)KnxProject.KnxControlType.KnxSerialTransmit) : controlName = "SerialTX"; break;
							case ((int)KnxProject.KnxControlType.KnxScenesSave) : controlName = "ScenesSave"; break;
							case ((int)KnxProject.KnxControlType.Home) : controlName = "Home"; break;
							case ((int)KnxProject.KnxControlType.ShiftLeft) : controlName = "Shift Left"; break;
        			case ((int)KnxProject.KnxControlType.ShiftRight) : controlName = "Shift Right"; break;
        		
        		}
        		// Both Images are based on the Icon
						properties = GetDBLibraryPropertiesRow(controlID, "Icon");
						// One stored image feeds both lists, so the on and off indices stay in
						// step and the item looks the same in both states.
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOn.Images.Add(ByteArray2Icon(properties.Image));
								imageListOff.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOn.Images.Add(ByteArray2Image(properties.Image));
								imageListOff.Images.Add(ByteArray2Image(properties.Image));
							}
						}
						// These items go to the last tab, TabCounter - 1, rather than to a tab
						// looked up through KnxControType2ToolBox.
						toolBox1[TabCounter - 1].AddItem(controlName ,imageListOff.Images.Count - 1, imageListOn.Images.Count - 1, true, controlID);
						break;
        	}
        	
        	case ((int)KnxProject.KnxControlType.KnxDataSlider_5001) :
        	case ((int)KnxProject.KnxControlType.KnxDataSlider_5003) :
        	case ((int)KnxProject.KnxControlType.KnxDataSlider_5004) :
        	{
        		string controlName = "";
        		switch (controlType)
        		{
        			case ((int)KnxProject.KnxControlType.KnxDataSlider_5001) : controlName = "KnxDataSlider_5001"; break;
        			case ((int)KnxProject.KnxControlType.KnxDataSlider_5003) : controlName = "KnxDataSlider_5003"; break;
							case ((int)KnxProject.KnxControlType.KnxDataSlider_5004) : controlName = "KnxDataSlider_5004"; break;
							
						}
						
						// For sliders, the far-left/down picture becomes the off image and the
						// far-right/up picture becomes the on image.
						properties = GetDBLibraryPropertiesRow(controlID, "ImageFarLeftDown");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOff.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOff.Images.Add(ByteArray2Image(properties.Image));
							}
						}

						properties = GetDBLibraryPropertiesRow(controlID, "ImageFarRightUp");
						if (properties != null)
						{	if (properties.DataType == "Icon") {
								imageListOn.Images.Add(ByteArray2Icon(properties.Image));
							} else {
								imageListOn.Images.Add(ByteArray2Image(properties.Image));
							}
						}
						// Each slider variant is placed on the percent tab under its enum-style
						// label.
						toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlPercent]].AddItem(controlName ,imageListOff.Images.Count - 1, imageListOn.Images.Count - 1, true, controlID);
						break;
        	} // End Case

				}	// End Switch
				
			}	// End For...
			
			// Reload all ToolBox
			toolBox1.RefreshTabs();
			// Follows RefreshTabs so that the tabs are rebuilt with the new items before the
			// toolbox is redrawn.
			toolBox1.Refresh();
			
		}		// End ReloadControlsFromDBLibraryToToolbox
	}
}
