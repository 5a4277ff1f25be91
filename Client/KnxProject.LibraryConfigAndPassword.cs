/*
 * Loads the component library from the KnxLibrary.sdf SQL Server Compact file beside the
 * executable into knxLibraryDataSet, and writes pending edits back to it. Reads and writes a small
 * binary settings file, builds a hardware-bound key that an unlock code is checked against, and
 * handles menu commands for panel layout and database compaction. OpenLibraryDBDataSet fills the
 * dataset once, adjusting the Scenes table schema on the way, and UpdateKnxLibraryDatabase saves
 * through fresh table adapters on a new connection. Save_ConfigData and Load_ConfigData must write
 * and read the same strings in the same order. CheckErgoCE_Password chains ReadCreatePwdKey,
 * GetHDSerialNumberOrNetworkMac, encryption and ConvertiByteArrayToBcdString to build the expected
 * code.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Management;

using System.Xml.Serialization;
using System.Xml.Schema;

using MinoNex;


namespace Client
{
	public partial class KnxProject : Form
	{
        //--------------------------------------------------------------
        private KnxDataSet.PropertiesRow GetDBLibraryPropertiesRow(int control, string value)
        {
            KnxDataSet.PropertiesRow[] rows;
            KnxDataSet.PropertiesRow row;

            try
            {
                // Doubling single quotes keeps a name containing an apostrophe from ending the
                // string literal in the DataTable.Select filter, so Door's becomes 'Door''s'. A
                // null value concatenates as an empty string, giving Name = ''.
                string filterValue = (value == null) ? null : value.Replace("'", "''");
                rows = (KnxDataSet.PropertiesRow[])knxLibraryDataSet.Properties.Select("Control = " + control.ToString() + " AND Name = '" + filterValue + "'");
                // No match and more than one match both give null, so a caller cannot tell a
                // missing property from an ambiguous one.
                if (rows.Length != 1)
                    row = null;
                else
                    row = rows[0];      // only 1 row for the control of the specified value
            }
            catch
            {
                // Any exception from Select, including a null knxLibraryDataSet, is also reported
                // as null.
                row = null;
            }

            return (row);
        }
        //--------------------------------------------------------------
        private void OpenLibraryDBDataSet()
        {
            // Without the library file nothing is loaded and knxLibraryDataSet keeps its current
            // value, possibly null.
            if (!File.Exists(Application.StartupPath + "\\KnxLibrary.sdf"))
                return;

            // The library is loaded only once; while the dataset object exists, later calls return
            // here.
            if (knxLibraryDataSet != null)
                return;

            Cursor.Current = Cursors.WaitCursor;

            knxLibraryDataSet = new KnxDataSet();
            // The connection is not opened here; a table adapter's Fill and Update open a closed
            // connection themselves and close it again afterwards.
            SqlCeConnection dbConnection = new SqlCeConnection("Data Source=" + Application.StartupPath + "\\KnxLibrary.sdf");
            try
            {
                Client.KnxDataSetTableAdapters.DbPropertiesTableAdapter       dbPropertiesTableAdapter       = new Client.KnxDataSetTableAdapters.DbPropertiesTableAdapter();
                Client.KnxDataSetTableAdapters.ControlTypesTableAdapter       controlTypesTableAdapter       = new Client.KnxDataSetTableAdapters.ControlTypesTableAdapter();
                Client.KnxDataSetTableAdapters.PagesTableAdapter              pagesTableAdapter              = new Client.KnxDataSetTableAdapters.PagesTableAdapter();
                Client.KnxDataSetTableAdapters.CommObjectsTableAdapter        commObjectsTableAdapter        = new Client.KnxDataSetTableAdapters.CommObjectsTableAdapter();
                Client.KnxDataSetTableAdapters.ControlsTableAdapter           controlsTableAdapter           = new Client.KnxDataSetTableAdapters.ControlsTableAdapter();
                Client.KnxDataSetTableAdapters.PropertiesTableAdapter         propertiesTableAdapter         = new Client.KnxDataSetTableAdapters.PropertiesTableAdapter();
                Client.KnxDataSetTableAdapters.GroupAddressesTableAdapter     groupAddressesTableAdapter     = new Client.KnxDataSetTableAdapters.GroupAddressesTableAdapter();
                Client.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter commObjects_GroupAddressesTableAdapter = new Client.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter();
                Client.KnxDataSetTableAdapters.LogsTableAdapter logsTableAdapter = new Client.KnxDataSetTableAdapters.LogsTableAdapter();
                Client.KnxDataSetTableAdapters.ScenesTableAdapter scenesTableAdapter = new Client.KnxDataSetTableAdapters.ScenesTableAdapter();
                Client.KnxDataSetTableAdapters.SoundsTableAdapter soundsTableAdapter = new Client.KnxDataSetTableAdapters.SoundsTableAdapter();


                // Every adapter shares the one connection, so the explicit Open and Close below
                // must leave it closed before the next Fill.
                dbPropertiesTableAdapter.Connection       = dbConnection;
                controlTypesTableAdapter.Connection       = dbConnection;
                pagesTableAdapter.Connection              = dbConnection;
                commObjectsTableAdapter.Connection        = dbConnection;
                controlsTableAdapter.Connection           = dbConnection;
                propertiesTableAdapter.Connection         = dbConnection;
                groupAddressesTableAdapter.Connection     = dbConnection;
                commObjects_GroupAddressesTableAdapter.Connection = dbConnection;
                logsTableAdapter.Connection = dbConnection;
                scenesTableAdapter.Connection = dbConnection;
                soundsTableAdapter.Connection = dbConnection;

                knxLibraryDataSet.Clear();

                dbPropertiesTableAdapter.Fill(knxLibraryDataSet.DbProperties);
                controlTypesTableAdapter.Fill(knxLibraryDataSet.ControlTypes);
                // CheckControlTypes runs right after ControlTypes is filled and before any other
                // table is loaded.
                CheckControlTypes();
                pagesTableAdapter.Fill(knxLibraryDataSet.Pages);
                commObjectsTableAdapter.Fill(knxLibraryDataSet.CommObjects);
                controlsTableAdapter.Fill(knxLibraryDataSet.Controls);
                propertiesTableAdapter.Fill(knxLibraryDataSet.Properties);
                groupAddressesTableAdapter.Fill(knxLibraryDataSet.GroupAddresses);
                commObjects_GroupAddressesTableAdapter.Fill(knxLibraryDataSet.CommObjects_GroupAddresses);
                // Scenes and Sounds are not filled here; each is filled later inside its own try
                // block, so a failure in either one does not stop the load.
                logsTableAdapter.Fill(knxLibraryDataSet.Logs);
                try
                {
                    // SqlCeCommand needs an open connection, unlike the adapter fills above.
                    dbConnection.Open();
                    // The schema query counts DelayInSec columns in Scenes. When the count is 0,
                    // the column is added with a default of 0 before Scenes is filled, so the
                    // table adapter's column list matches the file.
                    SqlCeCommand cmd = new SqlCeCommand("SELECT count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='Scenes' AND COLUMN_NAME = 'DelayInSec'");
                    cmd.Connection = dbConnection;
                    int nBitExist = (int)cmd.ExecuteScalar();
                    if (nBitExist == 0)
                    {
                        cmd.Connection = dbConnection;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "ALTER TABLE Scenes ADD COLUMN DelayInSec INTEGER DEFAULT 0";
                        cmd.ExecuteNonQuery();
                    }
                    try
                    {
                        // If that named unique index exists on Scenes, its constraint is dropped.
                        // Any error here is swallowed so that Scenes is still filled.
                        cmd = new SqlCeCommand("select count(*) from INFORMATION_SCHEMA.INDEXES where INDEX_NAME=N'UQ__Scenes__00000000000000B4'");
                        cmd.Connection = dbConnection;
                        nBitExist = (int)cmd.ExecuteScalar();
                        if (nBitExist > 0)
                        {
                            cmd.CommandText = "ALTER TABLE Scenes DROP CONSTRAINT UQ__Scenes__00000000000000B4";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The connection is closed before the Fill so the adapter can open and close
                    // it in its usual way.
                    dbConnection.Close();
                    scenesTableAdapter.Fill(knxLibraryDataSet.Scenes);
                }
                catch (Exception ex)
                {
                    // A failure in the schema step or the Scenes fill is shown to the user, but
                    // loading continues with Scenes possibly empty.
                    dbConnection.Close();
                    MessageBox.Show(ex.Message);
                }

                try
                {
                    // An error filling Sounds is ignored. When saving Sounds later fails,
                    // UpdateKnxLibraryDatabase creates the table.
                    soundsTableAdapter.Fill(knxLibraryDataSet.Sounds);
                }
                catch (Exception)
                {
                }

                // An empty Pages table gets a default Page0 row with number 0, written at once
                // through UpdateKnxLibraryDatabase. That method saves only while
                // WorkingOnDBLibrary is false and the dataset has changes.
                if (knxLibraryDataSet.Pages.Count == 0)
                {
                    KnxDataSet.PagesRow         pagesRow = knxLibraryDataSet.Pages.NewPagesRow();
                    pagesRow.Name = "Page0";
                    pagesRow.Page = 0;
                    knxLibraryDataSet.Pages.AddPagesRow(pagesRow);
                    UpdateKnxLibraryDatabase();
                }

                ReloadControlsFromDBLibraryToToolbox();
                // AcceptChanges marks every loaded row as unchanged, so the next
                // UpdateKnxLibraryDatabase writes only edits made after this point.
                knxLibraryDataSet.AcceptChanges();
               
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Reset empties the dataset but leaves the object non-null, so the guard at the
                // top blocks a second load attempt.
                knxLibraryDataSet.Reset();
            }
        }
        //--------------------------------------------------------------
        private bool UpdateKnxLibraryDatabase()
        {
            // Returns true whenever nothing was attempted: while WorkingOnDBLibrary is set, while
            // the dataset is null, or when it has no changes.
            bool bSaved = true;

            if (!WorkingOnDBLibrary && knxLibraryDataSet != null && knxLibraryDataSet.HasChanges())
            {
                // Each save opens its own connection to the same file path used for loading.
                SqlCeConnection dbConnection = new SqlCeConnection("Data Source=" + Application.StartupPath + "\\KnxLibrary.sdf");
                try
                {
                    Client.KnxDataSetTableAdapters.DbPropertiesTableAdapter dbPropertiesTableAdapter = new Client.KnxDataSetTableAdapters.DbPropertiesTableAdapter();
                    Client.KnxDataSetTableAdapters.ControlTypesTableAdapter controlTypesTableAdapter = new Client.KnxDataSetTableAdapters.ControlTypesTableAdapter();
                    Client.KnxDataSetTableAdapters.PagesTableAdapter pagesTableAdapter = new Client.KnxDataSetTableAdapters.PagesTableAdapter();
                    Client.KnxDataSetTableAdapters.CommObjectsTableAdapter commObjectsTableAdapter = new Client.KnxDataSetTableAdapters.CommObjectsTableAdapter();
                    Client.KnxDataSetTableAdapters.ControlsTableAdapter controlsTableAdapter = new Client.KnxDataSetTableAdapters.ControlsTableAdapter();
                    Client.KnxDataSetTableAdapters.PropertiesTableAdapter propertiesTableAdapter = new Client.KnxDataSetTableAdapters.PropertiesTableAdapter();
                    Client.KnxDataSetTableAdapters.GroupAddressesTableAdapter groupAddressesTableAdapter = new Client.KnxDataSetTableAdapters.GroupAddressesTableAdapter();
                    Client.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter commObjects_GroupAddressesTableAdapter = new Client.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter();
                    Client.KnxDataSetTableAdapters.LogsTableAdapter logsTableAdapter = new Client.KnxDataSetTableAdapters.LogsTableAdapter();
                    Client.KnxDataSetTableAdapters.ScenesTableAdapter scenesTableAdapter = new Client.KnxDataSetTableAdapters.ScenesTableAdapter();
                    Client.KnxDataSetTableAdapters.SoundsTableAdapter soundsTableAdapter = new Client.KnxDataSetTableAdapters.SoundsTableAdapter();

                    dbPropertiesTableAdapter.Connection = dbConnection;
                    controlTypesTableAdapter.Connection = dbConnection;
                    pagesTableAdapter.Connection        = dbConnection;
                    commObjectsTableAdapter.Connection  = dbConnection;
                    controlsTableAdapter.Connection     = dbConnection;
                    propertiesTableAdapter.Connection   = dbConnection;
                    groupAddressesTableAdapter.Connection = dbConnection;
                    commObjects_GroupAddressesTableAdapter.Connection = dbConnection;
                    logsTableAdapter.Connection = dbConnection;
                    scenesTableAdapter.Connection = dbConnection;
                    soundsTableAdapter.Connection = dbConnection;

                    // Pages, ControlTypes, CommObjects and GroupAddresses are written before
                    // Controls, Properties and CommObjects_GroupAddresses. An exception in any
                    // Update skips the rest and returns false, and tables already written stay
                    // written.
                    dbPropertiesTableAdapter.Update(knxLibraryDataSet.DbProperties);
                    pagesTableAdapter.Update(knxLibraryDataSet.Pages);
                    controlTypesTableAdapter.Update(knxLibraryDataSet.ControlTypes);
                    commObjectsTableAdapter.Update(knxLibraryDataSet.CommObjects);
                    groupAddressesTableAdapter.Update(knxLibraryDataSet.GroupAddresses);
                    controlsTableAdapter.Update(knxLibraryDataSet.Controls);
                    propertiesTableAdapter.Update(knxLibraryDataSet.Properties);
                    commObjects_GroupAddressesTableAdapter.Update(knxLibraryDataSet.CommObjects_GroupAddresses);
                    logsTableAdapter.Update(knxLibraryDataSet.Logs);
                    scenesTableAdapter.Update(knxLibraryDataSet.Scenes);
                    try
                    {
                        // A failed Sounds update is treated as a missing table. The table is
                        // created, and the update is retried only if Sounds holds rows.
                        soundsTableAdapter.Update(knxLibraryDataSet.Sounds);
                    }
                    catch
                    {
                        try
                        {
                            dbConnection.Open();
                            SqlCeCommand cmd = new SqlCeCommand();
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = dbConnection;
                            // The UNIQUE clause applies to the Sound and Name pair taken together,
                            // not to each column alone.
                            cmd.CommandText = "CREATE TABLE Sounds(Sound int PRIMARY KEY, Name nvarchar(255) NOT NULL, Data image, UNIQUE(Sound, Name))";
                            cmd.ExecuteNonQuery();
                            dbConnection.Close();
                            // Errors in the create-and-retry step are swallowed, so the method can
                            // still return true when Sounds was not saved.
                            if (knxLibraryDataSet.Sounds.Count > 0)
                            {
                                soundsTableAdapter.Update(knxLibraryDataSet.Sounds);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    bSaved = false;
                }
            }
            return bSaved;
        }
        //--------------------------------------------------------------
        public static bool Save_ConfigData()
        {
            string buffer = null;

            // The settings file lives in the application start-up folder.
            buffer = Application.StartupPath + "\\SENTIEROCFG.BIN";
            try
            {
                // FileMode.Create replaces any existing file, so whatever was stored before is
                // lost even if a later write fails.
                using (FileStream stream = new FileStream(buffer, FileMode.Create))
                {
                    BinaryWriter writer = null;
                    try
                    {
                        writer = new BinaryWriter(stream);
                        // BinaryWriter writes each string with a length prefix. Load_ConfigData
                        // reads them back in this order: password, files directory, images
                        // directory. A null password throws, which is caught below and returns
                        // false.
                        writer.Write(m_ApplicationPassword);
                        try
                        {
                            // If this string cannot be written, it is skipped and the images
                            // directory moves into its slot when the file is loaded.
                            writer.Write(SENTIERO_DIR_FILES);
                        }
                        catch
                        {
                        }
                        try
                        {
                            writer.Write(SENTIERO_IMAGES_FILES);
                        }
                        catch
                        {
                        }
                        
                        writer.Flush();
                        writer.Close();
                        writer = null;
                    }
                    catch
                    {
                        // Returning here still runs the finally block and disposes the stream
                        // through using.
                        return false;
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            writer.Flush();
                            writer.Close();
                            writer = null;
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            return true;
        }
        //--------------------------------------------------------------
        public static bool Load_ConfigData()
        {
            string buffer = null;

            buffer = Application.StartupPath + "\\SENTIEROCFG.BIN";
            try
            {
                // FileMode.Open throws when the file is missing; the outer catch turns that into
                // false, and all settings keep their current values.
                using (FileStream stream = new FileStream(buffer, FileMode.Open))
                {
                    BinaryReader reader = null;
                    try
                    {
                        reader = new BinaryReader(stream);
                        try
                        {
                            // A failed read leaves the current password unchanged. Reading past
                            // the end of a short file throws EndOfStreamException, which each
                            // inner catch absorbs.
                            m_ApplicationPassword = reader.ReadString();
                        }
                        catch
                        {
                        }
                        try
                        {
                            buffer = reader.ReadString();
                            if (buffer != null)
                            {
                                // A stored directory is adopted only if it exists now; otherwise
                                // the current value of SENTIERO_DIR_FILES is kept.
                                if (Directory.Exists(buffer))
                                {
                                    SENTIERO_DIR_FILES = buffer;
                                }
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            buffer = reader.ReadString();
                            if (buffer != null)
                            {
                                if (Directory.Exists(buffer))
                                {
                                    // This follows the same rule: a missing images directory
                                    // leaves SENTIERO_IMAGES_FILES as it was.
                                    SENTIERO_IMAGES_FILES = buffer;
                                }
                            }
                        }
                        catch
                        {
                        }


                        reader.Close();
                        reader = null;
                        buffer = null;
                    }
                    catch
                    {
                        return false;
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                            reader = null;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        //--------------------------------------------------------------
        string GetHDSerialNumberOrNetworkMac()
        {
            ArrayList hardDrives = new ArrayList();

            // The WMI query lists physical disk drives.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            string buffer;

            try
            {
                foreach (ManagementObject drive in searcher.Get())
                {
                    if (drive.Properties.Count > 0)
                    {
                        HardDrive hd = new HardDrive();
                        // A null Model or InterfaceType makes ToString throw. The outer catch then
                        // ends the whole search, and any drive not yet found is not considered.
                        hd.Model = drive["Model"].ToString();
                        hd.Type = drive["InterfaceType"].ToString();
                        // The enumerator walks the drive's properties until it finds Signature on
                        // an IDE drive. The loop stops when Current is null or when reading it
                        // throws.
                        PropertyDataCollection.PropertyDataEnumerator enm = drive.Properties.GetEnumerator();
                        enm.Reset();
                        enm.MoveNext();
                        while (enm.Current != null)
                        {
                            try
                            {
                                if (enm.Current.Name == "Signature" && hd.Type == "IDE")
                                {
                                    hd.SerialNo = enm.Current.Value.ToString();
                                    break;
                                }
                                enm.MoveNext();
                            }
                            catch
                            {
                                break;
                            }
                        }
                        // The first drive that yields a signature is kept, and the search stops,
                        // so at most one drive is ever collected.
                        if (hd.SerialNo != null)
                        {
                            hardDrives.Add(hd);
                            break;
                        }
                    }
                }                
            }
            catch (Exception)
            {
            }

            buffer = null;
            if (hardDrives != null)
            {
                if (hardDrives.Count > 0)
                {
                    foreach (HardDrive hd in hardDrives)
                    {
                        try
                        {
                            if (hd.SerialNo != null)
                            {
                                // The value is cut or left-padded with '9' to exactly PwdMaxLength
                                // characters. For a PwdMaxLength of 12, "123456" becomes
                                // "999999123456".
                                if (hd.SerialNo.Length >= PwdMaxLength)
                                {
                                    buffer = hd.SerialNo.Substring(0, PwdMaxLength);
                                }
                                else
                                {
                                    buffer = hd.SerialNo.PadLeft(PwdMaxLength, '9');
                                }
                            }
                            else    if (hd.NetAdapterMac != null)
                            {
                                // Dashes are removed from the adapter address, so
                                // 00-11-22-33-44-55 becomes 001122334455.
                                buffer = hd.NetAdapterMac.Replace("-", "");
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            if (buffer == null)
            {
                // When no drive yields a value, this fixed string is returned, so every such
                // machine produces the same key.
                buffer = "1A 2B 3C 4D 5E 6F";
            }
            return(buffer);
        }
        //--------------------------------------------------------------
        public bool VerifyPasswordEnableErgoCE(string CurrPwd)
        {
            // This public entry point forwards to the private check unchanged.
            return(CheckErgoCE_Password(CurrPwd));
        }
        //--------------------------------------------------------------
        private bool CheckErgoCE_Password(string UserString)
        {
            bool bResult = false;

            // A null key means no usable hardware value, and then no code is accepted.
            string hdSerialNo = ReadCreatePwdKey();
            if (hdSerialNo == null)
                return(false);

            // Prima cciclata di codifica
            byte[] buffer = CEDev1.Crypto.Encrypt(CryptPassphrase_Level1, System.Text.Encoding.ASCII.GetBytes(hdSerialNo));
            // The ASCII bytes of the key are encrypted with two different passphrases. Each result
            // is turned into text with two characters per byte.
            string passPhase1 = ConvertiByteArrayToBcdString(ref buffer);

            buffer        = CEDev1.Crypto.Encrypt(CryptPassphrase_Level2, System.Text.Encoding.ASCII.GetBytes(hdSerialNo));
            string passPhase2 = ConvertiByteArrayToBcdString(ref buffer);

            // The expected code is 12 characters: the first 6 of the level-1 text followed by
            // characters 16 to 21 of the level-2 text. The level-2 text must therefore hold at
            // least 22 characters, meaning 11 encrypted bytes; otherwise Substring throws to the
            // caller.
            passPhase1 = passPhase1.Substring(0, 6) + passPhase2.Substring(16, 6);

            // The user's input is upper-cased before the comparison; the generated text uses only
            // digits and upper-case letters for nibbles 10 to 15. A null UserString throws.
            bResult = passPhase1 == UserString.ToUpper();
            return (bResult);
        }
        //--------------------------------------------------------------
        string ReadCreatePwdKey()
        {
            string hdSerialNo = null;
            string SerialNoTmp = null;

            SerialNoTmp = GetHDSerialNumberOrNetworkMac();

            if (SerialNoTmp != null)
            {
                try
                {
                    // If the third character is not a digit, every occurrence of that character is
                    // removed before the string is cut to PwdMaxLength. The fallback "1A 2B 3C 4D
                    // 5E 6F" has a space there, so it becomes "1A2B3C4D5E6F".
                    string pp = SerialNoTmp.Substring(2, 1);
                    if (!Char.IsNumber(pp, 0))
                    {
                        hdSerialNo = SerialNoTmp.Replace(pp, "").Substring(0, PwdMaxLength);
                    }
                    else
                    {
                        // A string shorter than PwdMaxLength makes Substring throw. The catch then
                        // leaves hdSerialNo null, and the password check fails.
                        hdSerialNo = SerialNoTmp.Substring(0, PwdMaxLength);
                    }
                    if (hdSerialNo != null)
                    {
                        hdSerialNo = hdSerialNo.ToUpper();
                    }
                }
                catch
                {
                }
            }

            return(hdSerialNo);
        }
        //--------------------------------------------------------------
        private byte[] ConvertiBcdStringToByteArray(string InputString)
        {
            byte i;
            byte ii;
            byte buf;
            // Each pair of characters becomes one byte, so a trailing odd character is dropped.
            // After reading its first nibble, the index passes the end and the throw is caught.
            byte[] BcdBuff = new Byte[InputString.Length / 2];

            for (ii = 0; ii < BcdBuff.Length; ii++)
            {
                BcdBuff[ii] = 0;
            }

            i = 0;
            ii = 0;
            while (i < InputString.Length)
            {
                try
                {
                    buf = 0;
                    if (Char.IsNumber(InputString[i]))
                    {
                        // A digit maps to its low four bits and 'A' to 'F' map to 10 to 15, so
                        // "3F" gives 0x3F. Any other character, including lower-case letters,
                        // counts as a zero nibble.
                        buf = (byte)(InputString[i] & 0x0f);
                    }
                    else if (InputString[i] >= 'A' && InputString[i] <= 'F')
                    {
                        buf = (byte)(InputString[i] - 55);
                    }
                    buf <<= 4;
                    i++;
                    if (Char.IsNumber(InputString[i]))
                    {
                        buf |= (byte)(InputString[i] & 0x0f);
                    }
                    else if (InputString[i] >= 'A' && InputString[i] <= 'F')
                    {
                        buf |= (byte)(InputString[i] - 55);
                    }
                    BcdBuff[ii++] = buf;
                    i++;
                }
                catch
                {
                }
            }
            return (BcdBuff);
        }
        //--------------------------------------------------------------
        private string ConvertiByteArrayToBcdString(ref byte[] Buffer)
        {
            byte i;
            byte buf;
            string BcdString = "";
            // Each byte yields two characters, high nibble first, so the result is twice the
            // buffer length.
            byte[] Tmp = new Byte[1];
            for (i = 0; i < Buffer.Length; i++)
            {
                buf = (byte)(Buffer[i] >> 4);
                // Nibbles below R2_NOTXORPEN are ORed with 0x30, which turns 0 to 9 into '0' to
                // '9'. Higher nibbles get 55 added, which turns 10 to 15 into 'A' to 'F'. With
                // R2_NOTXORPEN at 10, byte 0x3F gives "3F".
                if (buf < R2_NOTXORPEN)
                {
                    Tmp[0] = (byte)(buf | 0x30);
                }
                else
                {
                    Tmp[0] = (byte)(buf + 55);
                }
                BcdString += System.Text.Encoding.ASCII.GetString(Tmp, 0, 1);
               
                buf = (byte)(Buffer[i] & 0x0f);
                if (buf < R2_NOTXORPEN)
                {
                    Tmp[0] = (byte)(buf | 0x30);
                }
                else
                {
                    Tmp[0] = (byte)(buf + 55);
                }
                BcdString += System.Text.Encoding.ASCII.GetString(Tmp, 0, 1);
            }
            return BcdString;
        }
        //--------------------------------------------------------------
        private void togglePropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click flips the property panel between hidden and shown.
            splitContainer2.Panel2Collapsed = !splitContainer2.Panel2Collapsed;
        }
        //--------------------------------------------------------------
        private void toggleControlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            if (splitContainer1.Panel1Collapsed)
            {
                // With the controls panel hidden, splitContainer2's splitter moves to the full tab
                // control width. When the panel is shown again, it moves to three quarters of it,
                // so a width of 800 gives 600.
                splitContainer2.SplitterDistance = tabControl1.Size.Width;
            }
            else
            {
                splitContainer2.SplitterDistance = tabControl1.Size.Width * 3 / 4;
            }
        }
        //--------------------------------------------------------------
        private void compactDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both messages come from string resources, with the English text used as the
            // fallback.
            if (CompattazioneDatabase())
            {
                MessageBox.Show(GetStringResource("Mesg_CompressionComplete", "Compression Complete"));
            }
            else
            {
                MessageBox.Show(GetStringResource("Mesg_CompressionFailure", "Compression Failure"));
            }
        }
        //--------------------------------------------------------------
        private bool CompattazioneDatabase()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "sdf files (*.sdf)|*.sdf";
            dlg.RestoreDirectory = true;
            // Cancelling the dialog returns false, which the menu handler reports as a compression
            // failure.
            if (dlg.ShowDialog() != DialogResult.OK)
                return (false);

            // A file whose path equals DbName exactly is refused; the comparison is a plain string
            // match, so a different spelling of the same path passes.
            if (DbName == dlg.FileName)
                return(false);

            string DbFileName = dlg.FileName;

            bool bret = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The database is compacted into a sibling .tmp file; a stale one is deleted first
                // because Compact needs a fresh destination.
                string tempFilename = DbFileName + ".tmp";
                if (File.Exists(tempFilename))
                    File.Delete(tempFilename);

                SqlCeEngine en = new SqlCeEngine("Data Source = " + DbFileName);
                // SqlCeEngine.Compact with a data source argument writes the compacted copy to
                // that file and leaves the source untouched.
                en.Compact("Data Source = " + tempFilename);
                en.Dispose();

                if (File.Exists(DbFileName + ".old"))
                    File.Delete(DbFileName + ".old");

                // The original is kept as .old, so Home.sdf ends as Home.sdf.old plus a compacted
                // Home.sdf. If the second move fails, the original data remains in the .old file.
                File.Move(DbFileName, DbFileName + ".old");
                File.Move(tempFilename, DbFileName);

                bret = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Any exception yields false, and the cursor is restored in every case.
                Cursor.Current = Cursors.Default;
            }
            return (bret);

        }
        //--------------------------------------------------------------
    }
}
