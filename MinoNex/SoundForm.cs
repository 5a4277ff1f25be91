using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace MinoNex
{
    /// <summary>
    /// Wave picker used by KnxDataSwitch.WaveSelector. It is opened with the bytes of the current
    /// .wav (or null, or a file name), lets the user choose a .wav file and listen to it, and after
    /// OK reports the chosen file in WaveFilename. Cancel, or OK with nothing chosen, reports null.
    /// </summary>
    public class SoundForm : Form
    {
        private object m_CurrentWave;
        private string m_ChosenFile;
        private string m_WaveFilename;
        private Label lblFile;

        public SoundForm(object currentWave)
        {
            m_CurrentWave = currentWave;
            if (currentWave is string)
                m_ChosenFile = (string)currentWave;

            this.Text = "Sound";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 90);

            lblFile = new Label();
            lblFile.SetBounds(10, 10, 340, 20);
            lblFile.AutoEllipsis = true;
            lblFile.Text = m_ChosenFile != null ? m_ChosenFile : (currentWave != null ? "(current sound)" : "(none)");

            Button btnBrowse = NewButton("Browse...", 10);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            Button btnPlay = NewButton("Play", 95);
            btnPlay.Click += new EventHandler(btnPlay_Click);
            Button btnOk = NewButton("OK", 190);
            btnOk.DialogResult = DialogResult.OK;
            Button btnCancel = NewButton("Cancel", 275);
            btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { lblFile, btnBrowse, btnPlay, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// The chosen .wav file after OK, otherwise null.
        /// </summary>
        public string WaveFilename
        {
            get { return m_WaveFilename; }
        }

        private Button NewButton(string text, int x)
        {
            Button b = new Button();
            b.Text = text;
            b.SetBounds(x, 50, 75, 26);
            return b;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Wave files (*.wav)|*.wav|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_ChosenFile = dlg.FileName;
                    lblFile.Text = m_ChosenFile;
                }
            }
        }

        /// <summary>
        /// Plays the chosen file, else the current sound's bytes. An unplayable file is reported.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            try
            {
                SoundPlayer player;
                if (m_ChosenFile != null)
                    player = new SoundPlayer(m_ChosenFile);
                else if (m_CurrentWave is byte[])
                    player = new SoundPlayer(new MemoryStream((byte[])m_CurrentWave));
                else
                    return;
                player.Play();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            m_WaveFilename = this.DialogResult == DialogResult.OK ? m_ChosenFile : null;
            base.OnFormClosing(e);
        }
    }
}
