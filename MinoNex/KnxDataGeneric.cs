/*
 * Label control whose dataTable lists the rows offered for linking, and which hides the inherited
 * image properties from the property grid while still passing them to the base label.
 */
namespace MinoNex
{
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Drawing;

    public partial class KnxDataGeneric : KnxLabel
    {
        /// <summary>
        /// The CommObject drop-down editors build a DataView over this table, so the host must fill
        /// it before CommObject is edited at design time.
        /// </summary>
        [Browsable(false)]
        public DataTable dataTable;

        public KnxDataGeneric()
        {
            Name = "KnxDataGeneric";
            Text = Name;
            DoubleBuffered = true;
        }

        [Browsable(false)]
        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        [Browsable(false)]
        public new ContentAlignment ImageAlign
        {
            get { return base.ImageAlign; }
            set { base.ImageAlign = value; }
        }
    }
}
