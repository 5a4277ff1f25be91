/*
 * Shows a wind speed in km/h or m/s, reusing the value, unit string and KScale state of
 * KnxValueVolt_9020. It redeclares Value so that every new value is redrawn with the current
 * KScale conversion and unit.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using FormsUtils;						// PropertiesDeluxeTypeConverter Declarations

namespace MinoNex
{
	public class KnxValueWsp_9005 : KnxValueVolt_9020
	{
		/// <summary>
		/// Factor between m/s and km/h. The number shown is Value divided by it in m/s mode and
		/// multiplied by it in km/h mode.
		/// </summary>
		const double meterPerSecondToKmPerHour = 3.6;

		public KnxValueWsp_9005() : base()
		{
			Name = "KnxValueWsp_9005";
			Font = new Font("Microsoft Sans Serif", (float) 14, FontStyle.Bold);
			// This runs the redeclared Value setter before the km/h unit string is set, and its
			// text is replaced by the Text assignment below.
			Value = 0;
			m_MeasureUnitString = " Km/h";
			Text = "+ " + Value.ToString("0") + m_MeasureUnitString;
			ForeColor = Color.BlueViolet;
			BorderColor = Color.Black;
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
					m_MeasureUnitString = " m/s";
					// With KScale on, a Value of 36 shows "+ 10 m/s". With it off, the same Value
					// shows "+ 130 Km/h", since 129.6 is rounded by "0". The prefix is always "+
					// ", even for a negative Value.
					this.Text = "+ " + (Value / meterPerSecondToKmPerHour).ToString("0") + m_MeasureUnitString;
				}
				else
				{
					m_MeasureUnitString = " Km/h";
					this.Text = "+ " + (Value * meterPerSecondToKmPerHour).ToString("0") + m_MeasureUnitString;
				} // else

				if (kScaleChangedEventHandlerDelegate != null)
					kScaleChangedEventHandlerDelegate(this, null);
			} // set
		} // KScale

		/// <summary>
		/// A new value is shown converted as the KScale setter converts it, not with the base
		/// class's thousandfold scale.
		/// </summary>
		[Browsable(false)]
		public new double Value
		{
			get { return base.Value; }
			set
			{
				base.Value = value;
				// Uses m_MeasureUnitString as KScale last set it, so the conversion and the suffix
				// both follow the current mode.
				this.Text = "+ " + (m_KScale ? value / meterPerSecondToKmPerHour : value * meterPerSecondToKmPerHour).ToString("0") + m_MeasureUnitString;
			}
		}

		#endregion
	}
}
