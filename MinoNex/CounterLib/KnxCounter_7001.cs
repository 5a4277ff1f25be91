using System.ComponentModel;
using System.Data;
using System.Drawing.Design;

namespace MinoNex.CounterLib
{
    /// <summary>
    /// DPT 7.001 counter (2-byte unsigned, 0..65535): five digits, no decimals, and a comm object
    /// picked from objects with datapoint type 7.
    /// </summary>
    public class KnxCounter_7001 : KnxCounter
    {
        public KnxCounter_7001()
        {
            this.Name = "KnxCounter_7001";
            this.DigitCount = 5;
        }

        [Browsable(true)]
        [Category("KnxData")]
        [Description("The CommObject linked.")]
        [Editor(typeof(CommObjectSelector_7001), typeof(UITypeEditor))]
        public new string CommObject
        {
            get { return base.CommObject; }
            set { base.CommObject = value; }
        }

        public class CommObjectSelector_7001 : CommObjectSelector
        {
            protected override string Filter
            {
                get { return "DatapointType=7"; }
            }
        }
    }
}
