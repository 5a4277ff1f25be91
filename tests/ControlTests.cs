/*
 * Drives the designer window through its own private handlers to check that controls dropped from
 * the toolbox or added by type get a Controls row and property rows. It also checks that property
 * edits and moves are written to those rows, that a drop on the trash panel deletes them, and that
 * the context menu copies and pastes controls, whole pages and colours. Each test builds a fresh
 * Window and adds a page. It then calls handlers such as Page_DragDrop, or Control_MouseDown
 * followed by CM_ItemClicked, in the order a user's mouse would set them off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client;
using MinoNex;
using Xunit;

namespace Tests
{
    /// <summary>Placing, editing, moving, copying and deleting controls.</summary>
    public class ControlTests
    {
        /// <summary>
        /// Clicks the context-menu item whose Name equals item by calling CM_ItemClicked directly,
        /// so the menu never has to be shown. Single throws when no item, or more than one, has
        /// that name. The menu is closed afterwards so the next step starts with it closed.
        /// </summary>
        static void Menu(Window w, string item)
        {
            ContextMenuStrip menu = Priv.Get<ContextMenuStrip>(w.Form, "contextMenu_CopyControl");
            ToolStripItem clicked = menu.Items.Cast<ToolStripItem>().Single(i => i.Name == item);
            Priv.Call(w.Form, "CM_ItemClicked", menu, new ToolStripItemClickedEventArgs(clicked));
            menu.Close();
        }

        /// <summary>
        /// Sends a right-button mouse-down at (x, y), in the sender's client coordinates, to the
        /// named handler. Copy, Paste and the colour items take their source or target and point
        /// from this call. Any menu the handler opens is closed at once, and Menu then picks the
        /// item without it.
        /// </summary>
        static void RightClick(Window w, object sender, string handler, int x, int y)
        {
            Priv.Call(w.Form, handler, sender, new MouseEventArgs(MouseButtons.Right, 1, x, y, 0));
            Priv.Get<ContextMenuStrip>(w.Form, "contextMenu_CopyControl").Close();
        }

        [Fact]
        public void DroppingAToolboxItemCreatesTheControlAndItsRows()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                // Drop passes (40, 30) as a screen point, so Location and the row's X and Y only
                // match if Page_DragDrop maps it back to the page's own coordinates.
                Control c = w.Drop(page, w.Item("Bulb"), 40, 30);

                Assert.IsType<Bulb>(c);
                Assert.Equal(new Point(40, 30), c.Location);
                KnxDataSet.ControlsRow row = w.Row(c);
                Assert.Equal(new[] { 40, 30 }, new[] { row.X, row.Y });
                Assert.Equal((int)KnxProject.KnxControlType.Bulb, row.ControlType);
                // The row's Page holds the key of the Pages row named Page0, which is the name the
                // first page added to a fresh window gets.
                Assert.Equal(w.Data.Pages.Select("Name = 'Page0'")[0]["Page"], row.Page);
                Assert.NotNull(w.Property(c, "BackColor"));
                Assert.NotNull(w.Property(c, "ImageOn"));
                // Dropping also selects the new control in the property grid.
                Assert.Same(c, w.Grid.SelectedObject);

                // Every toolbox item's caption makes its control and a row of its own.
                Silver.UI.ToolBox box = Priv.Get<Silver.UI.ToolBox>(w.Form, "toolBox1");
                foreach (Silver.UI.ToolBoxItem item in Enumerable.Range(0, box.TabCount).SelectMany(t => box[t].Items).ToList())
                {
                    Control other = w.Drop(page, item, 5, 5);
                    Assert.NotNull(w.Row(other));
                    // Removing the control from the page leaves its Controls row in place, so the
                    // counts below cover the first Bulb plus one row per toolbox item.
                    page.Controls.Remove(other);
                }
                // 31 rows with 31 distinct names. The Bulb caption is dropped twice, once before
                // the loop and once inside it, yet every drop still got a name no other row has.
                Assert.Equal(31, w.Data.Controls.Count);
                Assert.Equal(31, w.Data.Controls.Select().Select(r => (string)r["Name"]).Distinct().Count());
            }
        }

        [Fact]
        public void EveryControlTypeCanBePlacedDrawnAndEditedInTheGrid()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                foreach (KnxDataSet.ControlTypesRow type in w.Data.ControlTypes.Select().Cast<KnxDataSet.ControlTypesRow>().ToList())
                {
                    // AddNewControl takes the type straight from each ControlTypes row, bypassing
                    // the toolbox, so every row of that table is tried.
                    Control c = (Control)Priv.Call(w.Form, "AddNewControl", page, (KnxProject.KnxControlType)type.ControlType, new Point(5, 5));
                    Assert.True(w.Row(c) != null, type.Name);
                    // Bitmap rejects a zero width or height, so a control of zero size is drawn
                    // into a 1-pixel bitmap. The drawing is only checked for not throwing.
                    using (Bitmap bmp = new Bitmap(Math.Max(1, c.Width), Math.Max(1, c.Height)))
                        c.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    w.Grid.SelectedObject = c;
                    // type.Name is the assertion message, so a failure names the control type that
                    // broke.
                    Assert.True(w.Grid.SelectedGridItem != null, type.Name);
                    // A control with its own descriptor (dimmers, PhotoContainer) shows only what it keeps.
                    GridItem root = w.Grid.SelectedGridItem;
                    while (root.Parent != null) root = root.Parent;
                    // The root is found by walking Parent up from the selected item. Anchor must
                    // be absent from every label two levels below that root.
                    if (c is ICustomTypeDescriptor)
                        Assert.DoesNotContain("Anchor", root.GridItems.Cast<GridItem>().SelectMany(g => g.GridItems.Cast<GridItem>()).Select(g => g.Label));
                    page.Controls.Remove(c);
                }
                // One Controls row per ControlTypes row: each placement added exactly one row, and
                // removed controls keep theirs.
                Assert.Equal(w.Data.ControlTypes.Count, w.Data.Controls.Count);
            }
        }

        [Fact]
        public void PropertyEditsLandInTheirRows()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                KnxDataSwitch c = (KnxDataSwitch)w.Drop(page, w.Item("Switch"), 10, 10);
                // A comm object row is added by hand. The control refers to it by its Name, while
                // the control's Controls row stores the object's key.
                KnxDataSet.CommObjectsRow co = w.Data.CommObjects.NewCommObjectsRow();
                co.Name = "Light kitchen";
                co.DatapointType = 1;
                w.Data.CommObjects.AddCommObjectsRow(co);

                // control_Click is the handler a click on a placed control runs, and it puts the
                // control into the grid.
                Priv.Call(w.Form, "control_Click", c, EventArgs.Empty);
                Assert.Same(c, w.Grid.SelectedObject);
                GridItem root = w.Grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;

                // The edits go through the control's own properties rather than the grid, yet each
                // one reaches its Properties or Controls row straight away.
                c.BackColor = Color.Red;
                c.Text = "Kitchen";
                c.CommObject = "Light kitchen";

                // BackColor is stored as the colour's name and its ARGB value joined by a
                // semicolon, which is how the expected text is built here.
                Assert.Equal("Red;" + Color.Red.ToArgb(), w.Property(c, "BackColor").Value);
                Assert.Equal("Kitchen", w.Property(c, "Text").Value);
                // The row stores the key of the comm object named Light kitchen, not the name
                // itself.
                Assert.Equal(co.CommObject, w.Row(c).CommObject);
                // Clearing the name sets the row's column to DBNull rather than leaving the old
                // key.
                c.CommObject = null;
                Assert.True(w.Row(c).IsCommObjectNull());
            }
        }

        [Fact]
        public void MovingAControlUpdatesItsRowAndTheTrashRemovesIt()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                Control c = w.Drop(page, w.Item("Label"), 10, 10);
                // The Controls key is saved now, because after the trash drop the row is gone and
                // the checks can only look for it by this id.
                int id = w.Row(c).Control;

                // DragEventArgs carries screen coordinates, so the target client point is
                // converted first. The data holds the control itself instead of a toolbox item,
                // and the drop moves that control.
                Point screen = page.PointToScreen(new Point(200, 120));
                Priv.Call(w.Form, "Page_DragDrop", page, new DragEventArgs(new DataObject(c), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(new[] { 200, 120 }, new[] { w.Row(c).X, w.Row(c).Y });

                // A drop past the page edge is clamped inside the page.
                screen = page.PointToScreen(new Point(5000, 5000));
                Priv.Call(w.Form, "Page_DragDrop", page, new DragEventArgs(new DataObject(c), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move));
                // For a control 100 wide and 23 high, the expected row is X = 800 - 100 - 2 = 698
                // and Y = 600 - 23 = 577.
                Assert.Equal(800 - c.Width - 2, w.Row(c).X);
                Assert.Equal(600 - c.Height, w.Row(c).Y);

                // Tab 0 is the page just added, and it is selected before the drop on the trash
                // panel.
                w.Tabs.SelectedIndex = 0;
                // panel2_DragDrop takes the dragged control from the DataObject, so the
                // coordinates passed here are all zero.
                Priv.Call(w.Form, "panel2_DragDrop", w.Form, new DragEventArgs(new DataObject(c), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.DoesNotContain(c, page.Controls.Cast<Control>());
                // The drop removes the Controls row and every Properties row keyed to the id saved
                // above.
                Assert.Empty(w.Data.Controls.Select("Control = " + id));
                Assert.Empty(w.Data.Properties.Select("Control = " + id));
            }
        }

        [Fact]
        public void CopyThenPasteGivesASecondControlWithTheCopiedProperties()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                KnxDataSwitch c = (KnxDataSwitch)w.Drop(page, w.Item("Switch"), 10, 10);
                c.BackColor = Color.Blue;

                // Copy takes its source from the last right-click, which here is on the control.
                RightClick(w, c, "Control_MouseDown", 3, 3);
                Menu(w, "Copy");
                // Paste places the copy at the point of the right-click on the page, which is
                // (150, 90).
                RightClick(w, page, "Page_MouseDown", 150, 90);
                Menu(w, "Paste");

                KnxDataSwitch copy = page.Controls.OfType<KnxDataSwitch>().Single(x => x != c);
                Assert.NotEqual(c.Name, copy.Name);
                Assert.Equal(new Point(150, 90), copy.Location);
                // Color.Equals also compares whether a colour is named, so two colours with the
                // same ARGB value can still differ. ToArgb compares only the value.
                Assert.Equal(Color.Blue.ToArgb(), copy.BackColor.ToArgb());
                Assert.Equal(w.Property(c, "BackColor").Value, w.Property(copy, "BackColor").Value);
                // Both controls have the same number of Properties rows, so the paste copied each
                // property row of the source.
                Assert.Equal(w.Data.Properties.Select("Control = " + w.Row(c).Control).Length,
                             w.Data.Properties.Select("Control = " + w.Row(copy).Control).Length);

                // Paste Page onto the page it came from is refused with a message.
                using (Dialogs d = new Dialogs(Dialogs.Button(DialogResult.OK)))
                {
                    RightClick(w, page, "Page_MouseDown", 1, 1);
                    Menu(w, "Paste Page");
                    Assert.Single(d.Seen);
                }
                // The refused paste added nothing: the page still holds only the original and its
                // copy.
                Assert.Equal(2, page.Controls.Count);

                // Paste Page onto a second page copies every control of the source page.
                RightClick(w, page, "Page_MouseDown", 1, 1);
                Menu(w, "Copy");
                RTS_TabPage second = w.AddPage();
                // The second page is the selected tab when the paste onto it happens.
                w.Tabs.SelectedIndex = 1;
                RightClick(w, second, "Page_MouseDown", 1, 1);
                Menu(w, "Paste Page");
                Assert.Equal(2, second.Controls.Count);
                // The two pasted controls add two more rows, making four in all.
                Assert.Equal(4, w.Data.Controls.Count);
            }
        }

        [Fact]
        public void CopyColorPicksThePixelAndPasteColorSetsIt()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                page.BackColor = Color.Green;
                Control c = w.Drop(page, w.Item("Label"), 10, 10);

                // Copy Color reads the colour at (5, 5) on the page. That point is clear of the
                // label at (10, 10), so it shows the page's green background.
                RightClick(w, page, "Page_MouseDown", 5, 5);
                Menu(w, "Copy Color");
                RightClick(w, c, "Control_MouseDown", 1, 1);
                Menu(w, "Paste Color");

                // The colour is compared by ARGB value only, as in the copy test.
                Assert.Equal(Color.Green.ToArgb(), c.BackColor.ToArgb());
            }
        }
    }
}
