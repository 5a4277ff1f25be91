using System.Windows.Forms;

namespace Client
{
	/// <summary>
	/// A designer page: the panel that fills one tab of tabControl1 (TabPage.Controls[0]) and holds
	/// the page's controls. It accepts toolbox and control drops.
	/// </summary>
	public class RTS_TabPage : Panel
	{
		public RTS_TabPage()
		{
			DoubleBuffered = true;
			AllowDrop = true;
		}
	}
}
