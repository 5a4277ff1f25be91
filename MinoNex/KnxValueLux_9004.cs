/*
 * Displays a lux reading as a bold brown label with a yellow border, built on the volt display's
 * value, unit string and text handling. The KScale flag picks both the unit suffix and the scaling
 * of Value: when it is set, Value is read as kilolux and shown times 1000 in lux; otherwise it is
 * shown as it is in kilolux.
 */
using FormsUtils;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MinoNex
{
    public class KnxValueLux_9004 : KnxValueVolt_9020
    {
        public KnxValueLux_9004()
        {
            this.Name = "KnxValueLux_9004";
            Font = new Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, 0);
            Value = 0;
            m_MeasureUnitString = " KLux";
            Text = "+ " + Value.ToString("0") + m_MeasureUnitString;
            ForeColor = Color.Brown;
            BorderColor = Color.Yellow;
        }

        [Category("KnxData")]
        [Browsable(true)]
        [Description("The Page linked.")]
        public bool KScale
        {
            get { return m_KScale; }
            set
            {
                m_KScale = value;
                if (m_KScale)
                {
                    m_MeasureUnitString = " Lux";
                    // For example, a Value of 2.5 gives "+ 2500.0 Lux".
                    Text = "+ " + (Value * 1000).ToString("0.0") + m_MeasureUnitString;
                }
                else
                {
                    m_MeasureUnitString = " KLux";
                    Text = "+ " + Value.ToString("0.0") + m_MeasureUnitString;
                }
                if (kScaleChangedEventHandlerDelegate != null)
                    kScaleChangedEventHandlerDelegate(this, null);
            }
        }
    }
}
