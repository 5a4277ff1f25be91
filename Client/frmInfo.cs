/*
 * Builds a fixed-size dialog whose label joins a fixed title with the name and version read from
 * this assembly.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Client
{
	/// <summary>About box: program name and version (from the assembly) and an OK button.</summary>
	public class frmInfo : Form
	{
		public frmInfo()
		{
			AssemblyName name = typeof(frmInfo).Assembly.GetName();
			Text = "Info";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 120);

			Label label = new Label();
			label.Text = "KnxProject - KNX visualisation designer\r\n" + name.Name + " " + name.Version;
			label.SetBounds(12, 12, 276, 60);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(208, 82, 80, 26);
			// Enter and Esc both press OK, so under ShowDialog the box closes with DialogResult.OK
			// whichever key is used.
			AcceptButton = ok;
			CancelButton = ok;
			Controls.AddRange(new Control[] { label, ok });
		}
	}
}
