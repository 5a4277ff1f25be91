/*
 * Defines a control derived from KnxLink whose inherited Value is kept out of the property grid.
 * The constructor runs the designer setup and then replaces the designer-loaded icon with a
 * project resource.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using FormsUtils;

namespace MinoNex
{
    public class KnxScenesSave : KnxLink
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxScenesSave));
            this.SuspendLayout();
            // 
            // KnxScenesSave
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KnxScenesSave";
            this.Size = new System.Drawing.Size(32, 49);
            this.ResumeLayout(false);
        }

        public KnxScenesSave()
            : base()
        {
            InitializeComponent();

            this.SuspendLayout();
            
            this.Name = "KnxScenesSave";
            this.Text = "ScenesSave";
            // Assigned after InitializeComponent, so this resource icon replaces the one loaded
            // from the class's resource file.
            this.Icon = MinoNex.Properties.Resources.Icon_KnxScenesSave;

            this.ResumeLayout();
        }

        /// <summary>
        /// Hides Value from the property grid while forwarding reads and writes unchanged to the
        /// base.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new string Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

    }
}
