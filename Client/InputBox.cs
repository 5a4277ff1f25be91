using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
	/// <summary>
	/// Modal prompt with one text field. Input holds the field's text before and after Show; Show
	/// returns OK or Cancel.
	/// </summary>
	public class InputBox : Form
	{
		private Label m_Prompt;
		private TextBox m_Info;
		private TextBox m_Input;
		private Button m_Ok;
		private Button m_Cancel;
		private bool m_ShowInfo = false;

		public InputBox()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			m_Prompt = new Label();
			m_Prompt.AutoSize = true;
			m_Prompt.MaximumSize = new Size(420, 0);
			m_Prompt.Location = new Point(12, 12);
			m_Info = new TextBox();
			m_Info.ReadOnly = true;
			m_Info.Visible = false;
			m_Input = new TextBox();
			m_Ok = new Button();
			m_Ok.Text = "OK";
			m_Ok.DialogResult = DialogResult.OK;
			m_Cancel = new Button();
			m_Cancel.Text = "Cancel";
			m_Cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = m_Ok;
			CancelButton = m_Cancel;
			Controls.AddRange(new Control[] { m_Prompt, m_Info, m_Input, m_Ok, m_Cancel });
		}

		public string Input
		{
			get { return m_Input.Text; }
			set { m_Input.Text = value; }
		}

		public DialogResult Show(string prompt)
		{
			return Show(prompt, "");
		}

		public DialogResult Show(string prompt, string caption)
		{
			Text = caption;
			return ShowPrompt(prompt);
		}

		/// <summary>
		/// Shows info read-only above the field (so it can be copied), limits the entry to maxLength
		/// characters and, with upperCase, turns what is typed into capitals.
		/// </summary>
		public DialogResult Show(string prompt, string info, int maxLength, bool upperCase)
		{
			m_Info.Text = info;
			m_Info.Visible = m_ShowInfo = true;
			m_Input.MaxLength = maxLength;
			m_Input.CharacterCasing = upperCase ? CharacterCasing.Upper : CharacterCasing.Normal;
			return ShowPrompt(prompt);
		}

		private DialogResult ShowPrompt(string prompt)
		{
			m_Prompt.Text = prompt;
			int width = Math.Max(300, m_Prompt.PreferredSize.Width + 24);
			int y = m_Prompt.Top + m_Prompt.PreferredSize.Height + 10;
			if (m_ShowInfo)
			{
				m_Info.SetBounds(12, y, width - 24, m_Info.Height);
				y += m_Info.Height + 6;
			}
			m_Input.SetBounds(12, y, width - 24, m_Input.Height);
			y += m_Input.Height + 12;
			m_Cancel.SetBounds(width - 12 - 80, y, 80, 26);
			m_Ok.SetBounds(m_Cancel.Left - 6 - 80, y, 80, 26);
			ClientSize = new Size(width, y + 26 + 12);
			ActiveControl = m_Input;
			m_Input.SelectAll();
			return ShowDialog();
		}
	}
}
