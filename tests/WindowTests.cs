/*
 * Exercises the client's startup and its page handling, reaching private fields and methods by
 * name through Priv and answering modal prompts through Dialogs. The first test runs Main on the
 * test thread while a timer waits for the main form to appear, records its menus and toolbox, and
 * closes it so Main returns. It then stores a password in the config file, checks how many prompts
 * each run of Main shows, and finally puts the file back. The second test checks that the tab
 * strip and the Pages table stay in step through adds, renames and removes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client;
using Xunit;

namespace Tests
{
    /// <summary>The program starts, and pages are added, renamed and removed.</summary>
    public class WindowTests
    {
        [Fact]
        public void MainOpensTheWindowOrStopsAtARefusedLicence()
        {
            // The tick handler fills these; if the form never shows, they stay null or zero and
            // the asserts below fail.
            string[] menus = null, fileItems = null, tabs = null;
            int items = 0;
            // A Windows Forms timer ticks on the thread that runs Main's message loop, so the
            // handler can read the form's controls while Main is blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                KnxProject form = Application.OpenForms.OfType<KnxProject>().FirstOrDefault();
                // Ticks every 100 ms until the form is visible and the splash screen has been
                // disposed.
                if (form == null || !form.Visible || !CSparpSplash.Splash.Instance.IsDisposed) return;
                timer.Stop();
                MenuStrip menu = Priv.Get<MenuStrip>(form, "menuStrip1");
                menus = menu.Items.Cast<ToolStripItem>().Take(5).Select(i => i.Text).ToArray();
                fileItems = ((ToolStripMenuItem)menu.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Silver.UI.ToolBox box = Priv.Get<Silver.UI.ToolBox>(form, "toolBox1");
                tabs = Enumerable.Range(0, box.TabCount).Select(t => box[t].Caption).ToArray();
                items = Enumerable.Range(0, box.TabCount).Sum(t => box[t].Items.Count);
                // Closing the main form ends the message loop, so the call to Main below returns.
                form.Close();
            };
            timer.Start();
            Priv.Call(typeof(KnxProject), "Main");
            timer.Dispose();

            Assert.Equal(new[] { "File", "ETS Data", "Formato", "Instruments", "?" }, menus);
            Assert.Equal(new[] { "Open", "Save", "Save As", "Close", "Open DB Library", "Default Folder for Files", "Default Folder for Images", "Exit" }, fileItems);
            Assert.Equal(new[] { "Datatype 1", "Datatype 3", "Datatype 5", "Datatype 9", "Not Konnex" }, tabs);
            // The total of items over every toolbox tab.
            Assert.Equal(30, items);

            // A stored 12-character password that fails the check brings the prompt; Cancel, or a
            // wrong password and its message, stop the program: Main returns without an exception.
            string cfg = Path.Combine(Application.StartupPath, "SENTIEROCFG.BIN");
            // Keeps the existing file so the finally block can restore it, or delete it if there
            // was none.
            byte[] saved = File.Exists(cfg) ? File.ReadAllBytes(cfg) : null;
            try
            {
                Priv.Set(typeof(KnxProject), "m_ApplicationPassword", "ZZZZZZZZZZZZ");
                // Writes the password into the config file, so the next Main finds it stored.
                Priv.Call(typeof(KnxProject), "Save_ConfigData");
                // Each array holds the answers, in order, for the dialogs that one run of Main
                // shows.
                foreach (Action<Form>[] answers in new[] { new[] { Dialogs.Button(DialogResult.Cancel) },
                    new[] { Dialogs.Type("ZZZZZZZZZZZZ"), Dialogs.Button(DialogResult.OK) } })
                {
                    using (Dialogs d = new Dialogs(answers))
                    {
                        Priv.Call(typeof(KnxProject), "Main");
                        // Main must show exactly as many dialogs as there are answers queued.
                        Assert.Equal(answers.Length, d.Seen.Count);
                    }
                }
            }
            finally
            {
                if (saved != null) File.WriteAllBytes(cfg, saved); else File.Delete(cfg);
                // Clears the static password so later tests start without one.
                Priv.Set(typeof(KnxProject), "m_ApplicationPassword", "");
            }
        }

        [Fact]
        public void PagesAreAddedRenamedAndRemoved()
        {
            using (Window w = new Window())
            {
                // Each added page is named Page plus the lowest free number: Page0, then Page1.
                w.AddPage();
                w.AddPage();
                Assert.Equal(new[] { "Page0", "Page1" }, w.Tabs.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
                Assert.Equal(new[] { "Page0", "Page1" }, w.Data.Pages.Select().Select(r => (string)r["Name"]).ToArray());

                // Renaming acts on the selected tab.
                w.Tabs.SelectedIndex = 1;
                using (new Dialogs(Dialogs.Type("Kitchen")))
                    w.Click("RenamePage_Click");
                Assert.Equal("Kitchen", w.Tabs.TabPages[1].Text);
                Assert.Equal("Kitchen", w.Page(1).Name);
                // The table row is renamed too, and exactly one row now has the name.
                Assert.Single(w.Data.Pages.Select("Name = 'Kitchen'"));

                // A name already taken leaves the page as it was.
                using (new Dialogs(Dialogs.Type("Page0")))
                    w.Click("RenamePage_Click");
                Assert.Equal("Kitchen", w.Tabs.TabPages[1].Text);

                // The lowest free number is reused.
                w.Tabs.SelectedIndex = 0;
                w.Click("RemovePage_Click");
                Assert.Equal(new[] { "Kitchen" }, w.Tabs.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
                Assert.Empty(w.Data.Pages.Select("Name = 'Page0'"));
                w.AddPage();
                // The reused Page0 is added after Kitchen, at index 1.
                Assert.Equal("Page0", w.Tabs.TabPages[1].Text);

                // The name list keeps "Kitchen" after a rename to "Kit": a click on that page finds only a
                // longer name and returns without selecting one.
                using (new Dialogs(Dialogs.Type("Kit")))
                    w.Click("RenamePage_Click");
                ComboBox names = Priv.Get<ComboBox>(w.Form, "comboBox_PropertyGrid");
                Assert.Equal("Kitchen", names.Items[0]);
                // Runs on a background thread, so a hang fails the Join below instead of blocking
                // the test run.
                System.Threading.Thread click = new System.Threading.Thread(() => Priv.Call(w.Form, "Page_Click", w.Page(0), EventArgs.Empty)) { IsBackground = true };
                click.Start();
                Assert.True(click.Join(10000));
                Assert.Equal(0, names.SelectedIndex);
            }
        }
    }
}
