/*
 * Tests of the editing tools drive the main window through private handlers and simulated mouse
 * events. They check both the on-screen controls and their data rows through w.Row. Band performs
 * a rubber-band selection, which later alignment, spacing, move and undo steps act on, and Three
 * drops one switch per point. Other tests cover copying and pasting pages, typing a page size,
 * default folders written to a config file and read back when a window starts, view toggles, sound
 * editing through the property grid's editor with EditorHost as its service, and a resource file
 * read at startup. Static state in KnxProject and files beside the program are restored in finally
 * blocks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Client;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Align, spacing and undo/redo; copy and paste of pages; page format; default folders; view toggles; about box; sounds; translations.
    /// </summary>
    public class ToolsTests
    {
        /// <summary>
        /// Left button, one click, no wheel, as each handler here expects.
        /// </summary>
        static MouseEventArgs Mouse(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

        /// <summary>Draws the rubber band from (x1, y1) to (x2, y2) with the left button, as a mouse would.</summary>
        static void Band(Window w, RTS_TabPage page, int x1, int y1, int x2, int y2)
        {
            // Press, a move to the midpoint, a move to the far corner and a release, which covers
            // the rectangle from (x1, y1) to (x2, y2).
            Priv.Call(w.Form, "Page_MouseDown", page, Mouse(x1, y1));
            Priv.Call(w.Form, "Page_MouseMove", page, Mouse((x1 + x2) / 2, (y1 + y2) / 2));
            Priv.Call(w.Form, "Page_MouseMove", page, Mouse(x2, y2));
            Priv.Call(w.Form, "Page_MouseUp", page, Mouse(x2, y2));
        }

        static Control[] Three(Window w, RTS_TabPage page, params Point[] at)
        {
            // One switch per point, whatever the number of points.
            return at.Select(p => w.Drop(page, w.Item("Switch"), p.X, p.Y)).ToArray();
        }

        [Fact]
        public void AlignLeftGivesOneXAndUndoRedoRestore()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                Control[] c = Three(w, page, new Point(60, 40), new Point(110, 150), new Point(160, 260));
                // At (400, 400) this switch lies beyond the band drawn below, so it is never
                // selected.
                Control outside = w.Drop(page, w.Item("Switch"), 400, 400);
                int[] before = c.Select(x => x.Left).ToArray();

                // The band from (20, 20) to (350, 380) contains the three switches at x 60, 110
                // and 160.
                Band(w, page, 20, 20, 350, 380);
                w.Click("verticalLeftToolStripMenuItem_Click");
                // All three take the leftmost Left, 60, and the data row X follows.
                Assert.Equal(new[] { 60, 60, 60 }, c.Select(x => x.Left).ToArray());
                Assert.Equal(new[] { 60, 60, 60 }, c.Select(x => w.Row(x).X).ToArray());
                Assert.Equal(400, outside.Left);

                // Undo restores both the controls and their rows, and Redo applies the alignment
                // again.
                w.Click("UndoToolStripMenuItem_Click");
                Assert.Equal(before, c.Select(x => x.Left).ToArray());
                Assert.Equal(before, c.Select(x => w.Row(x).X).ToArray());
                w.Click("RedoToolStripMenuItem_Click");
                Assert.Equal(new[] { 60, 60, 60 }, c.Select(x => x.Left).ToArray());

                // The toolbar icon for the top edge centres the controls on the topmost one's middle line.
                w.Click("toolStripImageHorizontalTop_Click");
                // A single distinct middle line means the vertical centres are equal. c[0], the
                // topmost at y 40, sets that line at 40 + Height / 2.
                Assert.Single(c.Select(x => x.Top + x.Height / 2).Distinct());
                Assert.Equal(40 + c[0].Height / 2, c[1].Top + c[1].Height / 2);

                // Dragging the band moves the controls inside it; Undo puts them back.
                Priv.Call(w.Form, "Page_MouseDown", page, Mouse(100, 100));
                Priv.Call(w.Form, "Page_MouseMove", page, Mouse(130, 110));
                Priv.Call(w.Form, "Page_MouseUp", page, Mouse(130, 110));
                Assert.Equal(new[] { 90, 90, 90 }, c.Select(x => x.Left).ToArray());
                Assert.Equal(400, outside.Left);
                Assert.Equal(90, w.Row(c[2]).X);
                w.Click("UndoToolStripMenuItem_Click");
                Assert.Equal(new[] { 60, 60, 60 }, c.Select(x => x.Left).ToArray());

                // A press outside the band drops the selection: nothing moves any more.
                Priv.Call(w.Form, "Page_MouseDown", page, Mouse(500, 500));
                Priv.Call(w.Form, "Page_MouseUp", page, Mouse(500, 500));
                w.Click("toolStripImageHorizontalFormAlign_Click");
                Assert.Equal(new[] { 60, 60, 60 }, c.Select(x => x.Left).ToArray());
            }
        }

        [Fact]
        public void SpacingIncreaseDecreaseAndReset()
        {
            using (Window w = new Window())
            {
                // With no page open, V- V+ H- H+ V0 H0 do nothing.
                foreach (string h in new[] { "VDecr", "VIncr", "HDecr", "HIncr", "ResetVerticalDinstance", "ResetHorizontalDinstance" })
                    w.Click(h + "ToolStripMenuItem_Click");

                RTS_TabPage page = w.AddPage();
                // All three are at y 40. From left to right the order is c[1] at 50, c[2] at 150
                // and c[0] at 250, so both gaps start at 100.
                Control[] c = Three(w, page, new Point(250, 40), new Point(50, 40), new Point(150, 40));
                // Gaps are measured in screen order, not in array order.
                Func<int[]> gaps = () => new[] { c[2].Left - c[1].Left, c[0].Left - c[2].Left };
                Band(w, page, 20, 20, 500, 200);

                // Each gap grows by 2, from 100 to 102, while the leftmost control stays at 50.
                w.Click("HIncrToolStripMenuItem_Click");
                Assert.Equal(new[] { 102, 102 }, gaps());
                Assert.Equal(50, c[1].Left);
                // Two decreases take 102 to 98, so each step is 2 pixels.
                w.Click("HDecrToolStripMenuItem_Click");
                w.Click("HDecrToolStripMenuItem_Click");
                Assert.Equal(new[] { 98, 98 }, gaps());

                // After the reset, each control starts one pixel right of the previous one's Right
                // (Left + Width), and the row is updated as well.
                w.Click("ResetHorizontalDinstanceToolStripMenuItem_Click");
                Assert.Equal(c[1].Right + 1, c[2].Left);
                Assert.Equal(c[2].Right + 1, c[0].Left);
                Assert.Equal(c[0].Left, w.Row(c[0]).X);
            }
        }

        [Fact]
        public void PastedPageCarriesItsControls()
        {
            using (Window w = new Window())
            {
                // With no page open, Select and Paste Page says so in a message.
                using (Dialogs d = new Dialogs(Dialogs.Button(DialogResult.OK)))
                {
                    w.Click("selectAndPastePageToolStripMenuItem1_Click");
                    Assert.Single(d.Seen);
                }
                RTS_TabPage page0 = w.AddPage();
                Control sw = w.Drop(page0, w.Item("Switch"), 70, 80);
                w.Drop(page0, w.Item("Switch"), 200, 80);
                RTS_TabPage page1 = w.AddPage();
                // The second page is selected, so it is the paste target.
                w.Tabs.SelectedIndex = 1;
                using (Dialogs d = new Dialogs(Dialogs.Button(DialogResult.OK)))
                {
                    // Nothing has been copied yet, so a message appears and the page stays empty.
                    w.Click("selectAndPastePageToolStripMenuItem1_Click");   // nothing copied yet
                    Assert.NotEmpty(d.Seen);
                }
                Assert.Empty(page1.Controls);

                w.Click("copyAllPagesToolStripMenuItem1_Click");

                using (Dialogs d = new Dialogs(Dialogs.Button(DialogResult.OK)))
                {
                    // The page picker, titled "Select Page", is answered OK, which pastes the
                    // first page's two switches.
                    w.Click("selectAndPastePageToolStripMenuItem1_Click");
                    Assert.StartsWith("Select Page|", d.Seen.Single());
                }
                Assert.Equal(2, page1.Controls.Count);
                // The pasted controls keep their source locations, (70, 80) and (200, 80).
                Assert.Equal(new[] { new Point(70, 80), new Point(200, 80) }, page1.Controls.Cast<Control>().Select(x => x.Location).OrderBy(p => p.X));
                // Page1's key in the Pages table links the two new Controls rows to it.
                int page1Id = (int)w.Data.Pages.Select("Name = 'Page1'")[0]["Page"];
                Assert.Equal(2, w.Data.Controls.Select("Page = " + page1Id).Length);
                Assert.Equal(2, page0.Controls.Count);
                // The source keeps its controls, and the pasted copies get names of their own.
                Assert.DoesNotContain(sw.Name, page1.Controls.Cast<Control>().Select(x => x.Name));

                // Cancelling the page picker pastes nothing.
                using (new Dialogs(Dialogs.Button(DialogResult.Cancel)))
                    w.Click("selectAndPastePageToolStripMenuItem1_Click");
                Assert.Equal(2, page1.Controls.Count);
            }
        }

        static string SizeRow(Window w)
        {
            // The Size row of DbProperties holds the page size as text in Size.ToString's form,
            // such as "{Width=800, Height=480}".
            return (string)w.Data.DbProperties.Select("Name = 'Size'").Single()["Value"];
        }

        [Fact]
        public void PageFormatAndCustomSize()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                // The 800x480 format resizes the open page and writes the Size row. Its menu item
                // is then the only one of the two checked.
                w.Click("x480ToolStripMenuItem_Click");
                Assert.Equal(new Size(800, 480), page.Size);
                Assert.Equal(new Size(800, 480).ToString(), SizeRow(w));
                Assert.True(Priv.Get<ToolStripMenuItem>(w.Form, "x480ToolStripMenuItem").Checked);
                Assert.False(Priv.Get<ToolStripMenuItem>(w.Form, "x600ToolStripMenuItem").Checked);

                TextBox box = Priv.Get<TextBox>(w.Form, "txtPageSize");
                // Set Size enables the text box. Enter in the box applies the value and disables
                // it again.
                w.Click("setSizeToolStripMenuItem_Click");
                Assert.True(box.Enabled);
                // Spaces around the numbers and the dash are accepted: " 640 - 400 " gives
                // 640x400.
                box.Text = " 640 - 400 ";
                Priv.Call(w.Form, "txtPageSize_KeyPress", box, new KeyPressEventArgs('\r'));
                Assert.False(box.Enabled);
                Assert.Equal(new Size(640, 400), page.Size);
                Assert.Equal(new Size(640, 400).ToString(), SizeRow(w));
                Assert.True(Priv.Get<ToolStripMenuItem>(w.Form, "customSizeToolStripMenuItem").Checked);
                // A page added later takes the custom size as well.
                Assert.Equal(new Size(640, 400), w.AddPage().Size);

                // Typing: a letter resets the box to "-"; a second '-' is not taken.
                w.Click("setSizeToolStripMenuItem_Click");
                box.Text = "64";
                KeyPressEventArgs key = new KeyPressEventArgs('x');
                // A letter is refused and the box is reset to "-".
                Priv.Call(w.Form, "txtPageSize_KeyPress", box, key);
                Assert.True(key.Handled);
                Assert.Equal("-", box.Text);
                // The box already holds a "-", so a second '-' is refused.
                key = new KeyPressEventArgs('-');
                Priv.Call(w.Form, "txtPageSize_KeyPress", box, key);
                Assert.True(key.Handled);

                // A malformed size is refused with a message, the box is reset to "-" and stays open.
                foreach (string bad in new[] { "640x400", "-640-400", "640-" })
                {
                    box.Text = bad;
                    using (Dialogs d = new Dialogs(Dialogs.Button(DialogResult.OK)))
                    {
                        Priv.Call(w.Form, "txtPageSize_KeyPress", box, new KeyPressEventArgs('\r'));
                        Assert.NotEmpty(d.Seen);
                    }
                    // After the message the box is reset to "-" and stays enabled, and the page
                    // and the Size row keep 640x400.
                    Assert.Equal("-", box.Text);
                    Assert.True(box.Enabled);
                    Assert.Equal(new Size(640, 400), page.Size);
                    Assert.Equal(new Size(640, 400).ToString(), SizeRow(w));
                }
            }
        }

        /// <summary>Opens a switch's ImageOn picker as the grid does; gives what its file dialog shows.</summary>
        static string ImagePicker(Window w)
        {
            // The property grid is mimicked by taking ImageOn's UITypeEditor and calling EditValue
            // with EditorHost as the service provider.
            Control sw = w.Drop(w.AddPage(), w.Item("Switch"), 50, 50);
            PropertyDescriptor image = TypeDescriptor.GetProperties(sw)["ImageOn"];
            Dialogs d;
            using (d = new Dialogs())
                ((UITypeEditor)image.GetEditor(typeof(UITypeEditor))).EditValue(null, new EditorHost(), image.GetValue(sw));
            // The first entry Dialogs recorded is the editor's file dialog, which reveals the
            // folder it opens on.
            return d.Seen[0];
        }

        [Fact]
        public void DefaultFoldersSurviveARestart()
        {
            // The real config file beside the program is saved here and restored or deleted in
            // finally.
            string cfg = Path.Combine(Application.StartupPath, "SENTIEROCFG.BIN");
            byte[] saved = File.Exists(cfg) ? File.ReadAllBytes(cfg) : null;
            string files = Directory.CreateDirectory(Files.Temp("files")).FullName;
            string images = Directory.CreateDirectory(Files.Temp("images")).FullName;
            try
            {
                // What the two folder dialogs would return, saved as their handlers save it.
                KnxProject.SENTIERO_DIR_FILES = files;
                KnxProject.SENTIERO_IMAGES_FILES = images;
                Assert.True((bool)Priv.Call(typeof(KnxProject), "Save_ConfigData"));
                KnxProject.SENTIERO_DIR_FILES = KnxProject.SENTIERO_IMAGES_FILES = "";

                // A new window reads the config at start, so both statics come back, and the image
                // picker opens in the images folder.
                using (Window w = new Window())
                {
                    Assert.Equal(files, KnxProject.SENTIERO_DIR_FILES);
                    Assert.Equal(images, KnxProject.SENTIERO_IMAGES_FILES);
                    Assert.Contains(Path.GetFileName(images), ImagePicker(w));
                }

                // A saved folder that no longer exists is not taken back.
                Directory.Delete(images);
                KnxProject.SENTIERO_DIR_FILES = KnxProject.SENTIERO_IMAGES_FILES = "";
                Priv.Call(typeof(KnxProject), "Load_ConfigData");
                Assert.Equal(files, KnxProject.SENTIERO_DIR_FILES);
                Assert.Equal("", KnxProject.SENTIERO_IMAGES_FILES);
                using (Window w = new Window())
                {
                    // With no saved images folder, the picker opens on a path containing
                    // KnxImages.
                    Assert.Contains("KnxImages", ImagePicker(w));
                }
            }
            finally
            {
                // The file is put back as it was, or removed if there was none. The statics are
                // cleared for the other tests.
                if (saved != null) File.WriteAllBytes(cfg, saved); else File.Delete(cfg);
                KnxProject.SENTIERO_DIR_FILES = KnxProject.SENTIERO_IMAGES_FILES = "";
            }
        }

        [Fact]
        public void TogglesShowSizeAndAbout()
        {
            using (Window w = new Window())
            {
                SplitContainer props = Priv.Get<SplitContainer>(w.Form, "splitContainer2");
                SplitContainer tools = Priv.Get<SplitContainer>(w.Form, "splitContainer1");
                // Each toggle collapses its panel, and a second click opens it again.
                w.Click("togglePropertiesToolStripMenuItem_Click");
                Assert.True(props.Panel2Collapsed);
                w.Click("togglePropertiesToolStripMenuItem_Click");
                Assert.False(props.Panel2Collapsed);
                w.Click("toggleControlsToolStripMenuItem_Click");
                Assert.True(tools.Panel1Collapsed);
                w.Click("toggleControlsToolStripMenuItem_Click");
                Assert.False(tools.Panel1Collapsed);

                RTS_TabPage page = w.AddPage();
                MinoNex.KnxDataSwitch sw = (MinoNex.KnxDataSwitch)w.Drop(page, w.Item("Switch"), 50, 50);
                // ColorShowSize is set directly. Cancel in the colour dialog then leaves the
                // switch's border colour at Blue.
                Priv.Set(w.Form, "ColorShowSize", Color.Blue);
                using (Dialogs d = new Dialogs(Dialogs.Button(DialogResult.Cancel)))
                {
                    w.Click("colorPickerToolStripMenuItem_Click");   // the dialog opens on the current colour
                    Assert.NotEmpty(d.Seen);
                }
                Assert.Equal(Color.Blue, sw.SizeBorderColor);
                // Show Size switches the outline on with the chosen colour, and a second click
                // switches it off.
                w.Click("ShowSizetoolStripMenuItem_Click");
                Assert.True(sw.ShowSize);
                Assert.Equal(Color.Blue, sw.SizeBorderColor);
                w.Click("ShowSizetoolStripMenuItem_Click");
                Assert.False(sw.ShowSize);

                using (Dialogs d = new Dialogs(Dialogs.Button(DialogResult.OK)))
                {
                    // The about box is the only dialog, and its title starts with "Info".
                    w.Click("informazioniSuSentieroToolStripMenuItem_Click");
                    Assert.StartsWith("Info|", d.Seen.Single());
                }
            }
        }

        /// <summary>
        /// Answers only a request for IWindowsFormsEditorService, returning itself, so editors show
        /// their forms modally through ShowDialog, where Dialogs can answer them. The drop-down
        /// methods do nothing.
        /// </summary>
        sealed class EditorHost : IServiceProvider, IWindowsFormsEditorService
        {
            public object GetService(Type t) { return t == typeof(IWindowsFormsEditorService) ? this : null; }
            public void CloseDropDown() { }
            public void DropDownControl(Control c) { }
            public DialogResult ShowDialog(Form f) { return f.ShowDialog(); }
        }

        /// <summary>Edits the control's Wave in the grid's way: its editor opens SoundForm, where the user picks the file.</summary>
        static void EditWave(Control c, string wav, DialogResult answer)
        {
            PropertyDescriptor wave = TypeDescriptor.GetProperties(c)["Wave"];
            UITypeEditor editor = (UITypeEditor)wave.GetEditor(typeof(UITypeEditor));
            object value;
            // The answers go in turn: click Browse... on SoundForm, give the file name, then close
            // SoundForm with the chosen button.
            using (new Dialogs(f => f.Controls.OfType<Button>().Single(b => b.Text == "Browse...").PerformClick(),
                               Dialogs.FileName(wav), Dialogs.Button(answer)))
                value = editor.EditValue(null, new EditorHost(), wave.GetValue(c));
            // EditValue only returns the new value, so it is written back to the control
            // explicitly.
            wave.SetValue(c, value);
        }

        [Fact]
        public void WaveChosenInSoundFormLandsInSounds()
        {
            string wav = Files.Temp("ding.wav"), other = Files.Temp("dong.wav");
            // Both files start with the bytes of "RIFF" but differ in length, so the rows can be
            // told apart by their data.
            File.WriteAllBytes(wav, new byte[] { 82, 73, 70, 70, 1, 2, 3 });
            File.WriteAllBytes(other, new byte[] { 82, 73, 70, 70, 9 });
            // Mono's file dialog opens on the Desktop folder and, where there is none, first says so in a message.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Records whether the folder was created here, so that only a folder made by this test
            // is removed afterwards.
            bool madeDesktop = !Directory.Exists(desktop);
            Directory.CreateDirectory(desktop);
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                Control sw = w.Drop(page, w.Item("Switch"), 50, 50);
                EditWave(sw, wav, DialogResult.OK);

                // The Sounds row is named by the full file path and holds the file's bytes.
                KnxDataSet.SoundsRow sound = (KnxDataSet.SoundsRow)w.Data.Sounds.Select("Name = '" + wav + "'").Single();
                Assert.Equal(File.ReadAllBytes(wav), sound.Data);
                Assert.Equal(wav, w.Property(sw, "Wave").Value);

                // A second control linking the same file shares the row; replacing one link keeps it.
                Control sw2 = w.Drop(page, w.Item("Switch"), 200, 50);
                EditWave(sw2, wav, DialogResult.OK);
                // The second link to the same path reuses the existing row.
                Assert.Single(w.Data.Sounds.Select("Name = '" + wav + "'"));
                EditWave(sw2, other, DialogResult.OK);
                Assert.Equal(other, w.Property(sw2, "Wave").Value);
                // Replacing sw2's sound keeps the first row, because sw still uses it.
                Assert.Single(w.Data.Sounds.Select("Name = '" + wav + "'"));
                Assert.Single(w.Data.Sounds.Select("Name = '" + other + "'"));

                // Once no other control uses it, a replaced sound is removed.
                EditWave(sw, other, DialogResult.OK);
                Assert.Empty(w.Data.Sounds.Select("Name = '" + wav + "'"));
                Assert.Single(w.Data.Sounds.Select("Name = '" + other + "'"));
            }
            File.Delete(wav);
            File.Delete(other);
            if (madeDesktop) Directory.Delete(desktop);
        }

        [Fact]
        public void TranslationFileChangesTexts()
        {
            string file = Path.Combine(Application.StartupPath, "AllRes_Sentiero.resources");
            using (ResourceWriter writer = new ResourceWriter(file))
            {
                // Three entries: one string resource and two control texts keyed by form and
                // control name.
                writer.AddResource("Text_Context_Copy", "Copia");
                writer.AddResource("KnxProject.toolStripMenuItem1.Text", "Archivio");
                writer.AddResource("KnxProject.AddPage.Text", "Nuova");
            }
            try
            {
                using (Window w = new Window())
                {
                    // A key that is present gives the translation, and a missing key gives the
                    // default passed in.
                    Assert.Equal("Copia", KnxProject.GetStringResource("Text_Context_Copy", "Copy"));
                    Assert.Equal("Paste", KnxProject.GetStringResource("Text_Context_Paste", "Paste"));
                    ContextMenuStrip menu = Priv.Get<ContextMenuStrip>(w.Form, "contextMenu_CopyControl");
                    // Item 2 of the control's context menu is its Copy entry, now showing the
                    // translated text.
                    Assert.Equal("Copia", menu.Items[2].Text);
                    Assert.Equal("Archivio", Priv.Get<ToolStripMenuItem>(w.Form, "toolStripMenuItem1").Text);
                    Assert.Equal("Nuova", Priv.Get<Button>(w.Form, "AddPage").Text);
                }
            }
            finally
            {
                File.Delete(file);
                // The cached resource manager is cleared, so later windows in the same run do not
                // keep these texts.
                KnxProject.STR_ResManager = null;
            }
        }
    }
}
