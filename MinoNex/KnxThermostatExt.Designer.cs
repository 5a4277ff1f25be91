namespace MinoNex
{
	partial class KnxThermostatExt
	{
		#region Codice generato da Progettazione componenti

		/// <summary> 
		/// Pulire le risorse in uso.
		/// </summary>
		/// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Codice generato da Progettazione componenti

		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxThermostatExt));
			this.label1 = new System.Windows.Forms.Label();
			this.chbRangeEnable = new System.Windows.Forms.CheckBox();
			this.btnSet = new System.Windows.Forms.Button();
			this.ImbUp = new MinoNex.KnxDataSwitch();
			this.ImbDown = new MinoNex.KnxDataSwitch();
			this.cntTemperatureSet = new MinoNex.CounterLib.KnxCounter();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 19);
			this.label1.TabIndex = 5;
			this.label1.Text = "Thermostat";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
			// 
			// chbRangeEnable
			// 
			this.chbRangeEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chbRangeEnable.Font = new System.Drawing.Font("Tahoma", 9F);
			this.chbRangeEnable.ForeColor = System.Drawing.Color.Black;
			this.chbRangeEnable.Location = new System.Drawing.Point(7, 27);
			this.chbRangeEnable.Name = "chbRangeEnable";
			this.chbRangeEnable.Size = new System.Drawing.Size(64, 21);
			this.chbRangeEnable.TabIndex = 23;
			this.chbRangeEnable.Text = "Abilita";
			this.chbRangeEnable.Click += new System.EventHandler(this.KnxThermostatExt2_Click);
			this.chbRangeEnable.CheckedChanged += new System.EventHandler(this.chbRangeEnable_CheckedChanged);
			// 
			// btnSet
			// 
			this.btnSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.btnSet.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSet.ForeColor = System.Drawing.Color.Black;
			this.btnSet.Location = new System.Drawing.Point(81, 28);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(56, 23);
			this.btnSet.TabIndex = 22;
			this.btnSet.Text = "Fasce";
			this.btnSet.UseVisualStyleBackColor = false;
			this.btnSet.Click += new System.EventHandler(this.KnxThermostatExt2_Click);
			// 
			// ImbUp
			// 
			this.ImbUp.AutoChangePage = false;
			this.ImbUp.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ImbUp.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ImbUp.BackColor = System.Drawing.Color.Transparent;
			this.ImbUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.ImbUp.BorderColor = System.Drawing.Color.Transparent;
			this.ImbUp.BorderWidth = 1F;
			this.ImbUp.CommObject = null;
			this.ImbUp.ExecDelayInMsec = 0;
			this.ImbUp.FixedValue = false;
			this.ImbUp.HasBorders = true;
			this.ImbUp.ImageAlignment = System.Windows.Forms.VisualStyles.HorizontalAlign.Center;
			this.ImbUp.ImageLocationX = 0;
			this.ImbUp.ImageLocationY = 0;
			this.ImbUp.ImageOff = resources.GetObject("ImbUp.ImageOff");
			this.ImbUp.ImageOn = resources.GetObject("ImbUp.ImageOn");
			this.ImbUp.Location = new System.Drawing.Point(78, 58);
			this.ImbUp.Margin = new System.Windows.Forms.Padding(0);
			this.ImbUp.Name = "ImbUp";
			this.ImbUp.Password = "";
			this.ImbUp.PushType = false;
			this.ImbUp.ReadOnly = false;
			this.ImbUp.Size = new System.Drawing.Size(66, 64);
			this.ImbUp.TabIndex = 8;
			this.ImbUp.TextAffiancato = false;
			this.ImbUp.TextAlignment = System.Drawing.StringAlignment.Center;
			this.ImbUp.TextContextAlignment = System.Drawing.ContentAlignment.BottomCenter;
			this.ImbUp.TextIsLeft = false;
			this.ImbUp.TextVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
			this.ImbUp.TxCommObject = null;
			this.ImbUp.Value = MinoNex.KnxDataSwitch.OnOff.Off;
			this.ImbUp.Wave = null;
			this.ImbUp.Click += new System.EventHandler(this.ImbUp_Click);
			// 
			// ImbDown
			// 
			this.ImbDown.AutoChangePage = false;
			this.ImbDown.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ImbDown.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ImbDown.BackColor = System.Drawing.Color.Transparent;
			this.ImbDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.ImbDown.BorderColor = System.Drawing.Color.Transparent;
			this.ImbDown.BorderWidth = 1F;
			this.ImbDown.CommObject = null;
			this.ImbDown.ExecDelayInMsec = 0;
			this.ImbDown.FixedValue = false;
			this.ImbDown.HasBorders = true;
			this.ImbDown.ImageAlignment = System.Windows.Forms.VisualStyles.HorizontalAlign.Center;
			this.ImbDown.ImageLocationX = 0;
			this.ImbDown.ImageLocationY = 0;
			this.ImbDown.ImageOff = resources.GetObject("ImbDown.ImageOff");
			this.ImbDown.ImageOn = resources.GetObject("ImbDown.ImageOn");
			this.ImbDown.Location = new System.Drawing.Point(3, 58);
			this.ImbDown.Margin = new System.Windows.Forms.Padding(0);
			this.ImbDown.Name = "ImbDown";
			this.ImbDown.Password = "";
			this.ImbDown.PushType = false;
			this.ImbDown.ReadOnly = false;
			this.ImbDown.Size = new System.Drawing.Size(66, 64);
			this.ImbDown.TabIndex = 7;
			this.ImbDown.TextAffiancato = false;
			this.ImbDown.TextAlignment = System.Drawing.StringAlignment.Center;
			this.ImbDown.TextContextAlignment = System.Drawing.ContentAlignment.BottomCenter;
			this.ImbDown.TextIsLeft = false;
			this.ImbDown.TextVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
			this.ImbDown.TxCommObject = null;
			this.ImbDown.Value = MinoNex.KnxDataSwitch.OnOff.Off;
			this.ImbDown.Wave = null;
			this.ImbDown.Load += new System.EventHandler(this.ImbDown_Load);
			this.ImbDown.Click += new System.EventHandler(this.ImbDown_Click);
			// 
			// cntTemperatureSet
			// 
			this.cntTemperatureSet.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.cntTemperatureSet.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.cntTemperatureSet.CommObject = null;
			this.cntTemperatureSet.DecimalPosition = 1;
			this.cntTemperatureSet.DigitCount = 3;
			this.cntTemperatureSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cntTemperatureSet.ForeColor = System.Drawing.Color.SteelBlue;
			this.cntTemperatureSet.Location = new System.Drawing.Point(42, 135);
			this.cntTemperatureSet.Name = "cntTemperatureSet";
			this.cntTemperatureSet.NumbersTheme = MinoNex.CounterLib.KnxCounter.CounterNumbersTheme.n01;
			this.cntTemperatureSet.Size = new System.Drawing.Size(69, 31);
			this.cntTemperatureSet.TabIndex = 6;
			this.cntTemperatureSet.ToValue = ((long)(200));
			this.cntTemperatureSet.Value = ((long)(200));
			this.cntTemperatureSet.Click += new System.EventHandler(this.KnxThermostatExt2_Click);
			// 
			// KnxThermostatExt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.chbRangeEnable);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.ImbUp);
			this.Controls.Add(this.ImbDown);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cntTemperatureSet);
			this.Name = "KnxThermostatExt";
			this.Size = new System.Drawing.Size(148, 172);
			this.Load += new System.EventHandler(this.KnxThermostatExt_Load);
			this.Click += new System.EventHandler(this.KnxThermostatExt2_Click);
			this.ResumeLayout(false);
		}

		#endregion

		#endregion

		private CounterLib.KnxCounter cntTemperatureSet;
		private System.Windows.Forms.Label label1;
		private KnxDataSwitch ImbDown;
		private KnxDataSwitch ImbUp;
		private System.Windows.Forms.CheckBox chbRangeEnable;
		private System.Windows.Forms.Button btnSet;
	}
}
