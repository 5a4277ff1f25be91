/*
 * Shows a power value in kilowatts in a bold 14-point label. The constructor sets the default
 * value, unit and colours. Most inherited KnxData settings are redeclared with Browsable(false).
 * This hides the alarm threshold, the filter timer and the six priority links from the property
 * grid. Every redeclared property still reads and writes the base property, so the stored state is
 * the base class's.
 */
namespace MinoNex
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;

    public class KnxShowValuePower_9024 : KnxValuePower_9024{
        public KnxShowValuePower_9024(){
            this.Name = "KnxShowValuePower_9024";
            // A 14-point bold font in points, with character set 0.
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, 0);
            Value = 0;
            // The unit suffix must be set before Text is built on the next lines.
            m_MeasureUnitString = " kW";
            Unit = "kW";
            // With Value 0, the format "0" gives "0", so the initial text is "+ 0 kW".
            Text = "+ " + Value.ToString("0") + m_MeasureUnitString;
            ForeColor = Color.DarkBlue;
            BorderColor = Color.LightCyan;
        }


        #region Nuove proprietà
        /// <summary>
        /// The `new` property only hides the member from the designer. Code that holds a base-typed
        /// reference reaches the same storage through the base property.
        /// </summary>
        [Browsable(false)]
        [Category("KnxData")]
        public new int TimerFilterInmSec {
            get { return base.TimerFilterInmSec; }
            set { base.TimerFilterInmSec = value; }
        }

        /// <summary>
        /// The editor attribute is kept, but Browsable(false) hides the property, so the grid does
        /// not offer the editor here.
        /// </summary>
        [Browsable(false)]
        [Category("KnxData")]
        [Editor(typeof(KnxValuePower_9024.CommObjectSelector_Link14), typeof(UITypeEditor))]
        [Description("The CommObject linked.")]
        public new string AlarmThresholdCommObject
        {
            get{return base.AlarmThresholdCommObject;}
            set{base.AlarmThresholdCommObject = value;}
        }

        [Browsable(false)]
        [Category("KnxData")]
        public new float AlarmThreshold
        {
            get { return base.AlarmThreshold; }
            set { base.AlarmThreshold = value; }
        }

        /// <summary>
        /// LinkCommObjPri01 to LinkCommObjPri06 all forward to the matching base properties and are
        /// hidden in the same way.
        /// </summary>
        [Browsable(false)]
        [Category("KnxData")]
        [Editor(typeof(KnxValuePower_9024.CommObjectSelector_Link14), typeof(UITypeEditor))]
        [Description("The CommObject linked.")]
        public new string LinkCommObjPri01
        {
            get { return base.LinkCommObjPri01; }
            set { base.LinkCommObjPri01 = value; }
        }

        [Browsable(false)]
        [Category("KnxData")]
        [Editor(typeof(KnxValuePower_9024.CommObjectSelector_Link14), typeof(UITypeEditor))]
        [Description("The CommObject linked.")]
        public new string LinkCommObjPri02
        {
            get{ return base.LinkCommObjPri02; }
            set{ base.LinkCommObjPri02 = value;}
        }

        [Browsable(false)]
        [Category("KnxData")]
        [Editor(typeof(KnxValuePower_9024.CommObjectSelector_Link14), typeof(UITypeEditor))]
        [Description("The CommObject linked.")]
        public new string LinkCommObjPri03
        {
            get{return base.LinkCommObjPri03;}
            set{base.LinkCommObjPri03 = value;}
        }

        [Browsable(false)]
        [Category("KnxData")]
        [Editor(typeof(KnxValuePower_9024.CommObjectSelector_Link14), typeof(UITypeEditor))]
        [Description("The CommObject linked.")]
        public new string LinkCommObjPri04
        {
            get { return base.LinkCommObjPri04; }
            set { base.LinkCommObjPri04 = value; }
        }
        [Browsable(false)]
        [Category("KnxData")]
        [Editor(typeof(KnxValuePower_9024.CommObjectSelector_Link14), typeof(UITypeEditor))]
        [Description("The CommObject linked.")]
        public new string LinkCommObjPri05
        {
            get { return base.LinkCommObjPri05; }
            set { base.LinkCommObjPri05 = value; }
        }

        [Browsable(false)]
        [Category("KnxData")]
        [Editor(typeof(KnxValuePower_9024.CommObjectSelector_Link14), typeof(UITypeEditor))]
        [Description("The CommObject linked.")]
        public new string LinkCommObjPri06
        {
            get { return base.LinkCommObjPri06; }
            set { base.LinkCommObjPri06 = value; }
        }



        #endregion
    }
}
