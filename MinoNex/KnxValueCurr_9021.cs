/*
 * Shows an electric current in amperes, or in milliamperes when KScale is set, reusing the value,
 * unit string and KScale state of KnxValueVolt_9020.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using FormsUtils;						// PropertiesDeluxeTypeConverter Declarations

namespace MinoNex
{
	public class KnxValueCurr_9021 : KnxValueVolt_9020
	{
		public KnxValueCurr_9021() : base()
		{
			Name = "KnxValueCurr_9021";
			Font = new Font("Microsoft Sans Serif", (float) 14, FontStyle.Bold);
			Value = 0;
			m_MeasureUnitString = " A";
			// The initial text is "+ 0.0 A".
			Text = "+ " + Value.ToString("0.0") + m_MeasureUnitString;
			ForeColor = Color.Blue;
			BorderColor = Color.DarkGray;
		}
		#region Properties

		[Browsable(true)]
		[Category("KnxData")]
		[Description("The Page linked.")]
		public bool KScale
		{
			get { return m_KScale; }
			set
			{
				m_KScale = value;

				if(m_KScale)
				{
					m_MeasureUnitString = " mA";
					// The sign is written apart from the magnitude. A Value of -1.5 gives "-
					// 1500.0 mA", or "- 1.5 A" with KScale off, and zero counts as "+ ".
					this.Text = (Value >= 0 ? "+ " : "- ") + Math.Abs(Value * 1000).ToString("0.0") + m_MeasureUnitString;
				}
				else
				{
					m_MeasureUnitString = " A";
					this.Text = (Value >= 0 ? "+ " : "- ") + Math.Abs(Value).ToString("0.0") + m_MeasureUnitString;
				} // else

				// Raised after the text update, so handlers see the new unit.
				if (kScaleChangedEventHandlerDelegate != null)
					kScaleChangedEventHandlerDelegate(this, null);
			} // set
		} // KScale

		#endregion
	}
}
