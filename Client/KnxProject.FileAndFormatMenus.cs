/*
 * Handlers for the File and Format menus of the project form. Opening loads a project database
 * (.sdf through SQL CE table adapters, or .sqlite through Sqlite_Util) into the shared knxDataSet,
 * picks the page format from the stored Size property, and builds one tab page per Pages row. Save
 * As picks the target file and, depending on whether the file type changes, creates a new
 * database, converts between SDF and SQLite, or copies the file before saving. The ESF import
 * reads tab-separated group address lines into GroupAddresses, CommObjects and their link table.
 * The format handlers keep one Format menu item checked and set CurrentPageSize.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace Client
{
    public partial class KnxProject : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens a project file chosen by the user, or the library database next to the executable
        /// when isDbLibraryFile is true. The current project is closed first, so on success DbName,
        /// WorkingOnDBLibrary, the DataSet and the tab pages all describe the newly opened file.
        /// </summary>
        private void OpenToolStripMenuItem(bool isDbLibraryFile)
        {
            // The user's file path: the dialog starts in SENTIERO_DIR_FILES, created if absent,
            // and preselects the .sqlite filter (index 2).
            if (!isDbLibraryFile)
            {
                OpenFileDialog openDB = new OpenFileDialog();
                openDB.InitialDirectory = @"C:\Desktop\";
                openDB.Filter = "sdf files (*.sdf)|*.sdf|sqlite files (*.sqlite)|*.sqlite";
                openDB.FilterIndex = 2;

                if (!Directory.Exists(SENTIERO_DIR_FILES))
                {
                    Directory.CreateDirectory(SENTIERO_DIR_FILES);
                }
                openDB.RestoreDirectory = !Directory.Exists(SENTIERO_DIR_FILES);
                if (!openDB.RestoreDirectory)
                {
                    openDB.RestoreDirectory = false;
                    openDB.InitialDirectory = SENTIERO_DIR_FILES;
                }

                if (openDB.ShowDialog() != DialogResult.OK) return;
                // Choosing the file that is already open returns before CloseProject, so the
                // loaded project and any unsaved edits stay untouched.
                if (DbName == openDB.FileName) return;

                // When CloseProject returns false, the method stops and DbName keeps the old file.
                if (!CloseProject()) return;

                DbName = openDB.FileName;
            }
            else
            {
                // The library path: the current project is closed before the library file is
                // checked for existence. If the file is missing, the form is left with no project.
                if (!CloseProject()) return;
                DbName = Application.StartupPath + @"\" + KnxLibraryDBname;
                if (!File.Exists(DbName))
                {
                    MessageBox.Show(GetStringResource("Mesg_FileNotFound", "File not Found") + " : " + DbName);
                    return;
                }
            }
 
            // The title shows the new file before loading starts; the catch block below puts it
            // back to the bare title on failure.
            this.Text = KnxProjectTitle + ": " + DbName;
            this.Refresh();
            Cursor.Current = Cursors.WaitCursor;

            // Paired with ResumeLayout at the end of the try block or in the catch block, so
            // layout is resumed on both paths.
            this.SuspendLayout();

            // The library is recognised only by an exact string match with StartupPath + "\" +
            // KnxLibraryDBname. The same test is repeated after Save As, and it drives which
            // context menu entry is shown.
            WorkingOnDBLibrary = DbName == Application.StartupPath + @"\" + KnxLibraryDBname;
            contextMenu_CopyControl.Items[SaveLibraryProjectMenuIndex].Visible = !WorkingOnDBLibrary;
            contextMenu_CopyControl.Items[ControlsAlignLibraryProjectMenuIndex].Visible = WorkingOnDBLibrary;

            // The library DataSet is opened only while editing an ordinary project; when the
            // library itself is open it is not loaded a second time.
            if (!WorkingOnDBLibrary) OpenLibraryDBDataSet();
            try
            {
                /*
                 * DataSet must be filled in a specific order due to DataColumn restrictions.
                 * Two attempts are made because of MS SQL bug.
                 */
                if (DbName.ToLower().LastIndexOf(".sqlite") > 0)
                {
                    // LOAD A SQLITE DB
                    Sqlite_Util.SqLiteDataFillFrom_SDF_To_SqLite(knxDataSet, DbName, false);
                }
                else
                {
                    // LOAD A SDF DB
                    SqlCeConnection conn1 = new SqlCeConnection("Data Source=" + DbName);
                    // All eleven adapters share this one connection. The retry loop below reopens
                    // it when needed, and its finally block closes it after each attempt.
                    conn1.Open();
                    Client.KnxDataSetTableAdapters.DbPropertiesTableAdapter adapter1 = new Client.KnxDataSetTableAdapters.DbPropertiesTableAdapter();
                    adapter1.Connection = conn1;
                    Client.KnxDataSetTableAdapters.ControlTypesTableAdapter adapter2 = new Client.KnxDataSetTableAdapters.ControlTypesTableAdapter();
                    adapter2.Connection = conn1;
                    Client.KnxDataSetTableAdapters.PagesTableAdapter adapter3 = new Client.KnxDataSetTableAdapters.PagesTableAdapter();
                    adapter3.Connection = conn1;
                    Client.KnxDataSetTableAdapters.CommObjectsTableAdapter adapter4 = new Client.KnxDataSetTableAdapters.CommObjectsTableAdapter();
                    adapter4.Connection = conn1;
                    Client.KnxDataSetTableAdapters.ControlsTableAdapter adapter5 = new Client.KnxDataSetTableAdapters.ControlsTableAdapter();
                    adapter5.Connection = conn1;
                    Client.KnxDataSetTableAdapters.PropertiesTableAdapter adapter6 = new Client.KnxDataSetTableAdapters.PropertiesTableAdapter();
                    adapter6.Connection = conn1;
                    Client.KnxDataSetTableAdapters.GroupAddressesTableAdapter adapter7 = new Client.KnxDataSetTableAdapters.GroupAddressesTableAdapter();
                    adapter7.Connection = conn1;
                    Client.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter adapter8 = new Client.KnxDataSetTableAdapters.CommObjects_GroupAddressesTableAdapter();
                    adapter8.Connection = conn1;
                    Client.KnxDataSetTableAdapters.LogsTableAdapter adapter9 = new Client.KnxDataSetTableAdapters.LogsTableAdapter();
                    adapter9.Connection = conn1;
                    Client.KnxDataSetTableAdapters.ScenesTableAdapter adapter10 = new Client.KnxDataSetTableAdapters.ScenesTableAdapter();
                    adapter10.Connection = conn1;
                    Client.KnxDataSetTableAdapters.SoundsTableAdapter adapter11 = new Client.KnxDataSetTableAdapters.SoundsTableAdapter();
                    adapter11.Connection = conn1;

                    // A failed fill is retried once from a cleared DataSet. After the second
                    // failure the error goes to the outer handler, without building any pages.
                    int attempts = 0;
                    do
                    {
                        // Each attempt starts from a cleared DataSet, so rows from a failed first
                        // attempt are not duplicated by the second one.
                        knxDataSet.Clear();
                        try
                        {
                            if (conn1.State == ConnectionState.Closed) conn1.Open();
                            // Constraints are off during the fills, so child tables can load
                            // before every parent row is present.
                            knxDataSet.EnforceConstraints = false;
                            adapter1.Fill(knxDataSet.DbProperties);
                            adapter2.Fill(knxDataSet.ControlTypes);
                            // Runs after ControlTypes is filled and before Pages and Controls, so
                            // it sees the control types but no page content yet.
                            CheckControlTypes();
                            adapter3.Fill(knxDataSet.Pages);
                            adapter4.Fill(knxDataSet.CommObjects);
                            adapter5.Fill(knxDataSet.Controls);
                            adapter6.Fill(knxDataSet.Properties);
                            adapter7.Fill(knxDataSet.GroupAddresses);
                            adapter8.Fill(knxDataSet.CommObjects_GroupAddresses);
                            adapter9.Fill(knxDataSet.Logs);
                            try
                            {
                                // Schema check on the open file: when Scenes has no DelayInSec
                                // column, the column is added with default 0 before Scenes is
                                // filled. This changes the database file itself, not only the
                                // DataSet.
                                SqlCeCommand myCommand = new SqlCeCommand("SELECT count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='Scenes' AND COLUMN_NAME = 'DelayInSec'");
                                myCommand.Connection = conn1;
                                int currcount = (int)(myCommand.ExecuteScalar());
                                if (currcount == 0)
                                {
                                    myCommand.Connection = conn1;
                                    myCommand.CommandType = System.Data.CommandType.Text;
                                    myCommand.CommandText = "ALTER TABLE Scenes ADD COLUMN DelayInSec INTEGER DEFAULT 0";
                                    myCommand.ExecuteNonQuery();
                                }

                                // Drops the Scenes unique constraint with this exact name when
                                // INFORMATION_SCHEMA lists it. An error here is shown, but Scenes
                                // is still filled.
                                try
                                {
                                    myCommand = new SqlCeCommand("select count(*) from INFORMATION_SCHEMA.INDEXES where INDEX_NAME=N'UQ__Scenes__00000000000000B4'");
                                    myCommand.Connection = conn1;
                                    int uniqueIndexCount = (int)(myCommand.ExecuteScalar());
                                    if (uniqueIndexCount > 0)
                                    {
                                        myCommand.CommandText = "ALTER TABLE Scenes DROP CONSTRAINT UQ__Scenes__00000000000000B4";
                                        myCommand.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exc)
                                {
                                    MessageBox.Show(exc.Message);
                                }

                                adapter10.Fill(knxDataSet.Scenes);
                            }
                            catch (Exception exc)
                            {
                                // An error in the column check or in the Scenes fill is only
                                // shown. Sounds is still filled and the load goes on, possibly
                                // with an empty Scenes table.
                                MessageBox.Show(exc.Message);
                            }
                            adapter11.Fill(knxDataSet.Sounds);
                            // Success leaves the loop. The finally block still runs and closes the
                            // connection.
                            break;
                        }
                        catch (Exception)
                        {
                            // First failure: attempts becomes 1, which is not > 1, so the loop
                            // clears the DataSet and tries again. Second failure: attempts becomes
                            // 2 and the exception goes to the outer catch.
                            if (++attempts > 1)
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            conn1.Close();
                        }
                    } while (true); //do
                } //SDF
                // The page format comes from the DbProperties row named Size. A project with no
                // DbProperties rows, and the library in every case, falls back to the 800x600
                // format.
                if (!WorkingOnDBLibrary)
                {
                    if (knxDataSet.DbProperties.Rows.Count > 0)
                    {
                        foreach (KnxDataSet.DbPropertiesRow rowDbProperty in knxDataSet.DbProperties.Rows)
                        {
                            // Only a property named Size is acted on; rows with other names are
                            // passed over.
                            switch (rowDbProperty.Name)
                            {
                                case "Size":
                                    // Each known format accepts two heights, for example 600 or
                                    // 626. Order matters: 1024x600 goes to the 1024x600 handler,
                                    // and any other width with height 600 or 626 (such as 640x600)
                                    // goes to the 800x600 format. 1024x768 fails both height-600
                                    // tests and reaches its own branch further down.
                                    Size s = SizeParse(rowDbProperty.Value);
									if (s.Width == 1024 && (s.Height == 600 || s.Height == 626))
                                    {
                                        x1024x600QPadToolStripMenuItem_Click(null, null);
                                        continue;
                                    }
                                    if (s.Height == 600 || s.Height == 626)
                                    {
                                        x600ToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Width == 320 && (s.Height == 480 || s.Height == 506))
                                    {
                                        x480IPhoneToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Height == 234 || s.Height == 260)
                                    {
                                        x234ToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Width == 480 && (s.Height == 272 || s.Height == 298))
                                    {
                                        x272ToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Width == 800 && (s.Height == 480 || s.Height == 506))
                                    {
                                        x480ToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Width == 272 && (s.Height == 480 || s.Height == 506))
                                    {
                                        x272x480ToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Width == 480 && (s.Height == 800 || s.Height == 826))
                                    {
                                        x480x800ToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Width == 768 && (s.Height == 1024 || s.Height == 1050))
                                    {
                                        x768x1024IPadToolStripMenuItem_Click(null, null);
                                    }
                                    else if (s.Width == 1024 && (s.Height == 768 || s.Height == 794))
                                    {
                                        x1024x768IPadToolStripMenuItem_Click(null, null);
                                    }
                                    else
                                    {
                                        // Unlisted size, for example 1000x700: the first Size row
                                        // is read again through GetDbPropertiesRow and parsed into
                                        // CurrentPageSize, then applied as a generic size. If that
                                        // lookup returns null, CurrentPageSize keeps its earlier
                                        // value.
                                        KnxDataSet.DbPropertiesRow row = GetDbPropertiesRow("Size");
                                        if (row != null)
                                        {
                                            CurrentPageSize = s = SizeParse(row.Value);
                                        }
                                        SetGenericTabPageSize(CurrentPageSize);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        x600ToolStripMenuItem_Click(null, null);
                    }
                }
                else x600ToolStripMenuItem_Click(null, null);

                PropertyGrid1.SuspendLayout();
                tabControl1.SuspendLayout();
                tabControl1.UseWaitCursor = true;
                // One tab page per Pages row, in DataTable order. A null image or color stays null
                // or Transparent.
                foreach (KnxDataSet.PagesRow rowPage in knxDataSet.Pages.Rows)
                {
                    // Lets the window repaint and process messages between pages, since a project
                    // can have many pages with images.
                    Application.DoEvents();
                    Image image = null;
                    Color color = Color.FromKnownColor(KnownColor.Transparent);
                    if (!rowPage.IsBackgroundImageNull())
                    {
                        // The stream is not disposed: Image.FromStream needs its stream to stay
                        // open for as long as the image is used.
                        MemoryStream memoryStream = new MemoryStream(rowPage.BackgroundImage);
                        image = Image.FromStream(memoryStream);
                    }
                    if (!rowPage.IsBackgroundColorNull())
                    {
                        color = Color.FromArgb(rowPage.BackgroundColor);
                    }

                    AddNewPage(rowPage.Name, image, color);
                }
                PropertyGrid1.ResumeLayout();
                tabControl1.ResumeLayout();
                this.ResumeLayout();

                // After all pages exist, library controls are realigned; ordinary projects get a
                // margin check instead.
                if (WorkingOnDBLibrary) AlignDbLibraryAllPagesControls();
                else CheckControlMargins();

                tabControl1.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                // Any load failure empties the DataSet (keeping its tables) and resets the tabs,
                // file name and title, so no half-loaded project stays open.
                MessageBox.Show(e.Message);
                // Clear keeps the table schemas but drops all rows, and every tab page is removed.
                // The form is then in the same "no project" state as after a close.
                this.ResumeLayout();
                knxDataSet.Clear();
                tabControl1.Controls.Clear();
                DbName = "";
                this.Text = KnxProjectTitle;
                tabControl1.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves into the current DbName through SaveProject.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SaveProject();
        }
        /// <summary>
        /// Save As. The result depends on three facts: whether the new name differs from DbName,
        /// whether there is a current file, and whether the extension changes between .sdf and
        /// .sqlite. In every path that reaches the end, DbName becomes the chosen file and
        /// SaveProject writes to it.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
	   // While the library file is open, Save As only saves in place; the library cannot be saved
	   // under another name here.
	   if(DbName.LastIndexOf(KnxLibraryDBname) > 0){
                SaveProject();
                return;
            }
            SaveFileDialog saveDB = new SaveFileDialog();
            bool bAlreadySdfType=false;
            bool bCandidateToSdfType=false;

            saveDB.FilterIndex = 1;
            saveDB.Filter = "sdf files (*.sdf)|*.sdf|sqlite files (*.sqlite)|*.sqlite";
            // The dialog preselects the type of the current file. With no file open, it uses
            // SQLite for the 320x480 format (m_IsIPhoneType) and SDF otherwise.
            if(DbName != null && DbName != ""){
                if( DbName.ToLower().LastIndexOf(".sqlite") > 0) saveDB.FilterIndex = 2;
                else if (DbName.ToLower().LastIndexOf(".sdf") > 0) saveDB.FilterIndex = 1;
            }else{
                saveDB.FilterIndex = m_IsIPhoneType ? 2 : 1;
            }

            if (!Directory.Exists(SENTIERO_DIR_FILES))
            {
                Directory.CreateDirectory(SENTIERO_DIR_FILES);
            }
            // Same start-folder handling as the open dialog: the folder has just been ensured, so
            // the dialog opens in SENTIERO_DIR_FILES.
            saveDB.RestoreDirectory = !Directory.Exists(SENTIERO_DIR_FILES);
            if (!saveDB.RestoreDirectory)
            {
                saveDB.RestoreDirectory = false;
                saveDB.InitialDirectory = SENTIERO_DIR_FILES;
            }

            if (saveDB.ShowDialog() != DialogResult.OK)
                return;
            string newDbName = saveDB.FileName;

            //Candidate Type of DB extensions: ".sdf" or other(.sqlite)
            bAlreadySdfType = (DbName.ToLower().LastIndexOf(".sdf") > 0);
            // Type is judged by extension. "x.sdf" gives true; "x.sqlite", or a name without
            // ".sdf" past position 0, gives false. An empty DbName counts as not SDF.
            bCandidateToSdfType = (newDbName.ToLower().LastIndexOf(".sdf") > 0);
            // When the chosen name equals DbName, all conversion is skipped and only the shared
            // tail below saves in place.
            if (newDbName != DbName){
            // SAVING IN A DIFFERENT DB FROM WORKING DB
                if(DbName == "" || bAlreadySdfType != bCandidateToSdfType){
                    //THIS IS A NEW KNX PROJECT
                    // SAVING THE VERY FIRST TIME OR Chaging dB Extension (Convert SDF to SqLite and/or backwards
                    if(newDbName.ToLower().LastIndexOf(".sqlite") > 0){
                        //Save As to an inexistent SqLite DB file
                        Sqlite_Util.SqLite_CreateNewDB(newDbName);
                        // SDF to SQLite: the current SDF file is saved first under its old name
                        // (the title shows it meanwhile), then LoadDbSqLite_From_DbSdf is called
                        // with the DataSet and the old name. If that returns false, the method
                        // stops with DbName unchanged, although the new SQLite file has already
                        // been created.
                        if(bAlreadySdfType != bCandidateToSdfType){
                            this.Text = KnxProjectTitle + ": " + DbName;
                            SaveProject();
                            if(!Sqlite_Util.LoadDbSqLite_From_DbSdf(knxDataSet, DbName)){
                                MessageBox.Show(GetStringResource("Mesg_Err_DbCreation", "Db Creation Failure"));
                                return;
                            }
                        }
                    }
                    else{
                        //Save As to an inexistent SDF DB file
                        // SAVING THE VERY FIRST TIME OR Chaging dB Extension (Convert SqLite to Sdf)
                        if(DbName != "" && bAlreadySdfType != bCandidateToSdfType){
                            // SQLite to SDF: the data is first saved to the current SQLite file
                            // and filled again from it, then a new SDF file is created under the
                            // new name. When DbName is empty, bAlreadySdfType is false and the
                            // target is SDF, so the types differ; the DbName check then skips
                            // straight to CreateDb.
                            Sqlite_Util.SqLiteDbSave(knxDataSet, DbName);
                            Sqlite_Util.SqLiteDataFillFrom_SDF_To_SqLite(knxDataSet, DbName, true);
                        }
                        CreateDb(newDbName);
                    }
                }
                else{
                //CAN DO A SIMPLE FILE SYSTEM COPY
                    try
                    {
                        // Same type, new name: the file is copied, overwriting the target, and the
                        // save below writes the in-memory state over the copy. A copy error is
                        // only shown; DbName still switches to the new name and SaveProject runs.
                        File.Copy(DbName, newDbName, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            DbName = newDbName;
            this.Text = KnxProjectTitle + ": " + DbName;
            SaveProject();
            // Saving under the library path turns library mode on, just as opening the library
            // does.
            WorkingOnDBLibrary = DbName == Application.StartupPath + @"\" + KnxLibraryDBname;
            contextMenu_CopyControl.Items[SaveLibraryProjectMenuIndex].Visible = !WorkingOnDBLibrary;
            contextMenu_CopyControl.Items[ControlsAlignLibraryProjectMenuIndex].Visible = WorkingOnDBLibrary;
        }
        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CloseProject();
        }
        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The form closes only when CloseProject returns true; otherwise the project and the
            // form stay open.
            if (!CloseProject()) return;
            this.Close();
        }
        /// <summary>
        /// Imports group addresses from an ESF file. With existing addresses or comm objects, the
        /// user chooses to keep the links (Yes) or to drop them (No); Cancel aborts. With nothing
        /// to keep, links are always dropped and rebuilt.
        /// </summary>
        private void loadEsfFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            bool ignoreLinks = true;
            DialogResult r;
            if ((knxDataSet.GroupAddresses.Rows.Count > 0) || (knxDataSet.CommObjects.Rows.Count > 0))
            {
                r = MessageBox.Show(GetStringResource("Mesg_AskForAddressGroupDisconnection", "Warning:\nwould you maintain all existing group address links?"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (r == DialogResult.Cancel) return;
                if (r == DialogResult.Yes) ignoreLinks = false;
            }

            OpenFileDialog openEsf = new OpenFileDialog();

            openEsf.Filter = "esf files (*.esf)|*.esf";
            openEsf.FilterIndex = 1;
            openEsf.RestoreDirectory = true;

            if (openEsf.ShowDialog() != DialogResult.OK) return;

            /* When not ignoring links (GroupAddress <-> CommObject) we need to remove the CommObjectPropertyValue
             * for the corresponding control with that group address so that the link is rebuilt after importing
             * the new group addresses table.
             */

            if (ignoreLinks)
            {
                // Before the tables are emptied, each control that has a CommObject value gets its
                // CommObject property set to null through reflection. The control is found on the
                // tab page whose name matches its page row.
                KnxDataSet.ControlsRow[] controlsWithCommObject = (KnxDataSet.ControlsRow[])knxDataSet.Controls.Select("CommObject Is Not Null");
                foreach (KnxDataSet.ControlsRow pagecontrol in controlsWithCommObject)
                {
                    RTS_TabPage tabPage = System.Linq.Enumerable.FirstOrDefault(tabControl1.Controls.Find(knxDataSet.Pages.FindByPage(pagecontrol.Page).Name, true)) as RTS_TabPage;
                    if (tabPage != null)
                    {
                        Control ctrl = tabPage.Controls[pagecontrol.Name];
                        if (ctrl != null)
                        {
                            PropertyInfo pi = ctrl.GetType().GetProperty("CommObject");
                           pi.SetValue(ctrl, null, null);
                        }
                    }
                }
                // Rows are deleted from the link table first, then from GroupAddresses and
                // CommObjects, so no link row still points at a deleted parent.
                DeleteDataTableRows(knxDataSet.CommObjects_GroupAddresses);
                DeleteDataTableRows(knxDataSet.GroupAddresses);
                DeleteDataTableRows(knxDataSet.CommObjects);
            }

            bool automaticDatapointType = false;

            if (MessageBox.Show("Would you load DatapointType automatically?", "Load Datapoint", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) automaticDatapointType = true; else  automaticDatapointType = false;


            string fileName = openEsf.FileName;
            // Encoding.Default is the system ANSI code page, so the file is read as 8-bit text
            // rather than UTF-8.
            StreamReader streamReader = new StreamReader(fileName, Encoding.Default);

            // Load GroupAddresses first
            while (true)
            {
                string line = streamReader.ReadLine();
                if (line == null)
                    break;

                // Groups 1 and 2 are the text before the first and second dots. Group 3 is the
                // rest up to the first tab (the address, such as "1/2/3"). Groups 4 to 7 are the
                // next tab-separated fields; group 4 goes into the display name and group 5
                // becomes DataFormat.
                Regex regex = new Regex(@"^([^\.]*)\.([^\.]*)\.([^\t]*)\t([^\t]*)\t([^\t]*)\t([^\t]*)\t(.*)$");
                Match match = regex.Match(line);
                if (match.Groups.Count != 1)
                {
                    string[] address = match.Groups[3].Value.Split('/');
                    KnxDataSet.GroupAddressesRow[] row = null;
                    // An address field with fewer than two slashes, or with parts that are not
                    // integers, leaves row null, so the line adds nothing.
                    int addrMain, addrMiddle, addrSub;
                    // For "1/2/3" the filter is "GroupNum = 1 AND IntermediateGroupNum = 2 AND
                    // AddressNum = 3". Only numeric parts reach the filter string.
                    if (address.Length >= 3 && int.TryParse(address[0], out addrMain) && int.TryParse(address[1], out addrMiddle) && int.TryParse(address[2], out addrSub))
                        row = (KnxDataSet.GroupAddressesRow[])knxDataSet.GroupAddresses.Select("GroupNum = " + addrMain +
                                                                                                " AND IntermediateGroupNum = " + addrMiddle +
                                                                                                " AND AddressNum = " + addrSub);
                    if (row != null)
                    {
                        // A new row is built when the address is unknown or its stored
                        // DatapointType is 0 or less. A datapoint type of 0 from either lookup
                        // skips the whole line.
                        if ((row.Length == 0) || (row[0].DatapointType <= 0))
                        {
                            KnxDataSet.GroupAddressesRow gaRow = knxDataSet.GroupAddresses.NewGroupAddressesRow();
                            int dtpType;
                            if(automaticDatapointType)
                            dtpType = GetDatapointTypeAutomatically(match);
                            else
                            dtpType = GetDatapointType(match);
                            if (dtpType == 0) continue;
                            try
                            {
                                gaRow.DatapointType = dtpType;
                                gaRow.GroupName = match.Groups[1].Value;
                                gaRow.GroupNum = int.Parse(match.Groups[3].Value.Split('/')[0]);
                                gaRow.IntermediateGroupName = match.Groups[2].Value;
                                gaRow.IntermediateGroupNum = int.Parse(match.Groups[3].Value.Split('/')[1]);
                                // For address "1/2/3" and group 4 "Kitchen", Name is "1/2/3
                                // (Kitchen)". GetCommObjectsRow later finds the comm object by
                                // this same name.
                                gaRow.Name = match.Groups[3].Value + " (" + match.Groups[4].Value + ")";
                                gaRow.AddressNum = int.Parse(match.Groups[3].Value.Split('/')[2]);

                                // Value and Priority are stored as the strings "True" and "False".
                                gaRow.Value = "True";
                                gaRow.Priority = "False";
                                gaRow.DataFormat = match.Groups[5].Value;

                                KnxDataSet.GroupAddressesRow[] selectRow = (KnxDataSet.GroupAddressesRow[])knxDataSet.GroupAddresses.Select("GroupNum = " + gaRow.GroupNum.ToString() +
                                                                                                                                    " AND IntermediateGroupNum = " + gaRow.IntermediateGroupNum +
                                                                                                                                    " AND AddressNum = " + gaRow.AddressNum.ToString());
                                // Only a truly new address is added, together with its own comm
                                // object and an Xmit link. If the address exists with
                                // DatapointType <= 0, the built row is dropped and the line ends
                                // at the continue below without linking.
                                if (selectRow.Length == 0)
                                {
                                    knxDataSet.GroupAddresses.AddGroupAddressesRow(gaRow);

                                    // Create CommObject for this fresh new Grp Address
                                    KnxDataSet.CommObjectsRow coRow = knxDataSet.CommObjects.NewCommObjectsRow();
                                    coRow.Name = gaRow.Name;
                                    coRow.DatapointType = dtpType;
                                    knxDataSet.CommObjects.AddCommObjectsRow(coRow);

                                    // Create CommObject <-> GroupAddress link
                                    KnxDataSet.CommObjects_GroupAddressesRow coaRow = knxDataSet.CommObjects_GroupAddresses.NewCommObjects_GroupAddressesRow();
                                    // The link takes its keys from the group address and comm
                                    // object rows just added to their tables.
                                    coaRow.GroupAddress = gaRow.GroupAddress;
                                    coaRow.CommObject = coRow.CommObject;
                                    coaRow.Xmit = true;
                                    knxDataSet.CommObjects_GroupAddresses.AddCommObjects_GroupAddressesRow(coaRow);

                                    //to have read Addresses links too...
                                    if ((gaRow.LinkAddresses != null) && (gaRow.LinkAddresses.Length > 0))
                                    {
                                        // Each space-separated linked address that already exists
                                        // gets a listen-only link (Xmit false) to this comm
                                        // object, unless that pair is already linked.
                                        foreach (String strAddr in gaRow.LinkAddresses.Split(' '))
                                        {
                                            KnxDataSet.GroupAddressesRow r1 = GetGroupAddressesRow(strAddr);
                                            if ((r1 != null) && (GetCommObjectsGroupAddresRow(GetCommObjectsRow(gaRow.Name).CommObject, r1.GroupAddress) == null))
                                            {
                                                KnxDataSet.CommObjects_GroupAddressesRow coaRow1 = knxDataSet.CommObjects_GroupAddresses.NewCommObjects_GroupAddressesRow();
                                                coaRow1.GroupAddress = r1.GroupAddress;
                                                coaRow1.CommObject = GetCommObjectsRow(gaRow.Name).CommObject;
                                                coaRow1.Xmit = false;
                                                knxDataSet.CommObjects_GroupAddresses.AddCommObjects_GroupAddressesRow(coaRow1);
                                            }
                                        }
                                    }
                                }

                                // Both outcomes of this branch end the line here. The linking
                                // block below therefore runs only for an existing address whose
                                // DatapointType is greater than 0.
                                continue;
                            }
                            catch (Exception)
                            {
                                // Some properties could not be read; lets ignore it
                                continue;
                            }
                        }
                    }

                    // An existing address is linked to the comm object of the same name, with Xmit
                    // true and listen-only links for its LinkAddresses. Pairs already present are
                    // not duplicated. Any exception, such as a failed name lookup, is swallowed
                    // and the line adds nothing more.
                    if (row != null && row.Length > 0)
                    {
                        // Ok, group address exists, lets link it to the control
                        try
                        {
                            int id = GetCommObjectsRow(row[0].Name).CommObject;
                            int groupAddress = row[0].GroupAddress;

                            if (GetCommObjectsGroupAddresRow(id, groupAddress) == null)
                            {
                                // Create CommObject <-> GroupAddress link
                                KnxDataSet.CommObjects_GroupAddressesRow coaRow = knxDataSet.CommObjects_GroupAddresses.NewCommObjects_GroupAddressesRow();
                                coaRow.GroupAddress = row[0].GroupAddress;
                                coaRow.CommObject = GetCommObjectsRow(row[0].Name).CommObject;
                                coaRow.Xmit = true;

                                knxDataSet.CommObjects_GroupAddresses.AddCommObjects_GroupAddressesRow(coaRow);
                                //to have read Addresses links too...
                                if ((row[0].LinkAddresses != null) && (row[0].LinkAddresses.Length > 0))
                                {
                                    foreach (String strAddr in row[0].LinkAddresses.Split(' '))
                                    {
                                        KnxDataSet.GroupAddressesRow r1 = GetGroupAddressesRow(strAddr);
                                        if ((r1 != null) && (GetCommObjectsGroupAddresRow(GetCommObjectsRow(row[0].Name).CommObject, r1.GroupAddress) == null))
                                        {
                                            coaRow = knxDataSet.CommObjects_GroupAddresses.NewCommObjects_GroupAddressesRow();
                                            coaRow.GroupAddress = r1.GroupAddress;
                                            coaRow.CommObject = GetCommObjectsRow(row[0].Name).CommObject;
                                            coaRow.Xmit = false;
                                            knxDataSet.CommObjects_GroupAddresses.AddCommObjects_GroupAddressesRow(coaRow);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Control Link already configured; ignoring it
                        }
                    } // if (row.Length > 0)
                } // if (match.Groups.Count != 1)
            } // while
            // The reader is closed only after the message box is dismissed.
            MessageBox.Show("Loaded " + openEsf.FileName);
            streamReader.Close();

            /*
             *  Step 2: Link Addresses
             *  We need to load the links one by one because of address that are written before their actual group address is parsed
             */
            if (ignoreLinks)
            {
                // Second pass, only when links were dropped: every address with a non-empty
                // LinkAddresses value gets listen-only links. This pass sees all imported
                // addresses, so a link to an address that appears later in the file can now be
                // resolved.
                KnxDataSet.GroupAddressesRow[] gaRows = (KnxDataSet.GroupAddressesRow[])knxDataSet.GroupAddresses.Select("LinkAddresses <> ''");
                try
                {
                    foreach (KnxDataSet.GroupAddressesRow row in gaRows)
                    {
                        foreach (String strAddr in row.LinkAddresses.Split(' '))
                        {
                            try
                            {
                                // A missing linked address throws, and the inner catch skips just
                                // that entry. Other entries and rows go on.
                                KnxDataSet.GroupAddressesRow adrRow = GetGroupAddressesRow(strAddr);
                                if (adrRow == null)
                                {
                                    throw new Exception(GetStringResource("Mesg_ErrLinkAddressNotFound","Linked Address not found !"));
                                }
                                KnxDataSet.CommObjects_GroupAddressesRow coaRow = knxDataSet.CommObjects_GroupAddresses.NewCommObjects_GroupAddressesRow();
                                coaRow.GroupAddress = adrRow.GroupAddress;
                                coaRow.CommObject = GetCommObjectsRow(row.Name).CommObject;
                                coaRow.Xmit = false;

                                // A link row that is built but already present is never added and
                                // is simply discarded.
                                if (GetCommObjectsGroupAddresRow(coaRow.CommObject, adrRow.GroupAddress) != null)
                                    continue;

                                knxDataSet.CommObjects_GroupAddresses.AddCommObjects_GroupAddressesRow(coaRow);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Unchecks every entry of the Format drop-down before a handler checks its own entry.
        /// Every drop-down item is cast to ToolStripMenuItem, so an item of another type, such as a
        /// separator, would throw here.
        /// </summary>
        void ResetAllFormatoToolStripMenuItems()
        {
            for (int i = 0; i < formatoToolStripMenuItem.DropDownItems.Count; i++)
                ((ToolStripMenuItem)formatoToolStripMenuItem.DropDownItems[i]).Checked = false;
        }
        /// <summary>
        /// Each format handler sets CurrentPageSize and disables the custom size box. The handlers in
        /// this file set m_IsIPhoneType only for 320x480; the tablet formats and a custom size set it
        /// too. Save As uses it to default to SQLite.
        /// </summary>
        private void x600ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Shared handler pattern: uncheck all formats, check this one, set the page size,
            // disable the custom size box, then Invalidate so the form repaints at the new size.
            // OpenToolStripMenuItem calls these handlers with null arguments, so they must not
            // depend on sender or e.
            ResetAllFormatoToolStripMenuItems();
            x600ToolStripMenuItem.Checked = true;
            m_IsIPhoneType = false;
            CurrentPageSize = new Size(800,600);
            txtPageSize.Enabled = false;
            this.Invalidate();
        }
        /// <summary>
        /// 480x234 format; the open logic selects it for any width with height 234 or 260.
        /// </summary>
        private void x234ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ResetAllFormatoToolStripMenuItems();
            x234ToolStripMenuItem.Checked = true;
            m_IsIPhoneType = false;
           	CurrentPageSize = new Size(480,234);
            txtPageSize.Enabled = false;
            this.Invalidate();
        }
        /// <summary>
        /// 480x272 format; the open logic selects it for width 480 with height 272 or 298.
        /// </summary>
        private void x272ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ResetAllFormatoToolStripMenuItems();
            x272ToolStripMenuItem.Checked = true;
            m_IsIPhoneType=false;
            CurrentPageSize = new Size(480,272);
            txtPageSize.Enabled = false;
            this.Invalidate();
        }
        /// <summary>
        /// 800x480 format; the open logic selects it for width 800 with height 480 or 506.
        /// </summary>
        private void x480ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ResetAllFormatoToolStripMenuItems();
            x480ToolStripMenuItem.Checked = true;
            m_IsIPhoneType=false;
            CurrentPageSize = new Size(800,480);
            txtPageSize.Enabled = false;
            this.Invalidate();
        }
        /// <summary>
        /// 272x480 format; the open logic selects it for width 272 with height 480 or 506.
        /// </summary>
        private void x272x480ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ResetAllFormatoToolStripMenuItems();
            x272x480ToolStripMenuItem.Checked = true;
            m_IsIPhoneType=false;
            CurrentPageSize = new Size(272,480);
            txtPageSize.Enabled = false;
            this.Invalidate();
        }
        /// <summary>
        /// 480x800 format; the open logic selects it for width 480 with height 800 or 826.
        /// </summary>
        private void x480x800ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ResetAllFormatoToolStripMenuItems();
            x480x800ToolStripMenuItem.Checked = true;
            m_IsIPhoneType=false;
            CurrentPageSize = new Size(480,800);
            txtPageSize.Enabled = false;
            this.Invalidate();
        }

        /// <summary>
        /// 320x480 format, the only handler here that sets m_IsIPhoneType to true. Save As with no
        /// current file then preselects the SQLite filter.
        /// </summary>
        private void x480IPhoneToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ResetAllFormatoToolStripMenuItems();
            x480IPhoneToolStripMenuItem.Checked = true;
            m_IsIPhoneType=true;
            CurrentPageSize = new Size(320,480);
            txtPageSize.Enabled = false;
            this.Invalidate();
        }
    }
}
