/*
 * Pressure display built on the voltage value control. It starts at 0 with the unit " KPa", bold
 * 14-point text and cyan-on-dark-blue colors.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MinoNex
{
	public class KnxValuePres_9006 : KnxValueVolt_9020
	{

		#region Constructor
		public KnxValuePres_9006()
		{
			Name = "KnxValuePres_9006";
			Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			Value = 0;
			m_MeasureUnitString = " KPa";
			Text = "+ " + Value.ToString("0") + m_MeasureUnitString;
			ForeColor = Color.Cyan;
			BorderColor = Color.DarkBlue;
		}
		#endregion
		[Browsable(true)]
		[DescriptionAttribute("The Page linked.")]
		[Category("KnxData")]
		public bool KScale
		{
			get {return m_KScale;}
			set 
			{
				m_KScale = value ;
				// KScale switches both the unit and the scaling of the shown text. With Value 1.5,
				// true shows "1500.0 Pa" and false shows "1.5 KPa". The new text has no sign
				// prefix, unlike the constructor's "+ 0 KPa".
				if (m_KScale)
				{
					m_MeasureUnitString = " Pa";
					Text = (Value*1000).ToString("0.0") +  m_MeasureUnitString;
				}
				else
				{
					m_MeasureUnitString = " KPa";
					Text = Value.ToString("0.0") + m_MeasureUnitString;
				}
			
				

				if (kScaleChangedEventHandlerDelegate != null)
				{
					kScaleChangedEventHandlerDelegate(this, null);
				}
			}
		}
	}
}
