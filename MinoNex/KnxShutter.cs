/*
 * Shutter push button built on the switch control. The constructor first loads the designer images
 * and size. It then fixes the text, push behaviour and Off state, and hides PushType and
 * FixedValue from the property grid.
 */
namespace MinoNex
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    
    public class KnxShutter : KnxDataSwitch{
        private System.ComponentModel.IContainer components;
      
        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads ImageOff and ImageOn from this class's resources under the "$this." keys and sets
        /// the default size of 66 by 79.
        /// </summary>
        private void InitializeComponent() {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxShutter));
          this.SuspendLayout();
          // 
          // KnxShutter
          //
          this.ImageOff = ((object)(resources.GetObject("$this.ImageOff")));
          this.ImageOn = ((object)(resources.GetObject("$this.ImageOn")));
          this.Name = "KnxShutter";
          this.Size = new System.Drawing.Size(66, 79);
          this.ResumeLayout(false);

        }// finefunzione

        public KnxShutter(){
            // Runs first so that the settings below take effect after the designer values.
            this.InitializeComponent();
            // 
            // shutter initialize
            this.SuspendLayout();
            this.Text = "SHUTTER";
            // These two values are set here and then hidden by the redeclared properties below, so
            // designers cannot change them in the grid.
            this.FixedValue = true;
            this.PushType = true;
            this.Value = KnxDataSwitch.OnOff.Off;
            this.ResumeLayout();
        }

        [Browsable(false)]
        [Category("KnxData")]
        public new bool PushType{
            get { return base.PushType; }
            set { base.PushType = value; }
        }

        [Category("KnxData")]
        [Browsable(false)]
        public new bool FixedValue{
            get { return base.FixedValue; }
            set { base.FixedValue = value; }
        }
    }
}
