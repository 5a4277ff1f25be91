/*
 * Runs the .esf import from the window's menu while Dialogs answers each dialog in turn. It then
 * checks the GroupAddresses, CommObjects and link tables the import fills, the group address list
 * window, and the comm object lists that the controls' property editors offer. Answers are queued
 * in the order the import asks: a file picked with Open, the question whether datapoint types are
 * set automatically, typed types for the sizes it asks about, and a closing OK. A repeat import
 * first asks whether the existing data is kept, and the last test follows Cancel, Yes and No.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Client;
using Xunit;

namespace Tests
{
    /// <summary>ETS Data > load .esf file, and ETS Data > show group addresses.</summary>
    public class EtsImportTests
    {
        /// <summary>
        /// Picks the file in Mono's own (managed) open-file dialog as a user would: goes to its folder,
        /// then types its name and presses Open.
        /// </summary>
        static Action<Form> Open(string path)
        {
            return delegate(Form f)
            {
                // Only a plain ComboBox, not a derived type, with the DropDown style is taken as
                // the name box.
                ComboBox name = Dialogs.Find<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                Button open = Dialogs.Find<Button>(f).First(b => b.Text == "Open");
                // The first Open, with a folder in the name box, changes directory. The second,
                // with the bare file name, opens the file.
                name.Text = Path.GetDirectoryName(path);
                open.PerformClick();
                name.Text = Path.GetFileName(path);
                open.PerformClick();
            };
        }

        /// <summary>
        /// Resolved once, from the data folder beside the test assembly.
        /// </summary>
        static readonly string Sample = Files.Data("sample.esf");

        /// <summary>
        /// Each access returns a new delegate that sets that DialogResult.
        /// </summary>
        static Action<Form> Yes { get { return Dialogs.Button(DialogResult.Yes); } }
        static Action<Form> No { get { return Dialogs.Button(DialogResult.No); } }
        static Action<Form> Ok { get { return Dialogs.Button(DialogResult.OK); } }

        /// <summary>
        /// Answers are used in order. Dialogs is disposed once the click returns, so a dialog
        /// beyond the queued answers is cancelled, and nothing is answered after the import.
        /// </summary>
        static void Import(Window w, params Action<Form>[] answers)
        {
            using (new Dialogs(answers))
                Menu(w, "loadEsfFileToolStripMenuItem");
        }

        static void Menu(Window w, string item)
        {
            // PerformClick runs the handler synchronously, modal dialogs included, so the import
            // has finished when it returns.
            Priv.Get<ToolStripMenuItem>(w.Form, item).PerformClick();
        }

        /// <summary>
        /// columns is a comma-separated list with no spaces. Rows are sorted by the first primary
        /// key column, and each becomes its values joined by '|'.
        /// </summary>
        static string[] Rows(DataTable table, string columns)
        {
            string[] names = columns.Split(',');
            return table.Select("", table.PrimaryKey[0].ColumnName).Select(r => string.Join("|", names.Select(n => r[n].ToString()))).ToArray();
        }

        /// <summary>Opens a control's comm-object picker as the property grid does, and returns the names it lists.</summary>
        sealed class Picker : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            readonly Control control;
            string[] listed;

            Picker(Control control) { this.control = control; }

            /// <summary>
            /// The picker passes itself as both the context and the service provider. The
            /// CommObject editor asks GetService for IWindowsFormsEditorService, gets this object
            /// back, and hands its list to DropDownControl, which records the names. listed stays
            /// null if the editor never drops a list down.
            /// </summary>
            public static string[] List(Control control)
            {
                Picker p = new Picker(control);
                PropertyDescriptor property = TypeDescriptor.GetProperties(control)["CommObject"];
                ((UITypeEditor)property.GetEditor(typeof(UITypeEditor))).EditValue(p, p, property.GetValue(control));
                return p.listed;
            }

            public IContainer Container { get { return null; } }
            public object Instance { get { return control; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            /// <summary>
            /// Only the editor service is offered, and any other request gets null.
            /// </summary>
            public object GetService(Type type) { return type == typeof(IWindowsFormsEditorService) ? this : null; }
            public void DropDownControl(Control c)
            {
                // The list's DataSource is a DataView of comm object rows. Its order is the one
                // the editor set, and only the Name column is kept.
                listed = ((DataView)((ListControl)c).DataSource).Cast<DataRowView>().Select(r => (string)r["Name"]).ToArray();
            }
            public void CloseDropDown() { }
            /// <summary>
            /// Any dialog the editor opens instead of a drop-down is cancelled.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
        }

        [Fact]
        public void ImportFillsTablesWindowAndPickers()
        {
            using (Window w = new Window())
            {
                RTS_TabPage page = w.AddPage();
                // Four controls are placed 60 pixels apart, at Y 10, 70, 130 and 190, from the
                // toolbox captions listed.
                Control[] controls = new[] { "Switch", "Increase", "Percentage %", "Temperature" }.Select((c, i) => w.Drop(page, w.Item(c), 10, 10 + 60 * i)).ToArray();

                // Datapoint types automatically: only the 3 and 4 byte addresses are asked for.
                Import(w, Open(Sample), Yes, Dialogs.Type("11"), Dialogs.Type("13"), Ok);

                // Each line is Name, GroupName, IntermediateGroupName, GroupNum,
                // IntermediateGroupNum, AddressNum, DatapointType and DataFormat. 2/2/0 and 2/3/0
                // carry the typed 11 and 13.
                Assert.Equal(new[] {
                    "1/0/1 (Kitchen light)|Lights|Ground floor|1|0|1|1|EIS 1 'Switching' (1 Bit)",
                    "1/0/2 (Living room dimming)|Lights|Ground floor|1|0|2|3|EIS 2 'Dimming - control' (4 Bit)",
                    "1/0/3 (Living room brightness)|Lights|Ground floor|1|0|3|5|Uncertain (1 Byte)",
                    "1/1/0 (Bedroom light)|Lights|First floor|1|1|0|1|EIS 1 'Switching' (1 Bit)",
                    "2/1/0 (Outside temperature)|Heating|Sensors|2|1|0|9|Uncertain (2 Byte)",
                    "2/2/0 (Date)|Heating|Clock|2|2|0|11|Uncertain (3 Byte)",
                    "2/3/0 (Energy counter)|Heating|Meter|2|3|0|13|Uncertain (4 Byte)",
                    "3/0/0 (Message)|Display|Text|3|0|0|16|EIS 15 'Character String' (14 Byte)" },
                    Rows(w.Data.GroupAddresses, "Name,GroupName,IntermediateGroupName,GroupNum,IntermediateGroupNum,AddressNum,DatapointType,DataFormat"));
                // The file's first line (the project name) and the line without tabs (1/0/9) match no pattern and are skipped;
                // so is the line whose address is not a number (1/0/x).
                Assert.Empty(w.Data.GroupAddresses.Select("AddressNum = 9"));
                // There is one comm object per group address, with the same name and datapoint
                // type.
                Assert.Equal(Rows(w.Data.GroupAddresses, "Name,DatapointType"), Rows(w.Data.CommObjects, "Name,DatapointType"));
                // Each link joins the comm object and the group address that share a name.
                Assert.All(w.Data.CommObjects_GroupAddresses.Select(), l => Assert.Equal(((KnxDataSet.CommObjects_GroupAddressesRow)l).CommObjectsRow.Name, ((KnxDataSet.CommObjects_GroupAddressesRow)l).GroupAddressesRow.Name));
                Assert.Equal(8, w.Data.CommObjects_GroupAddresses.Select("Xmit = true").Length);

                // The window opens without a modal loop, which is why no Dialogs scope is needed
                // here and the test closes it itself.
                Menu(w, "showGroupAddressesToolStripMenuItem");
                ShowGroupAdresses window = Application.OpenForms.OfType<ShowGroupAdresses>().Single();
                // Each list row is its sub-item texts joined by '|': address, name, datapoint type
                // and data format.
                string[] listed = Dialogs.Find<ListView>(window).Single().Items.Cast<ListViewItem>()
                    .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                window.Close();
                Assert.Equal(8, listed.Length);
                Assert.Equal("1/0/1|1/0/1 (Kitchen light)|1|EIS 1 'Switching' (1 Bit)", listed[0]);
                // Index 5 is 2/2/0, the sixth address in order.
                Assert.Equal("2/2/0|2/2/0 (Date)|11|Uncertain (3 Byte)", listed[5]);

                // Each picker lists only the objects whose datapoint type fits the control. The
                // switch gets both type 1 objects, and the other controls get one object each, of
                // types 3, 5 and 9.
                Assert.Equal(new[] { "1/0/1 (Kitchen light)", "1/1/0 (Bedroom light)" }, Picker.List(controls[0]));
                Assert.Equal(new[] { "1/0/2 (Living room dimming)" }, Picker.List(controls[1]));
                Assert.Equal(new[] { "1/0/3 (Living room brightness)" }, Picker.List(controls[2]));
                Assert.Equal(new[] { "2/1/0 (Outside temperature)" }, Picker.List(controls[3]));
            }
        }

        [Fact]
        public void AskedDatapointTypesOutsideTheSizeSkipTheLine()
        {
            using (Window w = new Window())
            // 1 byte: 6 (allowed); 2 byte: cancelled; 3 byte: 9 (not one of 10, 11); 4 byte: 14.
            using (Dialogs d = new Dialogs(Open(Sample), No, Dialogs.Type("6"), Dialogs.Button(DialogResult.Cancel), Dialogs.Type("9"), Dialogs.Type("14"), Ok))
            {
                Menu(w, "loadEsfFileToolStripMenuItem");
                // 1/0/1, 1/0/2 and 1/1/0 keep their types without a question. 1/0/3 gets the typed
                // 6 and 2/3/0 the typed 14, while the lines for 2/1/0 and 2/2/0 are dropped.
                Assert.Equal(new[] { "1/0/1 (Kitchen light)|1", "1/0/2 (Living room dimming)|3", "1/0/3 (Living room brightness)|6", "1/1/0 (Bedroom light)|1", "2/3/0 (Energy counter)|14", "3/0/0 (Message)|16" },
                    Rows(w.Data.GroupAddresses, "Name,DatapointType"));
                // Only the six kept addresses get comm objects.
                Assert.Equal(6, w.Data.CommObjects.Rows.Count);
                // The rejected 9 for 2/2/0 brings up a message naming the address, its name and
                // the allowed values.
                Assert.Contains(d.Seen, s => s.StartsWith("Unknown DataPoint Data.|") && s.Contains("2/2/0") && s.Contains("Date") && s.Contains("(10 or 11)"));
            }
        }

        [Fact]
        public void ReimportKeepsOrDropsLinksAsAnswered()
        {
            using (Window w = new Window())
            {
                Control sw = w.Drop(w.AddPage(), w.Item("Switch"), 10, 10);
                Import(w, Open(Sample), Yes, Dialogs.Type("11"), Dialogs.Type("13"), Ok);
                // The object is set through the property descriptor, as the grid would set it.
                TypeDescriptor.GetProperties(sw)["CommObject"].SetValue(sw, "1/1/0 (Bedroom light)");
                Assert.Equal("1/1/0 (Bedroom light)", w.Row(sw).CommObjectsRow.Name);
                // The link rows are saved as text to compare with after the repeat import.
                string[] before = Rows(w.Data.CommObjects_GroupAddresses, "CommObject,GroupAddress,Xmit");

                // Cancel leaves everything; Yes keeps the addresses, objects, links and the control's object.
                Import(w, Dialogs.Button(DialogResult.Cancel));
                // With Yes for keeping, the file is opened and automatic types accepted. No types
                // are typed in this run, and the links and the control's object stay as before.
                Import(w, Yes, Open(Sample), Yes, Ok);
                Assert.Equal(before, Rows(w.Data.CommObjects_GroupAddresses, "CommObject,GroupAddress,Xmit"));
                Assert.Equal("1/1/0 (Bedroom light)", w.Row(sw).CommObjectsRow.Name);

                // No drops them: the control loses its object and the tables are built again from the file.
                Import(w, No, Open(Sample), Yes, Dialogs.Type("10"), Dialogs.Type("15"), Ok);
                // Both the control's property and its row lose the object.
                Assert.Null(TypeDescriptor.GetProperties(sw)["CommObject"].GetValue(sw));
                Assert.True(w.Row(sw).IsCommObjectNull());
                Assert.Equal(new[] { "2/2/0 (Date)|10", "2/3/0 (Energy counter)|15" }, Rows(w.Data.GroupAddresses, "Name,DatapointType").Where(r => r.StartsWith("2/2") || r.StartsWith("2/3")).ToArray());
                // The links are built again, eight in all.
                Assert.Equal(8, w.Data.CommObjects_GroupAddresses.Select().Length);
            }
        }
    }
}
