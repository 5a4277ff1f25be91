/*
 * Set-point push button derived from KnxSetPoint, configured with Direction Decrease, an empty
 * caption and an off image taken from the project resources. CommObject and TxCommObject are
 * redeclared so the designer edits both with a drop-down. That list shows the instance's dataTable
 * rows whose DatapointType is 14. The editor returns the Name chosen by double-click or Return,
 * and the previous value otherwise.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Data;
using FormsUtils;
using MinoNex.Properties;


namespace MinoNex
{
	public class KnxSetPoint_14 : KnxSetPoint
	{


		#region "Windows Form Designer generated code "

		/// <summary>
		/// Created in InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
        {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
		}


		#endregion
        public KnxSetPoint_14() : base() {
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			// Groups the settings below into one layout pass.
			this.SuspendLayout();
            this.Text = "";
            FixedValue = false;
            // PushType true is the value that SwitchButtonConverter shows as "Button".
            PushType = true;
            // Starts in the Off state; only ImageOff is replaced here.
            Value = KnxDataSwitch.OnOff.Off;
            ImageOff = MinoNex.Properties.Resources.down_azzurro;
            this.Name = "KnxSetPoint_14";
            Direction = enumDirection.Decrease;
            this.ResumeLayout();
		}


        /// <summary>
        /// Both properties store their value through the base; the attributes only change how they
        /// are edited in the grid.
        /// </summary>
        [
        Category("KnxData"),
        Editor(typeof(CommObjectSelector_SetPoint_14), typeof(UITypeEditor)),
        Browsable(true),
        Description("The CommObject linked.")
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


        [
        Editor(typeof(CommObjectSelector_SetPoint_14), typeof(UITypeEditor)),
        Browsable(true),
        Category("KnxData"),
        Description("The CommObject linked.")
        ]
        public new string TxCommObject
        {
            get
            {
                return base.TxCommObject;
            }
            set
            {
                base.TxCommObject = value;
            }
        }

        /// <summary>
        /// Drop-down editor shared by CommObject and TxCommObject.
        /// </summary>
        public class CommObjectSelector_SetPoint_14 : UITypeEditor
        {
            /// <summary>
            /// S and Assigned carry the pick from the ListBox handlers to EditValue.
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
                // A null service means no drop-down can be shown, so value comes back unchanged.
                this.EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (EditorService != null)
                {
                    ListBox listBox1 = new ListBox();
                    // The cast requires the edited component to be a KnxDataSwitch, otherwise an
                    // InvalidCastException is thrown. The filter keeps current rows with
                    // DatapointType 14.
                    DataView dv1 = new DataView(((KnxDataSwitch)context.Instance).dataTable, "DatapointType=14", "", DataViewRowState.CurrentRows);
                    listBox1.DataSource = dv1;
                    listBox1.DisplayMember = "Name";
                    // Reset so that closing the list without a pick keeps the old value.
                    this.Assigned = false;
                    listBox1.ClearSelected();

                    listBox1.SelectionMode = SelectionMode.One;
                    listBox1.DoubleClick += new EventHandler(this.listBox_DoubleClick);
                    listBox1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
                    // Waits until the drop-down is closed by a handler or dismissed.
                    EditorService.DropDownControl(listBox1);
                    listBox1.DoubleClick -= new EventHandler(this.listBox_DoubleClick);
                    listBox1.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
                    // For example, a double-click or Return on a row named "SetPoint1" returns
                    // "SetPoint1".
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
            /// Only Return commits; other keys are left to the ListBox.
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
            /// A double-click commits the selected row.
            /// </summary>
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                ListBox lb = (ListBox)sender;
                S = lb.Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }

        }
    }
}
