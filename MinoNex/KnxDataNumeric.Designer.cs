namespace MinoNex
{
    partial class KnxDataNumeric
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
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.FarSecond = new System.Windows.Forms.PictureBox();
            this.Second = new System.Windows.Forms.PictureBox();
            this.FarFirst = new System.Windows.Forms.PictureBox();
            this.First = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarSecond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Second)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.First)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new System.Drawing.Point(5, 95);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(30, 190);
            this.trackBar1.TabIndex = 13;
            this.trackBar1.TickFrequency = 5;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            this.trackBar1.Click += new System.EventHandler(this.trackBar1_Click);
            this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
            // 
            // FarSecond
            // 
            this.FarSecond.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.FarSecond.Image = global::MinoNex.Properties.Resources.dimmer_top_small1;
            this.FarSecond.Location = new System.Drawing.Point(5, 5);
            this.FarSecond.Name = "FarSecond";
            this.FarSecond.Size = new System.Drawing.Size(30, 30);
            this.FarSecond.TabIndex = 14;
            this.FarSecond.TabStop = false;
            this.FarSecond.Click += new System.EventHandler(this.FarSecond_Click);
            this.FarSecond.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FarSecond_MouseDown);
            // 
            // Second
            // 
            this.Second.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Second.Image = global::MinoNex.Properties.Resources.dimmer_add_small1;
            this.Second.Location = new System.Drawing.Point(5, 35);
            this.Second.Name = "Second";
            this.Second.Size = new System.Drawing.Size(30, 30);
            this.Second.TabIndex = 15;
            this.Second.TabStop = false;
            this.Second.Click += new System.EventHandler(this.Second_Click);
            this.Second.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Second_MouseDown);
            // 
            // FarFirst
            // 
            this.FarFirst.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.FarFirst.Image = global::MinoNex.Properties.Resources.dimmer_bottom_small1;
            this.FarFirst.Location = new System.Drawing.Point(5, 315);
            this.FarFirst.Name = "FarFirst";
            this.FarFirst.Size = new System.Drawing.Size(30, 30);
            this.FarFirst.TabIndex = 16;
            this.FarFirst.TabStop = false;
            this.FarFirst.Click += new System.EventHandler(this.FarFirst_Click);
            this.FarFirst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FarFirst_MouseDown);
            // 
            // First
            // 
            this.First.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.First.Image = global::MinoNex.Properties.Resources.dimmer_rem_small1;
            this.First.Location = new System.Drawing.Point(5, 285);
            this.First.Name = "First";
            this.First.Size = new System.Drawing.Size(30, 30);
            this.First.TabIndex = 17;
            this.First.TabStop = false;
            this.First.Click += new System.EventHandler(this.First_Click);
            this.First.MouseDown += new System.Windows.Forms.MouseEventHandler(this.First_MouseDown);
            // 
            // KnxDataNumeric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.FarSecond);
            this.Controls.Add(this.Second);
            this.Controls.Add(this.FarFirst);
            this.Controls.Add(this.First);
            this.Controls.Add(this.trackBar1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "KnxDataNumeric";
            this.Size = new System.Drawing.Size(38, 348);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarSecond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Second)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.First)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox FarSecond;
        private System.Windows.Forms.PictureBox Second;
        private System.Windows.Forms.PictureBox FarFirst;
        private System.Windows.Forms.PictureBox First;
        private System.Windows.Forms.TrackBar trackBar1;

    }
}
