/*
 * Tests of the project file commands drive the main window through its private menu handlers,
 * answer each dialog those handlers open, and compare the list of dialogs that were seen.
 * BesideProgram is created before the Window in each test, so that the runtime files sit beside
 * the program when the window starts. It removes what it added only after the window is disposed.
 * Shown turns the visible project, meaning its pages, controls and data rows, into strings, so a
 * project can be compared before a save and after reopening. Run and CloseAndOpen are the shared
 * steps, and each test then checks the dialogs, the tab count and the private DbName.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client;
using MinoNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program reads its runtime files beside itself (Application.StartupPath). Under dotnet test that is the
    /// test host's folder, so a test that needs them puts the shipped copies there and takes away, at the end,
    /// every file and folder it added.
    /// </summary>
    sealed class BesideProgram : IDisposable
    {
        /// <summary>
        /// Holds only paths that did not exist when the constructor ran, so Dispose leaves alone
        /// any file or folder that was already there.
        /// </summary>
        readonly List<string> added = new List<string>();

        public BesideProgram(params string[] names)
        {
            // The shipped copies are taken from the folder of the test assembly.
            string from = Path.GetDirectoryName(typeof(BesideProgram).Assembly.Location);
            foreach (string name in names)
            {
                string target = Path.Combine(Application.StartupPath, name);
                // When the startup folder is the test assembly's own folder, the files are already
                // in place, so nothing is copied or recorded.
                if (Path.GetFullPath(Path.GetDirectoryName(target)) == Path.GetFullPath(from)) continue;
                // The path is recorded before any copy, so the existence check reflects the state
                // before the test.
                if (!Directory.Exists(target) && !File.Exists(target)) added.Add(target);
                // Only .sdf names are copied, and an existing file is overwritten. Other names,
                // such as KnxFiles, are only recorded, so anything the program later creates under
                // that name is removed at the end.
                if (name.EndsWith(".sdf")) File.Copy(Path.Combine(from, name), target, true);
            }
        }

        public void Dispose()
        {
            // A file is deleted, a folder is deleted with its contents, and a path that no longer
            // exists is skipped.
            foreach (string path in added)
            {
                if (File.Exists(path)) File.Delete(path);
                else if (Directory.Exists(path)) Directory.Delete(path, true);
            }
        }
    }

    /// <summary>Save, save as, open, close and exit, the control library, compact.</summary>
    public class ProjectFileTests
    {
        /// <summary>
        /// The Dialogs scope lasts for exactly one click of the named handler. d is declared
        /// outside the using so that its Seen list can still be returned after the scope is
        /// disposed.
        /// </summary>
        static List<string> Run(Window w, string handler, params Action<Form>[] answers)
        {
            Dialogs d;
            using (d = new Dialogs(answers))
                w.Click(handler);
            return d.Seen;
        }

        /// <summary>What the user sees of the project: pages and their size, each control shown on its page.</summary>
        static List<string> Shown(Window w)
        {
            // Each page adds one line, and each control on it adds one more. A final line
            // summarises the data tables.
            List<string> shown = new List<string>();
            foreach (TabPage tab in w.Tabs.TabPages)
            {
                // Selecting the tab and pumping messages shows the page, so Visible and Bounds are
                // read as they are on screen.
                w.Tabs.SelectedTab = tab;
                Application.DoEvents();
                // The page's first child is the surface that holds the dropped controls, and its
                // size is reported as the page size.
                shown.Add(tab.Text + " " + tab.Controls[0].Size);
                foreach (Control c in tab.Controls[0].Controls)
                {
                    KnxDataSwitch sw = c as KnxDataSwitch;
                    // Colours are compared as ARGB integers. Only switches add their comm object
                    // and value, and every other control gets an empty last field.
                    shown.Add(string.Join(" ", c.GetType().Name, c.Name, c.Bounds, c.Visible, c.Text, c.BackColor.ToArgb(), c.ForeColor.ToArgb(), sw == null ? "" : sw.CommObject + " " + sw.Value));
                }
            }
            // In the first test this line reads "Light kitchen|1/2/3 (Light
            // kitchen)|1|bell.wav:6": the names, the count of link rows, then each sound with its
            // byte length.
            shown.Add(string.Join(",", w.Data.CommObjects.Select().Select(r => r["Name"])) + "|" + string.Join(",", w.Data.GroupAddresses.Select().Select(r => r["Name"]))
                     + "|" + w.Data.CommObjects_GroupAddresses.Count + "|" + string.Join(",", w.Data.Sounds.Select().Select(r => r["Name"] + ":" + ((byte[])r["Data"]).Length)));
            return shown;
        }

        static void CloseAndOpen(Window w, string file)
        {
            // Close asks only the missing-Exit question (the project was just saved); Open shows its file dialog.
            Assert.Equal(new[] { "| Yes No" }, Run(w, "closeToolStripMenuItem_Click", Dialogs.Button(DialogResult.Yes)));
            // With no tabs left, the open that follows is loading into an empty workspace.
            Assert.Equal(0, w.Tabs.TabCount);
            // Only the file dialog appears, so the load shows no error message.
            Assert.Single(Run(w, "openToolStripMenuItem_Click", Dialogs.FileName(file)));
            // The private DbName confirms which file is now the open project.
            Assert.Equal(file, Priv.Get<string>(w.Form, "DbName"));
        }

        [Fact]
        public void ProjectSavedAsSqliteAndSdfComesBackWhole()
        {
            // Knx.sdf is copied beside the program for the first save. KnxFiles is recorded so
            // that the folder the save leaves behind is removed.
            using (new BesideProgram("Knx.sdf", "KnxFiles"))
            using (Window w = new Window())
            {
                // The 800x480 format is set first, so the page size is part of what must come
                // back.
                w.Click("x480ToolStripMenuItem_Click");
                KnxDataSet.CommObjectsRow co = w.Data.CommObjects.NewCommObjectsRow();
                co.Name = "Light kitchen"; co.DatapointType = 1;
                w.Data.CommObjects.AddCommObjectsRow(co);
                KnxDataSet.GroupAddressesRow ga = w.Data.GroupAddresses.NewGroupAddressesRow();
                ga.Name = "1/2/3 (Light kitchen)"; ga.GroupNum = 1; ga.IntermediateGroupNum = 2; ga.AddressNum = 3; ga.DatapointType = 1; ga.DataFormat = "1 bit";
                w.Data.GroupAddresses.AddGroupAddressesRow(ga);
                KnxDataSet.CommObjects_GroupAddressesRow link = w.Data.CommObjects_GroupAddresses.NewCommObjects_GroupAddressesRow();
                // The link row uses the keys of the two rows just added, which gives the summary a
                // link count of 1.
                link.CommObject = co.CommObject; link.GroupAddress = ga.GroupAddress; link.Xmit = true;
                w.Data.CommObjects_GroupAddresses.AddCommObjects_GroupAddressesRow(link);
                KnxDataSet.SoundsRow sound = w.Data.Sounds.NewSoundsRow();
                // Six bytes, so the summary reads bell.wav:6.
                sound.Name = "bell.wav"; sound.Data = new byte[] { 82, 73, 70, 70, 1, 2 };
                w.Data.Sounds.AddSoundsRow(sound);

                // The switch and the bulb both go on the first page, and the label goes on a
                // second page.
                KnxDataSwitch sw = (KnxDataSwitch)w.Drop(w.AddPage(), w.Item("Switch"), 10, 10);
                sw.BackColor = Color.Red;
                sw.Text = "Kitchen";
                sw.CommObject = "Light kitchen";
                sw.Value = KnxDataSwitch.OnOff.On;
                w.Drop(w.Page(0), w.Item("Bulb"), 120, 40).Text = "Lamp";
                Control label = w.Drop(w.AddPage(), w.Item("Label"), 50, 60);
                label.Text = "Hello";
                label.ForeColor = Color.Blue;
                // Snapshot taken before any save. Every reopen below is compared against it.
                List<string> project = Shown(w);

                // A new project saved as .sqlite (from the template); opened and at once saved as .sdf; opened again;
                // saved as .sqlite again: each time it comes back whole.
                string sqlite = Files.Temp("house.sqlite"), sdf = Files.Temp("house.sdf"), sqlite2 = Files.Temp("house2.sqlite");
                // The project has no file yet, so Save asks only for a file name.
                Assert.Single(Run(w, "saveToolStripMenuItem_Click", Dialogs.FileName(sqlite)));
                // After the first save, the folder named by SENTIERO_DIR_FILES exists.
                Assert.True(Directory.Exists(KnxProject.SENTIERO_DIR_FILES));
                CloseAndOpen(w, sqlite);

                Assert.Single(Run(w, "saveAsToolStripMenuItem_Click", Dialogs.FileName(sdf)));
                CloseAndOpen(w, sdf);
                Assert.Equal(project, Shown(w));

                Assert.Single(Run(w, "saveAsToolStripMenuItem_Click", Dialogs.FileName(sqlite2)));
                CloseAndOpen(w, sqlite2);
                Assert.Equal(project, Shown(w));
                using (SQLiteConnection c = new SQLiteConnection("Data Source=" + sqlite2))
                {
                    c.Open();
                    // Three rows in Controls: the switch, the bulb and the label. SQLite returns
                    // count(*) as a long, hence 3L.
                    Assert.Equal(3L, new SQLiteCommand("SELECT count(*) FROM Controls", c).ExecuteScalar());
                }
            }
        }

        [Fact]
        public void CloseAndExitAskAsWrittenAndResetTheWorkspace()
        {
            using (new BesideProgram("KnxFiles"))
            using (Window w = new Window())
            {
                // One dropped control makes the project differ from what was saved.
                w.Drop(w.AddPage(), w.Item("Switch"), 10, 10);

                // No Exit control: "No" keeps the project; then Cancel at the save question keeps it too.
                Assert.Equal(new[] { "| Yes No" }, Run(w, "closeToolStripMenuItem_Click", Dialogs.Button(DialogResult.No)));
                // Yes to the missing-Exit question, then Cancel at the save question: two dialogs,
                // and the page stays.
                Assert.Equal(2, Run(w, "closeToolStripMenuItem_Click", Dialogs.Button(DialogResult.Yes), Dialogs.Button(DialogResult.Cancel)).Count);
                Assert.Equal(1, w.Tabs.TabCount);

                // A save that fails (the project file has lost its tables) shows its message, and the close stops.
                string broken = Files.Temp("broken.sdf");
                // The file is first saved successfully and then emptied, so the next save to it
                // fails.
                Assert.Single(Run(w, "saveToolStripMenuItem_Click", Dialogs.FileName(broken)));
                File.WriteAllBytes(broken, new byte[0]);
                // The added page makes the project modified again, so Close asks to save.
                w.AddPage();
                // Three dialogs in order: the missing-Exit question, the save question answered
                // Yes, and the error message closed with OK.
                Assert.Equal(new[] { "| Yes No", "Project Modified|Project Modified Yes No Cancel", "| OK" },
                             Run(w, "closeToolStripMenuItem_Click", Dialogs.Button(DialogResult.Yes), Dialogs.Button(DialogResult.Yes), Dialogs.Button(DialogResult.OK)));
                // Both pages remain, because the failed save stops the close.
                Assert.Equal(2, w.Tabs.TabCount);

                // Closing the window with unsaved changes asks; Cancel keeps it open.
                Dialogs d;
                // Closing the form directly asks a Yes/No/Cancel question of its own.
                using (d = new Dialogs(Dialogs.Button(DialogResult.Cancel)))
                    w.Form.Close();
                Assert.Equal(new[] { "| Yes No Cancel" }, d.Seen);
                Assert.True(w.Form.Visible);

                // Exit, answering No to saving: the workspace is reset and the window closes.
                List<string> seen = Run(w, "exitToolStripMenuItem_Click", Dialogs.Button(DialogResult.Yes), Dialogs.Button(DialogResult.No));
                Assert.Equal(new[] { "| Yes No", "Project Modified|Project Modified Yes No Cancel" }, seen);
                Assert.Equal(0, w.Tabs.TabCount);
                // The Controls and Pages tables are emptied together with the tabs.
                Assert.Equal(0, w.Data.Controls.Count + w.Data.Pages.Count);
                Assert.Equal("", Priv.Get<string>(w.Form, "DbName"));
                Assert.Equal("KnxProject", w.Form.Text);
                // The window is disposed once the reset is finished.
                Assert.True(w.Form.IsDisposed);
            }
        }

        [Fact]
        public void AFailedOpenEmptiesTheProjectAndLaterChangesStillAskToBeSaved()
        {
            using (new BesideProgram("KnxFiles"))
            using (Window w = new Window())
            {
                string notes = Files.Temp("notes.sdf");
                // Plain text under an .sdf name, so the load fails.
                File.WriteAllText(notes, "this is not a database, just text");
                // The file dialog, then the load's error message.
                Assert.Equal("| OK", Run(w, "openToolStripMenuItem_Click", Dialogs.FileName(notes), Dialogs.Button(DialogResult.OK))[1]);
                // After the failed load no file is recorded, and the title is back to its default.
                Assert.Equal("", Priv.Get<string>(w.Form, "DbName"));
                Assert.Equal("KnxProject", w.Form.Text);

                // A page added afterwards is an unsaved change: Close asks, and Cancel keeps it.
                w.AddPage();
                // Only the save question appears here, and Cancel keeps the page.
                Assert.Equal(new[] { "Project Modified|Project Modified Yes No Cancel" },
                             Run(w, "closeToolStripMenuItem_Click", Dialogs.Button(DialogResult.Cancel)));
                Assert.Equal(1, w.Tabs.TabCount);
            }
        }

        [Fact]
        public void ControlSavedToTheLibraryShowsInTheToolboxAndTheLibraryOpens()
        {
            // The library database is copied beside the program, and the window reads it at start.
            using (new BesideProgram("KnxLibrary.sdf"))
            using (Window w = new Window())
            {
                KnxDataSet library = Priv.Get<KnxDataSet>(w.Form, "knxLibraryDataSet");
                // The shipped library starts with a single page, named Page0.
                Assert.Equal(new[] { "Page0" }, library.Pages.Select().Select(r => (string)r["Name"]));

                RTS_TabPage page = w.AddPage();
                Control bulb = w.Drop(page, w.Item("Bulb"), 10, 10);
                bulb.BackColor = Color.Red;
                // A right press on the bulb, sent through the private handler, prepares the copy
                // menu.
                Priv.Call(w.Form, "Control_MouseDown", bulb, new MouseEventArgs(MouseButtons.Right, 1, 3, 3, 0));
                ContextMenuStrip menu = Priv.Get<ContextMenuStrip>(w.Form, "contextMenu_CopyControl");
                // The menu is closed before its item is invoked, so no open menu is left behind.
                menu.Close();
                // Calling the handler with the Save Control item stands in for choosing it from
                // the menu.
                Priv.Call(w.Form, "CM_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().Single(i => i.Name == "Save Control")));
                Silver.UI.ToolBox box = Priv.Get<Silver.UI.ToolBox>(w.Form, "toolBox1");
                // Exactly one toolbox item has a Tag of 100000 or more, and it is the control just
                // saved.
                Silver.UI.ToolBoxItem saved = Enumerable.Range(0, box.TabCount).SelectMany(t => box[t].Items).Single(i => i.Tag >= 100000);
                // Dropping that item gives a red control, so the saved properties travel with it.
                Assert.Equal(Color.Red.ToArgb(), w.Drop(page, saved, 60, 60).BackColor.ToArgb());

                // Close: the library is saved (UpdateKnxLibraryDatabase) and its controls come back in the toolbox.
                List<string> seen = Run(w, "closeToolStripMenuItem_Click", Dialogs.Button(DialogResult.Yes), Dialogs.Button(DialogResult.Yes), Dialogs.Button(DialogResult.No));
                Assert.Equal("DB Library Modified|DB Library Modified Yes No", seen[1]);
                // After the close, exactly one item has a non-negative Tag: the Bulb reloaded from
                // the library.
                Silver.UI.ToolBoxItem item = Enumerable.Range(0, box.TabCount).SelectMany(t => box[t].Items).Single(i => i.Tag >= 0);
                Assert.Equal("Bulb", item.Caption);
                Control copy = w.Drop(w.AddPage(), item, 30, 30);
                Assert.IsType<Bulb>(copy);
                // The copy dropped from the library keeps the red background.
                Assert.Equal(Color.Red.ToArgb(), copy.BackColor.ToArgb());

                // File > open DB library: the library file itself is opened for editing, with the saved control.
                Run(w, "openDBLibraryStripMenuItem_Click", Dialogs.Button(DialogResult.Yes), Dialogs.Button(DialogResult.No));
                // The private flag shows that the library file itself is now the project being
                // edited.
                Assert.True(Priv.Get<bool>(w.Form, "WorkingOnDBLibrary"));
                Assert.Equal("Page0", w.Tabs.TabPages[0].Text);
                Assert.IsType<Bulb>(w.Page(0).Controls.Cast<Control>().Single());
            }
        }

        [Fact]
        public void OpeningAnOldFileMigratesItAndCompactSkipsTheOpenProject()
        {
            string old = Files.Temp("old.sdf"), other = Files.Temp("other.sdf");
            // CreateDb is private and static, so it is called by reflection to make two fresh
            // databases.
            Priv.Call(typeof(KnxProject), "CreateDb", old);
            Priv.Call(typeof(KnxProject), "CreateDb", other);
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + old))
            {
                c.Open();
                // Dropping the column gives old.sdf the schema of an older file.
                new SQLiteCommand("ALTER TABLE Scenes DROP COLUMN DelayInSec", c).ExecuteNonQuery();
            }
            using (new BesideProgram("KnxFiles"))
            using (Window w = new Window())
            {
                // Opening the file adds the missing Scenes.DelayInSec column; no error is shown.
                Assert.Single(Run(w, "openToolStripMenuItem_Click", Dialogs.FileName(old)));
                Assert.True(w.Data.Scenes.Columns.Contains("DelayInSec"));
                using (SQLiteConnection c = new SQLiteConnection("Data Source=" + old))
                {
                    c.Open();
                    Assert.Equal(1L, new SQLiteCommand("SELECT count(*) FROM pragma_table_info('Scenes') WHERE name = 'DelayInSec'", c).ExecuteScalar());
                }

                // The open project is refused; another .sdf is compacted and its old copy kept.
                byte[] before = File.ReadAllBytes(old);
                Run(w, "compactDatabaseToolStripMenuItem_Click", Dialogs.FileName(old), Dialogs.Button(DialogResult.OK));
                Assert.Equal(before, File.ReadAllBytes(old));
                Assert.False(File.Exists(old + ".old"));
                // The other file is compacted. It leaves an .old copy and no .tmp file behind.
                Run(w, "compactDatabaseToolStripMenuItem_Click", Dialogs.FileName(other), Dialogs.Button(DialogResult.OK));
                Assert.True(File.Exists(other + ".old"));
                Assert.False(File.Exists(other + ".tmp"));
                using (SQLiteConnection c = new SQLiteConnection("Data Source=" + other))
                {
                    c.Open();
                    // Checks that ControlTypes still holds its 78 rows after the compact.
                    Assert.Equal(78L, new SQLiteCommand("SELECT count(*) FROM ControlTypes", c).ExecuteScalar());
                }
            }
        }
    }
}
