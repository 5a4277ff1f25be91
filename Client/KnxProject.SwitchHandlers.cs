/*
 * Keeps the project's typed DataSet in step with property changes on switch-type controls. Each
 * handler reacts to one change event on its sender and finds that control's Controls row, throwing
 * if it is missing. It then finds the Properties row for the property name, creating it if none
 * exists, and writes the new value as text. A new row gets its Control id, Name and a DataType
 * label before it is added to the Properties table, and Value is written after that, so a row that
 * already exists gets the same update. Comm-object handlers keep only the first space-separated
 * word of the object's text. The wave handler also passes through SoundsSearchUpdateWaveFilename,
 * which loads the sound file into the Sounds table and may delete the previous sound's row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MinoNex;

namespace Client
{
	public partial class KnxProject : System.Windows.Forms.Form
	{



		#region Events

		/// <summary>
		/// Stores the switch's ImageAlignment. As in most handlers below, the 'as' check turns a
		/// wrong sender into a descriptive exception rather than a NullReferenceException further
		/// down. The Controls row must exist first because a new Properties row takes its Control
		/// id from it.
		/// </summary>
		private void knxDataSwitch_ImageAlignmentChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			// The property name passed to the lookup and the Name given to a new row must be the
			// same string. If they differed, the lookup would never find the row it created, and
			// each event would add another row.
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "ImageAlignment");
			if (propertiesRow == null)
			{
				// This runs only the first time this property changes for this control. Key fields
				// and the DataType label are filled before AddPropertiesRow, and Value is set
				// after the if, so new and existing rows are written the same way.
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "ImageAlignment";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			// The value is kept as its ToString text. The DataType label is stored beside it, but
			// nothing here converts the value to match that label.
			propertiesRow.Value = knxDataSwitch.ImageAlignment.ToString();
		}

		/// <summary>
		/// Same find-or-create-then-write steps as ImageAlignment, for TextAlignment, labelled
		/// "int".
		/// </summary>
		private void knxDataSwitch_TextAlignmentChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "TextAlignment");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "TextAlignment";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.TextAlignment.ToString();
		}

		/// <summary>
		/// Same pattern for TextContextAlignment; the property name appears three times and all
		/// three must match.
		/// </summary>
		private void knxDataSwitch_TextContextAlignmentChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "TextContextAlignment");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "TextContextAlignment";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.TextContextAlignment.ToString();
		}
		
		/// <summary>
		/// Same pattern for TextVerticalAlignment, labelled "int".
		/// </summary>
		private void knxDataSwitch_TextVerticalAlignmentChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "TextVerticalAlignment");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "TextVerticalAlignment";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.TextVerticalAlignment.ToString();
		}

		/// <summary>
		/// BorderWidth is labelled "float".
		/// </summary>
		private void knxDataSwitch_BorderWidthChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "BorderWidth");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "BorderWidth";
				propertiesRow.DataType = "float";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			// ToString is called without a culture here, unlike DecimalStep further down, which
			// fixes it-IT. Any culture-dependent formatting of this value therefore follows the
			// running thread's culture.
			propertiesRow.Value = knxDataSwitch.BorderWidth.ToString();
		}

		/// <summary>
		/// Stores the first word of the transmit comm object's text as the Value, and puts the
		/// remaining words into the row's Image bytes.
		/// </summary>
		private void knxDataSwitch_TxCommObjectChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "TxCommObject");
			// The text is split on single spaces. Split always returns at least one element, so
			// the block below always runs. Example: "A B C" splits into three words and Value
			// becomes "A".
			string stringBuffer = knxDataSwitch.TxCommObject.ToString();
			string[] arrayOfWords = stringBuffer.Split(' ');
			if (arrayOfWords.Length >= 1)
			{
				if (propertiesRow == null)
				{
					propertiesRow = knxDataSet.Properties.NewPropertiesRow();
					propertiesRow.Control = controlsRow.Control;
					propertiesRow.Name = "TxCommObject";
                    propertiesRow.DataType = "String";
					knxDataSet.Properties.AddPropertiesRow(propertiesRow);
				}

				// Value is written before the Image step, so a failure in the try below still
				// leaves the first word stored.
				propertiesRow.Value = arrayOfWords[0];

                // Choosing the Image text: with exactly three words, words two and three are
                // joined with no space ("A B C" gives "BC"). With any other count only the second
                // word is used ("A B C D" gives "B"). A one-word text has no second element, so
                // the index throws; the empty catch swallows it and Image keeps whatever it held
                // before.
                try
                {
                    string tx_auxOnFeedBackName = null;
                    if (arrayOfWords.Length == 3)
                    {
                        tx_auxOnFeedBackName = arrayOfWords[1] + arrayOfWords[2];
                    }
                    else
                    {
                        tx_auxOnFeedBackName = arrayOfWords[1];
                    }
                    // With a trailing space ("A ") the second word is empty, so this test leaves
                    // Image unchanged.
                    if (tx_auxOnFeedBackName.Length > 0)
                    {
                        // ASCII encoding writes one byte per character and replaces any character
                        // outside the 7-bit range with '?'.
                        propertiesRow.Image = System.Text.Encoding.ASCII.GetBytes(tx_auxOnFeedBackName);
                    }
                }
                catch (Exception)
                {
                }
			}
		}

		/// <summary>
		/// Like the TxCommObject handler, but only the first space-separated word is kept; the
		/// Image column is not touched.
		/// </summary>
		private void knxDataSwitch_BlockSlaveCommObjectChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "BlockSlaveCommObject");
			string stringBuffer = knxDataSwitch.BlockSlaveCommObject.ToString();
			string[] arrayOfWords = stringBuffer.Split(' ');
			if (arrayOfWords.Length >= 1)
			{
				if (propertiesRow == null)
				{
					propertiesRow = knxDataSet.Properties.NewPropertiesRow();
					propertiesRow.Control = controlsRow.Control;
					propertiesRow.Name = "BlockSlaveCommObject";
					propertiesRow.DataType = "String";
					knxDataSet.Properties.AddPropertiesRow(propertiesRow);
				}
				// Example: text "X Y" stores "X"; the second word is dropped.
				propertiesRow.Value = arrayOfWords[0];
			}
		}

		/// <summary>
		/// Same first-word rule for the master comm object, stored under "BlockMasterCommObject".
		/// </summary>
		private void knxDataSwitch_BlockMasterCommObjectChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "BlockMasterCommObject");
			string stringBuffer = knxDataSwitch.BlockMasterCommObject.ToString();
			string[] arrayOfWords = stringBuffer.Split(' ');
			if (arrayOfWords.Length >= 1)
			{
				if (propertiesRow == null)
				{
					propertiesRow = knxDataSet.Properties.NewPropertiesRow();
					propertiesRow.Control = controlsRow.Control;
					propertiesRow.Name = "BlockMasterCommObject";
					propertiesRow.DataType = "String";
					knxDataSet.Properties.AddPropertiesRow(propertiesRow);
				}
				propertiesRow.Value = arrayOfWords[0];
			}
		}

		/// <summary>
		/// Password is written like any other property: its ToString text goes into Value under the
		/// "String" label.
		/// </summary>
		private void knxDataSwitch_PasswordChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "Password");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Password";
				propertiesRow.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.Password.ToString();
		}

		/// <summary>
		/// Unlike most handlers, this one casts directly, so a wrong sender raises
		/// InvalidCastException instead of the custom message.
		/// </summary>
		private void knxDataSwitch_WaveChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = (MinoNex.KnxDataSwitch)sender;
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "Wave");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Wave";
				propertiesRow.DataType = "String";
                // A new row starts with Value "" so the read of propertiesRow.Value two lines down
                // returns an empty name instead of touching an unset typed column.
                propertiesRow.Value = "";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			// The row still holds the previous file name here, and the helper needs it to decide
			// whether the old Sounds row can go. The result replaces it only afterwards: the new
			// name, or "" when the file could not be read.
			string newValue = SoundsSearchUpdateWaveFilename(controlsRow.Control, knxDataSwitch.Wave, propertiesRow.Value);
			propertiesRow.Value = newValue;
		}
		/// <summary>
		/// Loads the named file into a Sounds row keyed by name and returns the name to store, or
		/// "" if reading failed. The object argument is cast straight to string, so a non-string
		/// value throws InvalidCastException, while null becomes "". Example: old "a.wav", new
		/// "b.wav" readable. b.wav's row gets the bytes and "b.wav" is returned. Because it differs
		/// from "a.wav", a.wav's Sounds row is deleted if exactly one Properties row is found for
		/// that name.
		/// </summary>
		private string SoundsSearchUpdateWaveFilename(int control, object newWaveFilename, string OldWaveFilename)
		{
			// Load the file
			string waveFilename = (string)newWaveFilename;
			if (waveFilename == null)
				waveFilename = "";

			// The Sounds row is found or added before the read is attempted. A name whose file
			// cannot be opened still leaves a row with that name, whose Data is not set by this
			// call.
			KnxDataSet.SoundsRow soundsRow = GetSoundsRowByName(waveFilename);
			if (soundsRow == null)
			{
				soundsRow = knxDataSet.Sounds.NewSoundsRow();
				soundsRow.Name = waveFilename;
				knxDataSet.Sounds.AddSoundsRow(soundsRow);
			}
			// waveBytes is declared outside the try so the array built inside the using block can
			// be assigned to Data after the stream is closed.
			object waveBytes = null;
			try
			{
				// Open the stream
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(waveFilename))
                {
                    // Be sure to initialize the array to the right size
                    waveBytes = new Byte[fileStream.Length];
                    // The array is sized from the stream's Length so this single Read call can
                    // take the whole file.
                    fileStream.Read((byte[])waveBytes, 0, (int)fileStream.Length);
                }
				// Data is assigned only after the read returns. If anything in the try throws, the
				// control jumps to the catch and Data keeps its previous content.
				soundsRow.Data = (byte[])waveBytes;
			}
			catch
			{
				// Any failure clears the returned name, including an empty name (which
				// File.OpenRead rejects with ArgumentException) and a missing or locked file. An
				// empty result also triggers the cleanup check below.
				waveFilename = "";
			}
			// If some WaveFilename are emply or different from the new one, remove it from DB (if only one RowProperty use)
			if (waveFilename == null || waveFilename.Length == 0 || waveFilename != OldWaveFilename)
			{
				// Cleanup runs when the name was cleared or has changed; an unchanged non-empty
				// name skips it. The caller writes the new name only after this returns, so this
				// control's own row still holds the old one while the rows are looked up. The old
				// Sounds row is deleted only when exactly one row is found. When none or several
				// are found, the old row stays.
				KnxDataSet.PropertiesRow[] propertiesRows = GetPropertiesRows(knxDataSet, OldWaveFilename);
				if (propertiesRows != null && propertiesRows.Length == 1)
				{
					// DataRow.Delete marks a loaded row as Deleted, or drops a row that was only
					// added since the last AcceptChanges.
					KnxDataSet.SoundsRow soundsRowToDelete = GetSoundsRowByName(OldWaveFilename);
					if (soundsRowToDelete != null)
						soundsRowToDelete.Delete();
				}
			}
			// The caller stores this as the Wave Value, so a failed load leaves the property
			// empty.
			return waveFilename;
		}

        /// <summary>
        /// Labelled "Boolean". The stored text is FixedValue.ToString, which for a bool is "True"
        /// or "False".
        /// </summary>
        private void knxDataSwitch_FixedValueChanged(object sender, System.EventArgs e)
        {
            MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
            if (knxDataSwitch == null)
                throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
            if (controlsRow == null)
                throw new Exception(DoException_ControlNotInDB());
            KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "FixedValue");
            if (propertiesRow == null)
            {
                propertiesRow = knxDataSet.Properties.NewPropertiesRow();
                propertiesRow.Control = controlsRow.Control;
                propertiesRow.Name = "FixedValue";
                propertiesRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(propertiesRow);
            }
            propertiesRow.Value = knxDataSwitch.FixedValue.ToString();
        }

		/// <summary>
		/// Same pattern for ReadOnly, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_ReadOnlyChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "ReadOnly");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "ReadOnly";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.ReadOnly.ToString();
		}

		/// <summary>
		/// Same pattern for AutoChangePage, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_AutoChangePageChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "AutoChangePage");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "AutoChangePage";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.AutoChangePage.ToString();
		}

		/// <summary>
		/// Same pattern for PushType, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_PushTypeChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "PushType");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "PushType";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.PushType.ToString();
		}

		/// <summary>
		/// Same pattern for ResetOnClick, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_ResetOnClickChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "ResetOnClick");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "ResetOnClick";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.ResetOnClick.ToString();
		}

		/// <summary>
		/// Same pattern for OneShot, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_OneShotChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "OneShot");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "OneShot";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.OneShot.ToString();
		}

		/// <summary>
		/// Buzzer is labelled "int", not "Boolean", so its text is whatever its ToString gives.
		/// </summary>
		private void knxDataSwitch_BuzzerChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "Buzzer");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Buzzer";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.Buzzer.ToString();
		}

		/// <summary>
		/// Same pattern for Condition, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_ConditionChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "Condition");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Condition";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.Condition.ToString();
		}

		/// <summary>
		/// Same pattern for AlarmPage, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_AlarmPageChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "AlarmPage");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "AlarmPage";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.AlarmPage.ToString();
		}

		/// <summary>
		/// Same pattern for FreeSize, labelled "Boolean".
		/// </summary>
		private void knxDataSwitch_FreeSizeChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "FreeSize");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "FreeSize";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.FreeSize.ToString();
		}

		/// <summary>
		/// The blink time is stored as plain number text with no unit; the unit lives only in the
		/// property name.
		/// </summary>
		private void knxDataSwitch_BlinkTimeInMilliSecChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "BlinkTimeInMilliSec");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "BlinkTimeInMilliSec";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.BlinkTimeInMilliSec.ToString();
		}

		/// <summary>
		/// The execution delay is stored the same way as the blink time, as unitless number text
		/// labelled "int".
		/// </summary>
		private void knxDataSwitch_ExecDelayInMsecChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "ExecDelayInMsec");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "ExecDelayInMsec";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxDataSwitch.ExecDelayInMsec.ToString();
		}

		private void knxDataSwitch_ValueChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch knxDataSwitch = sender as MinoNex.KnxDataSwitch;
			if (knxDataSwitch == null)
				throw new Exception(DoException_SenderIsNotControl());
			KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxDataSwitch);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxDataSwitch, "Value");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Value";
				propertiesRow.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			// The stored Boolean is true for zero. A Value of 0 is written as "True", and any
			// other value, such as 1 or 255, as "False".
			propertiesRow.Value = knxDataSwitch.Value == 0 ? true.ToString() : false.ToString();
		}

		/// <summary>
		/// Same first-word rule as the switch comm objects, but the sender must be a KnxThreeState.
		/// </summary>
		private void KnxThreeState_AlarmCommObjectChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxThreeState knxThreeState = sender as MinoNex.KnxThreeState;
			if (knxThreeState == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxThreeState);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxThreeState, "AlarmCommObject");
			string stringBuffer = knxThreeState.AlarmCommObject.ToString();
			string[] arrayOfWords = stringBuffer.Split(' ');
			if (arrayOfWords.Length >= 1)
			{
				if (propertiesRow == null)
				{
					propertiesRow = knxDataSet.Properties.NewPropertiesRow();
					propertiesRow.Control = controlsRow.Control;
					propertiesRow.Name = "AlarmCommObject";
                    propertiesRow.DataType = "String";
					knxDataSet.Properties.AddPropertiesRow(propertiesRow);
				}
				propertiesRow.Value = arrayOfWords[0];
			}
		}

		/// <summary>
		/// Casts directly like the wave handler. The image goes into the Image column as bytes, not
		/// into Value.
		/// </summary>
		private void KnxThreeState_AlarmImageChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxThreeState knxThreeState = (MinoNex.KnxThreeState)sender;
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxThreeState);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxThreeState, "AlarmImage");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "AlarmImage";
                propertiesRow.DataType = ObjectImage2String(knxThreeState.AlarmImage);
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			// DataType is recomputed from the current image on every change, not only when the row
			// is created, so it follows the latest image. The picture boxes are then updated for
			// the sending control.
			propertiesRow.DataType = ObjectImage2String(knxThreeState.AlarmImage);
			propertiesRow.Image = ObjectImage2ByteArray(knxThreeState.AlarmImage);
			UpdateImagesPictureBoxes(sender as Control);
		}


        /// <summary>
        /// Stores the set point's direction as the integer value of its enum member.
        /// </summary>
        private void KnxSetPoint_DirectionChanged(object sender, System.EventArgs e)
        {
            MinoNex.KnxSetPoint knxSetPoint = (MinoNex.KnxSetPoint)sender;
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxSetPoint);
            if (controlsRow == null)
                throw new Exception(DoException_ControlNotInDB());
            KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxSetPoint, "Direction");
            if (propertiesRow == null)
            {
                propertiesRow = knxDataSet.Properties.NewPropertiesRow();
                propertiesRow.Control = controlsRow.Control;
                propertiesRow.Name = "Direction";
                propertiesRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(propertiesRow);
            }
            // Any Direction outside the two listed cases leaves direction at its starting 0.
            // Example: Increase stores the decimal text of Increase's integer value.
            int direction = 0; // Decrease
            switch (knxSetPoint.Direction)
			{
                case MinoNex.KnxSetPoint.enumDirection.Decrease:
                    direction = (int)MinoNex.KnxSetPoint.enumDirection.Decrease;
                    break;
                case MinoNex.KnxSetPoint.enumDirection.Increase:
                    direction = (int)MinoNex.KnxSetPoint.enumDirection.Increase;
                    break;
			}
            propertiesRow.Value = direction.ToString();
        }

        private void KnxSetPoint_DecimalStepChanged(object sender, System.EventArgs e)
        {
            MinoNex.KnxSetPoint knxSetPoint = (MinoNex.KnxSetPoint)sender;
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxSetPoint);
            if (controlsRow == null)
                throw new Exception(DoException_ControlNotInDB());
            KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxSetPoint, "DecimalStep");
            if (propertiesRow == null)
            {
                propertiesRow = knxDataSet.Properties.NewPropertiesRow();
                propertiesRow.Control = controlsRow.Control;
                propertiesRow.Name = "DecimalStep";
                propertiesRow.DataType = "float";
                knxDataSet.Properties.AddPropertiesRow(propertiesRow);
            }
            // Formatted with the it-IT culture, which uses a comma as the decimal separator. A
            // step of 0.5 is therefore stored as "0,5" whatever the machine's culture, so parsing
            // it back needs the same culture.
            propertiesRow.Value = knxSetPoint.DecimalStep.ToString(System.Globalization.CultureInfo.GetCultureInfo("it-IT"));
        }

		/// <summary>
		/// Step for the 3007 switch, labelled "int". The direct cast means a wrong sender throws
		/// InvalidCastException.
		/// </summary>
		private void KnxDataSwitch_3007_StepChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch_3007 switchControl = (MinoNex.KnxDataSwitch_3007)sender;
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(switchControl);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(switchControl, "Step");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Step";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = switchControl.Step.ToString();
		}

		/// <summary>
		/// Uses the KnxDataSwitch_3007 enum rather than the set point's.
		/// </summary>
		private void KnxDataSwitch_3007_DirectionChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxDataSwitch_3007 switchControl = (MinoNex.KnxDataSwitch_3007)sender;
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(switchControl);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(switchControl, "Direction");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Direction";
				propertiesRow.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			// Values outside Decrease and Increase fall through the switch and store 0.
			int direction = 0; // Decrease
			switch (switchControl.Direction)
			{
				case MinoNex.KnxDataSwitch_3007.enumDirection.Decrease:
					direction = (int)MinoNex.KnxDataSwitch_3007.enumDirection.Decrease;
					break;
				case MinoNex.KnxDataSwitch_3007.enumDirection.Increase:
					direction = (int)MinoNex.KnxDataSwitch_3007.enumDirection.Increase;
					break;
			}
			propertiesRow.Value = direction.ToString();
		}

		/// <summary>
		/// The three scene-select handlers require a KnxScenesSelect_5010 sender and label their
		/// values "byte".
		/// </summary>
		private void KnxScenesSelect_SelectOnChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxScenesSelect_5010 knxScenesSelect = sender as MinoNex.KnxScenesSelect_5010;
			if (knxScenesSelect == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxScenesSelect);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxScenesSelect, "SelectOn");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "SelectOn";
				propertiesRow.DataType = "byte";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxScenesSelect.SelectOn.ToString();
		}

		/// <summary>
		/// Same as SelectOn, for the SelectOff value.
		/// </summary>
		private void KnxScenesSelect_SelectOffChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxScenesSelect_5010 knxScenesSelect = sender as MinoNex.KnxScenesSelect_5010;
			if (knxScenesSelect == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxScenesSelect);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxScenesSelect, "SelectOff");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "SelectOff";
				propertiesRow.DataType = "byte";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxScenesSelect.SelectOff.ToString();
		}

		/// <summary>
		/// Stores the Mask as its ToString text under the "byte" label; the bits are not
		/// reformatted.
		/// </summary>
		private void KnxScenesSelect_MaskChanged(object sender, System.EventArgs e)
		{
			MinoNex.KnxScenesSelect_5010 knxScenesSelect = sender as MinoNex.KnxScenesSelect_5010;
			if (knxScenesSelect == null)
				throw new Exception(DoException_SenderIsNotControl());
            KnxDataSet.ControlsRow controlsRow = GetControlsRow(knxScenesSelect);
			if (controlsRow == null)
				throw new Exception(DoException_ControlNotInDB());
			KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(knxScenesSelect, "Mask");
			if (propertiesRow == null)
			{
				propertiesRow = knxDataSet.Properties.NewPropertiesRow();
				propertiesRow.Control = controlsRow.Control;
				propertiesRow.Name = "Mask";
				propertiesRow.DataType = "byte";
				knxDataSet.Properties.AddPropertiesRow(propertiesRow);
			}
			propertiesRow.Value = knxScenesSelect.Mask.ToString();
		}

		#endregion




	}

}
