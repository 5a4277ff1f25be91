namespace MinoNex
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// From Windows Form Designer
    /// </summary>
    public partial class KnxDataSwitch_1007
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxDataSwitch_1007));
            this.SuspendLayout();
            // 
            // KnxDataSwitch_1007
            // 
            this.ImageOff = ((System.Drawing.Icon)(resources.GetObject("$this.ImageOff")));
            this.ImageOn = ((System.Drawing.Icon)(resources.GetObject("$this.ImageOn")));
            this.Name = "KnxDataSwitch_1007";
            this.Size = new System.Drawing.Size(34, 32);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
