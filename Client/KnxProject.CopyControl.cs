using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MinoNex;

namespace Client
{
    public partial class KnxProject : System.Windows.Forms.Form
    {
        /// <summary>
        /// Ends a drag on a page. A control of the page is moved to the drop point (keeping the
        /// grab offset taken in Control_MouseDown). A toolbox item creates a control: built-in
        /// items (negative tag) by their caption, library items (tag = library control id) and
        /// controls saved to the library in this session (tag = project control id +
        /// KnxLibraryNewControlsDisplacementId) by copying their rows with CopyControl.
        /// </summary>
        private void Page_DragDrop(object sender, DragEventArgs e)
        {
            RTS_TabPage page = (RTS_TabPage)sender;
            Point location = page.PointToClient(new Point(e.X, e.Y));

            if (e.Data.GetDataPresent(typeof(Silver.UI.ToolBoxItem)))
            {
                Silver.UI.ToolBoxItem item = (Silver.UI.ToolBoxItem)e.Data.GetData(typeof(Silver.UI.ToolBoxItem));
                if (item.Tag >= 0)
                {
                    bool savedThisSession = item.Tag >= KnxLibraryNewControlsDisplacementId;
                    KnxDataSet source = savedThisSession ? knxDataSet : knxLibraryDataSet;
                    KnxDataSet.ControlsRow row = (source == null) ? null
                        : GetControlsRow_MultiDataset(source, savedThisSession ? item.Tag - KnxLibraryNewControlsDisplacementId : item.Tag);
                    if (row != null)
                    {
                        Control sourceControl = newKnxControl((KnxControlType)row.ControlType);
                        sourceControl.Name = row.Name;
                        CopyControl(source, knxDataSet, page, sourceControl, location, false);
                    }
                }
                else
                {
                    AddNewControl(page, KnxControlTypeParse(item.Caption), location);
                }
                return;
            }

            if (e.Data.GetFormats().Length == 1)
            {
                Control control = e.Data.GetData(e.Data.GetFormats()[0]) as Control;
                if (control != null && control.Parent == page)
                {
                    control.Location = new Point(location.X + OffsetPosition.X, location.Y + OffsetPosition.Y);
                }
            }
        }

        /// <summary>
        /// Creates a control of the given type on the page at the location, with its Controls row
        /// and, through SetControlEvents, its default Properties rows.
        /// </summary>
        private Control AddNewControl(RTS_TabPage page, KnxControlType type, Point location)
        {
            KnxDataSet.PagesRow pageRow = GetPagesRow(page);
            if (pageRow == null)
            {
                MessageBox.Show(GetStringResource("Mesg_Err_PageNotFoundInDB", "Page not found in the database!"));
                return null;
            }
            Control control = newKnxControl(type);
            control.SuspendLayout();
            control.Name = FreeControlName(knxDataSet, control.GetType().Name);
            control.Location = location;

            KnxDataSet.ControlsRow row = knxDataSet.Controls.NewControlsRow();
            row.Page = pageRow.Page;
            row.ControlType = (int)type;
            row.Name = control.Name;
            row.X = location.X;
            row.Y = location.Y;
            row.Width = control.Width;
            row.Height = control.Height;
            knxDataSet.Controls.AddControlsRow(row);

            BindControlTables(control);
            page.Controls.Add(control);
            SetControlEvents(control, true);
            control.ResumeLayout();
            control.BringToFront();
            TemporaryStopControlRefresh = false;
            PropertyGridComboInitialize(tabControl1);
            SelectControlInComboBoxPropertyGrid(control);
            return control;
        }

