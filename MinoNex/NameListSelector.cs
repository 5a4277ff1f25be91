/*
 * Shows a control's data table as a list box in a property-grid drop-down and turns the user's
 * pick into the new property value. EditValue builds the list and then blocks in DropDownControl
 * until the drop-down closes. The two handlers record the picked text in S, set Assigned and close
 * the drop-down, after which EditValue returns that text or the unchanged value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MinoNex
{
    /// <summary>
    /// Drop-down editor listing the Name column of a control's data table, optionally filtered
    /// (e.g. "DatapointType=3"). Return or a double-click picks the row; any other way of closing
    /// keeps the current value. Subclasses say which table of the edited control to use.
    /// </summary>
    public abstract class NameListSelector : UITypeEditor
    {
        /// <summary>
        /// S and Assigned carry the pick from the event handlers back to EditValue; EditorService
        /// is kept so the handlers can close the drop-down.
        /// </summary>
        private string S;
        private bool Assigned;
        private IWindowsFormsEditorService EditorService;

        protected abstract DataTable TableOf(object instance);

        protected virtual string Filter
        {
            // An empty filter lists every current row.
            get { return ""; }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            DataTable table = context == null ? null : TableOf(context.Instance);
            // Without an editor service or a table, nothing is shown and the old value is
            // returned, for example when context is null.
            if (EditorService == null || table == null)
                return value;

            ListBox listBox = new ListBox();
            listBox.DataSource = new DataView(table, Filter, "", DataViewRowState.CurrentRows);
            listBox.DisplayMember = "Name";
            // Reset before each drop-down so that a pick from an earlier edit cannot be returned.
            Assigned = false;
            listBox.ClearSelected();
            listBox.SelectionMode = SelectionMode.One;
            listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
            listBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
            EditorService.DropDownControl(listBox);
            // The handlers are detached once DropDownControl returns, so this list box no longer
            // calls back into the editor.
            listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
            listBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
            return Assigned ? S : value;
        }

        private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                listBox_DoubleClick(sender, e);
        }

        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            // With DisplayMember set to "Name", the list box's Text is the Name of the selected
            // row.
            S = ((ListBox)sender).Text;
            Assigned = true;
            EditorService.CloseDropDown();
        }
    }
}
