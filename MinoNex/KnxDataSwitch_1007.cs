namespace MinoNex
{
    using System.Drawing.Drawing2D;

    using System.Timers;
    using System.ComponentModel;

    /// <summary>
    /// From Windows Form Designer
    /// </summary>
    public partial class KnxDataSwitch_1007 : KnxDataSwitch
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KnxDataSwitch_1007"/> class.
        /// </summary>
        public KnxDataSwitch_1007()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.InitializeComponent();
        }
    }
}
