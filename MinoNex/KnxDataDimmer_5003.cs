/*
 * Slider control whose range stays within 0 to 360. Minimum is raised to 0 if set lower, and
 * Maximum is lowered to 360 if set higher, before each is passed to the base slider.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace MinoNex
{
	public class KnxDataDimmer_5003 : KnxDataSliderBase
	{
		#region Defaults
		private const int MinimumDflt = 0;
		private const int MaximumDflt = 360;
		#endregion
		#region Class Variables
		private System.ComponentModel.IContainer components;
		#endregion
		#region Constructors
		public KnxDataDimmer_5003()
		{
			InitializeComponent();
			Name = "KnxDataDimmer_5003";
			Text = Name;
			Minimum = KnxDataDimmer_5003.MinimumDflt;
			Maximum = KnxDataDimmer_5003.MaximumDflt;
			// With the defaults this sets Value to (360 - 0) / 2 = 180.
			Value = (Maximum-Minimum)/2f;
		}
		#endregion

		#region Public Properties
		[Category("KnxData")]
		[Browsable(true)]
		public new float Minimum
		{
			get{return base.Minimum;}
			set
			{
				// Only the lower bound is clamped here; the new Minimum is not compared with
				// Maximum.
				if(value < KnxDataDimmer_5003.MinimumDflt)
				{
					value = KnxDataDimmer_5003.MinimumDflt;
				}
				base.Minimum = value;
			}
		}
		[Category("KnxData")]
		[Browsable(true)]
		public new float Maximum
		{
			get{return base.Maximum;}
			set
			{
				if(value > KnxDataDimmer_5003.MaximumDflt)
				{
					value = KnxDataDimmer_5003.MaximumDflt;
				}
				base.Maximum = value;
			}
		}
		#endregion
		#region Disposal
		/// <summary>
		/// Disposes the designer container before the base class disposes itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// KnxDataDimmer_5003
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
