/*
 * Adds a CommObject string property with a design-time drop-down editor. The editor fills a
 * ListBox with every current row of the owning control's dataTable, showing the Name column. A
 * double-click or the Return key stores the chosen text and closes the drop-down. EditValue then
 * returns that text, or the previous value if nothing was chosen. Each assignment to CommObject
 * raises CommObjectChanged.
 */
namespace MinoNex{

    /// ////////////////////////////////////
    /// CommObjectManagement
    /// ////////////////////////////////////

    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Drawing.Design;
    using System.ComponentModel.Design.Serialization;
    using System.ComponentModel.Design;
    using System;
    using System.Data;

    public partial class KnxDataGeneric{
        /// <summary>
        /// Backing delegate for CommObjectChanged; it stays null until a handler is added, so the
        /// setter checks it before invoking.
        /// </summary>
        private EventHandler commObjectChangedEventHandlerDelegate;
        private string m_CommObject;

        // This code handles the UI editor "live" assignment //
        public class CommObjectSelector : UITypeEditor{
            /// <summary>
            /// S and Assigned carry the choice from the list handlers back to EditValue, which
            /// reads them after DropDownControl returns.
            /// </summary>
            private string S;
            private bool Assigned;
            private IWindowsFormsEditorService EditorService;

            /// <summary>
            /// DropDown makes the property grid show an arrow button that calls EditValue, which
            /// hosts a control under the cell.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context){
                return UITypeEditorEditStyle.DropDown;

            }

            public override object EditValue(ITypeDescriptorContext context,
                                             IServiceProvider provider,
                                             object value){
                // If no editor service is available, the value is returned unchanged and no list
                // is shown.
                EditorService = (IWindowsFormsEditorService)
                                provider.GetService(typeof(IWindowsFormsEditorService));
                if (EditorService != null){
                    ListBox editor = new ListBox();
                    // An empty filter and sort show all current rows in table order. The cast
                    // means this editor only works on KnxDataGeneric or its subclasses.
                    DataView dv = new DataView(((KnxDataGeneric)context.Instance).dataTable, "",
                                               "", DataViewRowState.CurrentRows);
                    editor.DataSource = dv;
                    editor.DisplayMember = "Name";
                    // Assigned is reset on each edit, so closing the drop-down without choosing
                    // leaves the old value.
                    Assigned = false;
                    editor.ClearSelected();
                    editor.SelectionMode = SelectionMode.One;
                    editor.DoubleClick += new EventHandler(listBox_DoubleClick);
                    editor.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                    // DropDownControl blocks until a handler calls CloseDropDown or the user
                    // dismisses the list, so the code below sees the final choice.
                    EditorService.DropDownControl(editor);
                    // Removing a new delegate works because delegates with the same method and
                    // target compare equal.
                    editor.DoubleClick -= new EventHandler(listBox_DoubleClick);
                    editor.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                    if (Assigned){
                        return S;
                    }
                    return value;

                }
                return value;

            }

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Only Return commits; other keys still reach the ListBox for moving the
                // selection.
                if(e.KeyCode==Keys.Return)
                {
                    // ListBox.Text is the DisplayMember text of the selected item, that is the
                    // row's Name value.
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }

            /// listBox DoubleClick EventHandler
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }

        }// Fine private Class to handle UI assignment of CommObject indexes /////
        /////////////////////////////////////////////////////////////////

        [Browsable(true)]
        public event EventHandler CommObjectChanged{
            add{commObjectChangedEventHandlerDelegate += value;}
            remove{commObjectChangedEventHandlerDelegate -= value;}
        }

        [Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [Category("KnxData")]
        [Description("The CommObject linked.")]
        public string CommObject{
            get{return m_CommObject;}
            set{
                // The value is stored without checking it against the table. The event fires on
                // every assignment, even an unchanged one, and passes null as its args.
                m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null){
                    commObjectChangedEventHandlerDelegate(this, null);
                }
            }// fine setter
        }// fine property
    }
}// fine namespace
