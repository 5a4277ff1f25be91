/*
 * Nine-digit counter control whose CommObject is picked in the designer from a drop-down list. The
 * nested editor builds a ListBox over the rows of the instance's dataTable whose DatapointType is
 * 12, shows it through the editor service and waits until the drop-down closes. A double-click or
 * the Return key copies the selected row's Name into shared fields and closes the list. EditValue
 * then returns that name, or the previous value if nothing was picked. DecimalPosition keeps
 * working but is hidden from the property grid.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Data;
using MinoNex.Properties;



namespace MinoNex.CounterLib
{
    public class KnxCounter_12001 : KnxCounter
    {
        #region Metodi standard

        public KnxCounter_12001()
        {
            this.Name = "KnxCounter_12001";
            this.DigitCount = 9;
        }

        /// <summary>
        /// Redeclared with new only to hide it from the property grid; reads and writes still go to
        /// the base property.
        /// </summary>
        [Browsable(false)]
        public new int DecimalPosition
        {
            get
            {
                return base.DecimalPosition;               
            }
            set
            {
                base.DecimalPosition = value;
            }
        }


        /// <summary>
        /// Redeclared so the designer edits it with CommObjectSelector_3007; the chosen name is
        /// stored by the base property.
        /// </summary>
        [
        Category("KnxData"),
        Browsable(true),
        Description("The CommObject linked."),
        Editor(typeof(KnxCounter_12001.CommObjectSelector_3007), typeof(UITypeEditor)),
        ]
        public new string CommObject
        {
            get
            {
                return base.CommObject;
            }
            set
            {
                base.CommObject = value;
            }
        }
        

        //---------------------------------

        public class CommObjectSelector_3007 : UITypeEditor
        {
            /// <summary>
            /// S and Assigned carry the pick from the ListBox handlers back to EditValue. S is
            /// never cleared, but a stale S is not returned because Assigned is reset at the start
            /// of each session.
            /// </summary>
            private string S;
            private bool Assigned;
            private IWindowsFormsEditorService EditorService;

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // If the host gives no editor service, the else branch returns the value unchanged
                // and no list is shown.
                this.EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    ListBox listBox1 = new ListBox();
                    // Only current rows with DatapointType 12 are listed. The cast means the
                    // edited component must be a KnxCounter, otherwise an InvalidCastException is
                    // thrown.
                    DataView dv1 = new DataView(((KnxCounter)context.Instance).dataTable, "DatapointType=12", "", DataViewRowState.CurrentRows);
                    listBox1.DataSource = dv1;
                    listBox1.DisplayMember = "Name";

                    // Cleared before the list is shown, so closing it without a pick returns the
                    // old value and not an earlier session's S.
                    Assigned = false;
                    listBox1.ClearSelected();

                    listBox1.SelectionMode = SelectionMode.One;
                    listBox1.DoubleClick += new EventHandler(listBox_DoubleClick);
                    listBox1.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // This call waits until a handler calls CloseDropDown or the drop-down is
                    // dismissed.
                    EditorService.DropDownControl(listBox1);
                    // The handlers are detached once the list has closed.
                    listBox1.DoubleClick -= new EventHandler(listBox_DoubleClick);
                    listBox1.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // For example, double-clicking a row named "Counter1" returns "Counter1".
                    // Closing the list any other way leaves Assigned false, so the original value
                    // is kept.
                    if (Assigned)
                    {
                        return S;
                    }
                    else
                    {
                        return value;
                    }
                }
                else
                    return value;
            }


			/// <summary>
			/// Only Return commits a pick; other keys are left to the ListBox.
			/// </summary>
			private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					ListBox lb = (ListBox)sender;
					// The ListBox Text is the selected row's Name column, because DisplayMember is
					// set to Name.
					S = lb.Text;
					Assigned = true;
					EditorService.CloseDropDown();
				}
			}

            /// <summary>
            /// A double-click commits the selected row in the same way as Return.
            /// </summary>
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                ListBox lb = (ListBox)sender;
                S = lb.Text;
                Assigned = true;
                EditorService.CloseDropDown();

            }

        }

        #endregion

    }
}
