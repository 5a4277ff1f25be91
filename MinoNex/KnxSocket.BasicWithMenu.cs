/*
 * Switch control labelled SOCKET that starts Off, with FixedValue and PushType cleared. The
 * constructor creates the component container, then applies these settings between SuspendLayout
 * and ResumeLayout.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MinoNex
{
	public class Socket : KnxDataSwitch 
	{
		private System.ComponentModel.IContainer components = null;

		public Socket()
		{
			InitializeComponent();
			this.SuspendLayout();
			this.Text = "SOCKET";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