        /// <summary>
        /// Copies a control's Controls row, Properties rows and scene steps from srcDataSet to
        /// dstDataSet, onto the page of the same name (for the library: that page, else its
        /// first page) at the location, under a free name. Outside the library the copy is also
        /// created on the page. Returns dstDataSet, or null when the control or page is unknown.
        /// </summary>
        private DataSet CopyControl(KnxDataSet srcDataSet, KnxDataSet dstDataSet, RTS_TabPage page, Control control, Point location, bool toLibrary)
        {
            KnxDataSet.ControlsRow srcRow = GetControlsRow_MultiDataset(srcDataSet, control);
            if (srcRow == null || page == null)
                return null;

            KnxDataSet.PagesRow[] pages = (KnxDataSet.PagesRow[])dstDataSet.Pages.Select("Name = '" + page.Name.Replace("'", "''") + "'");
            KnxDataSet.PagesRow pageRow = (pages.Length == 1) ? pages[0] : null;
            if (pageRow == null && toLibrary && dstDataSet.Pages.Count > 0)
                pageRow = dstDataSet.Pages[0];
            if (pageRow == null || dstDataSet.ControlTypes.FindByControlType(srcRow.ControlType) == null)
                return null;

            string prefix = System.Text.RegularExpressions.Regex.Match(srcRow.Name, @"\S*[a-z|A-Z]").ToString();
            KnxDataSet.ControlsRow row = dstDataSet.Controls.NewControlsRow();
            row.Page = pageRow.Page;
            row.ControlType = srcRow.ControlType;
            row.Name = FreeControlName(dstDataSet, prefix);
            row.X = location.X;
            row.Y = location.Y;
            row.Width = srcRow.IsWidthNull() ? control.Width : srcRow.Width;
            row.Height = srcRow.IsHeightNull() ? control.Height : srcRow.Height;
            if (!srcRow.IsCommObjectNull())
            {
                KnxDataSet.CommObjectsRow[] commObjects = (KnxDataSet.CommObjectsRow[])dstDataSet.CommObjects.Select("Name = '" + srcRow.CommObjectsRow.Name.Replace("'", "''") + "'");
                if (commObjects.Length == 1)
                    row.CommObject = commObjects[0].CommObject;
            }
            dstDataSet.Controls.AddControlsRow(row);

            foreach (KnxDataSet.PropertiesRow srcProperty in GetPropertiesRows(srcDataSet, control))
            {
                KnxDataSet.PropertiesRow property = dstDataSet.Properties.NewPropertiesRow();
                CopyRowValues(srcProperty, property);
                property.Control = row.Control;
                dstDataSet.Properties.AddPropertiesRow(property);
            }

            foreach (KnxDataSet.ScenesRow srcScene in (KnxDataSet.ScenesRow[])srcDataSet.Scenes.Select("Control = " + srcRow.Control.ToString()))
            {
                KnxDataSet.GroupAddressesRow[] groupAddresses = (KnxDataSet.GroupAddressesRow[])dstDataSet.GroupAddresses.Select("Name = '" + srcScene.GroupAddressesRow.Name.Replace("'", "''") + "'");
                if (groupAddresses.Length != 1)
                    continue;
                KnxDataSet.ScenesRow scene = dstDataSet.Scenes.NewScenesRow();
                CopyRowValues(srcScene, scene);
                scene.Control = row.Control;
                scene.GroupAddress = groupAddresses[0].GroupAddress;
                dstDataSet.Scenes.AddScenesRow(scene);
            }

            if (!toLibrary && dstDataSet == knxDataSet)
            {
                Control copy = newKnxControl((KnxControlType)row.ControlType);
                copy.SuspendLayout();
                copy.Name = row.Name;
                copy.Location = location;
                copy.Size = new Size(row.Width, row.Height);
                BindControlTables(copy);
                SetControlProperties(knxDataSet, copy, copy);
                SetControlEvents(copy, false);
                page.Controls.Add(copy);
                copy.Size = new Size(row.Width, row.Height);
                copy.ResumeLayout();
                copy.BringToFront();
                TemporaryStopControlRefresh = false;
                PropertyGridComboInitialize(tabControl1);
            }
            return dstDataSet;
        }

        /// <summary>
        /// Copies every column but the primary key from one row into a new row of the same table.
        /// </summary>
        private static void CopyRowValues(DataRow source, DataRow target)
        {
            foreach (DataColumn column in target.Table.Columns)
            {
                if (Array.IndexOf(target.Table.PrimaryKey, column) < 0)
                    target[column.ColumnName] = source[column.ColumnName];
            }
        }

        /// <summary>
        /// The first name prefix + n (n = 0, 1, ...) that no control of the data set has.
        /// </summary>
        private static string FreeControlName(KnxDataSet dataSet, string prefix)
        {
            int n = 0;
            while (dataSet.Controls.Select("Name = '" + (prefix + n.ToString()).Replace("'", "''") + "'").Length > 0)
                n++;
            return prefix + n.ToString();
        }

        /// <summary>
        /// Gives a control the project tables its pickers read, as tabControl1_PageAdded does for
        /// the controls of a loaded page, and its comm object name.
        /// </summary>
        private void BindControlTables(Control control)
        {
            Type type = control.GetType();
            System.Reflection.FieldInfo field = type.GetField("dataTable");
            if (field != null)
            {
                if (control is KnxScene)
                    field.SetValue(control, knxDataSet.Scenes);
                else if (control is KnxGraph)
                    field.SetValue(control, knxDataSet.GroupAddresses);
                else if (control is KnxLink && !(control is KnxSerialTransmit))
                    field.SetValue(control, knxDataSet.Pages);
                else
                    field.SetValue(control, knxDataSet.CommObjects);
            }
            foreach (string name in new string[] { "CommObjects", "groupAddresses" })
            {
                DataTable table = (name == "CommObjects") ? (DataTable)knxDataSet.CommObjects : knxDataSet.GroupAddresses;
                System.Reflection.FieldInfo f = type.GetField(name);
                System.Reflection.PropertyInfo p = type.GetProperty(name);
                if (f != null)
                    f.SetValue(control, table);
                else if (p != null && p.CanWrite)
                    p.SetValue(control, table, null);
            }
            System.Reflection.PropertyInfo commObject = type.GetProperty("CommObject");
            string commObjectName = GetControlCommObjectName(control);
            if (commObject != null && commObject.CanWrite && commObjectName != null)
                commObject.SetValue(control, commObjectName, null);
        }
    }
}
