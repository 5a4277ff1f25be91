/*
 * Up/down KNX data control preset to decrease. Its constructor builds the designer layout first,
 * then sets the name and Direction.
 */
namespace MinoNex
{
	public class KnxDataUpDown_3007 : KnxDataUpDown 
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "KnxDataUpDown_3007";
			this.Size = new System.Drawing.Size(136, 177);
			this.ResumeLayout(false);

		}

		public KnxDataUpDown_3007()
		{
			InitializeComponent();
			this.Name = "KnxDataUpDown_3007";
			this.Text = Text;
			this.Direction = enumDirection.Decrease;

		}
	}
}
