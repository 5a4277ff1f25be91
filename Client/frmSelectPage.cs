using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
	/// <summary>
	/// Lets the user pick one of the pages copied into KnxProject.KnxDataSetCopia. The list keeps the
	/// Pages row order (deleted rows left out), which is the tab order PagesToCopy was taken in, so
	/// PageIndex indexes that array. PageName is "" and PageIndex -1 until a page is chosen.
	/// </summary>
	public class frmSelectPage : Form
	{
		private ListBox m_List;
		private string m_PageName = "";
		private int m_PageIndex = -1;

		public frmSelectPage()
		{
			Text = "Select Page";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(260, 260);

			m_List = new ListBox();
			m_List.SetBounds(12, 12, 236, 196);
			if (KnxProject.KnxDataSetCopia != null)
			{
				foreach (KnxDataSet.PagesRow row in KnxProject.KnxDataSetCopia.Pages.Rows)
				{
					if (row.RowState != DataRowState.Deleted)
						m_List.Items.Add(row.Name);
				}
			}
			if (m_List.Items.Count > 0)
				m_List.SelectedIndex = 0;
			m_List.DoubleClick += delegate { if (m_List.SelectedIndex >= 0) { DialogResult = DialogResult.OK; } };

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(82, 222, 80, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(168, 222, 80, 26);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { m_List, ok, cancel });
		}

		public string PageName
		{
			get { return m_PageName; }
		}

		public int PageIndex
		{
			get { return m_PageIndex; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (DialogResult == DialogResult.OK && m_List.SelectedIndex >= 0)
			{
				m_PageIndex = m_List.SelectedIndex;
				m_PageName = (string)m_List.SelectedItem;
			}
		}
	}
}
