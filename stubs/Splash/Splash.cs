// Stand-in for the CSparpSplash splash-screen component: a small working replacement with what the
// program calls. ShowSplash shows a borderless centred picture on the UI thread (before Application.Run);
// Fadeout lowers its opacity step by step on a UI timer and then closes (disposes) it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSparpSplash
{
	public class Splash : Form
	{
		private static Splash m_Instance;
		private Timer m_FadeTimer;

		private Splash(Image image)
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			BackgroundImage = image;
			BackgroundImageLayout = ImageLayout.Stretch;
			ClientSize = image != null ? image.Size : new Size(320, 200);
		}

		/// <summary>The splash shown last, or null before ShowSplash.</summary>
		public static Splash Instance
		{
			get { return m_Instance; }
		}

		public static void ShowSplash(Image image)
		{
			m_Instance = new Splash(image);
			m_Instance.Show();
			m_Instance.Refresh();
		}

		/// <summary>Starts the fade; the form is closed and disposed when it ends (Instance.IsDisposed).</summary>
		public static void Fadeout()
		{
			Splash splash = m_Instance;
			if (splash == null || splash.IsDisposed || splash.m_FadeTimer != null)
				return;
			splash.m_FadeTimer = new Timer();
			splash.m_FadeTimer.Interval = 40;
			splash.m_FadeTimer.Tick += splash.FadeTimer_Tick;
			splash.m_FadeTimer.Start();
		}

		private void FadeTimer_Tick(object sender, EventArgs e)
		{
			if (Opacity > 0.1)
			{
				Opacity -= 0.1;
				return;
			}
			m_FadeTimer.Stop();
			m_FadeTimer.Dispose();
			Close();
		}
	}
}
