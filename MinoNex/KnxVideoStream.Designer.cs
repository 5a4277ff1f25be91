using System.Windows.Forms;
namespace MinoNex
{
	partial class KnxVideoStream
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.SuspendLayout();
			// 
			// BackgroundImage
			//
			this.BackgroundImage = global::MinoNex.Properties.Resources.SNOW_E_2_COMPUTER___EMAC;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.DoubleBuffered = true;
			// 
			// KnxVideoStream
			// 
			this.Name = "KnxVideoStream";
			this.Size = new System.Drawing.Size(176, 144);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
