/*
 * Menu handlers let the user choose default folders for project files and images and set a custom
 * page size typed as "width-height". Each folder choice is stored and persisted with
 * Save_ConfigData only when the dialog returns OK. The page-size text box is enabled from a menu
 * item and filters keystrokes while the user types. Enter parses the text into CurrentPageSize,
 * disables the box, switches to custom-size mode and repaints.
 */
namespace Client {
    using System;
    using System.ComponentModel;
    using System.Data.SqlServerCe;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;

    public partial class KnxProject : Form {
        private void ResetHorizontalDinstanceToolStripMenuItem_Click(object sender, EventArgs e) {
            this.HorizontalIncreaseDecreaseSpace(false, true);
        }

        private void SelectKnxfilesDefaultDir_Click(object sender, EventArgs e) {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "KnxFiles Default Directory Selection";
            if (dlg.ShowDialog() == DialogResult.OK) {
                // Cancelling the dialog leaves the stored directory and the saved configuration
                // unchanged.
                SENTIERO_DIR_FILES = dlg.SelectedPath;
                Save_ConfigData();
            }
            dlg.Dispose();
            dlg = null;
        }
        private void SelectKnxImagesDefaultDir_Click(object sender, EventArgs e) {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "KnxImage Default Directory Selection";
            if (dlg.ShowDialog() == DialogResult.OK) {
                SENTIERO_IMAGES_FILES = dlg.SelectedPath;
                // The image folder is also copied to the static field on MinoNex.PhotoContainer,
                // so both places hold the same path.
                MinoNex.PhotoContainer.SENTIERO_IMAGES_FILES = SENTIERO_IMAGES_FILES;
                Save_ConfigData();
            }
            dlg.Dispose();
            dlg = null;
        }
        private void SetGenericTabPageSize(Size size) {
            this.ResetAllFormatoToolStripMenuItems();
            m_IsIPhoneType = true;
            customSizeToolStripMenuItem.Checked = true;
            // The size is set before both invalidations so that any repaint they trigger uses the
            // new value.
            CurrentPageSize = size;
            this.Invalidate();
            this.DoAllInvalidate();
        }
        private void setSizeToolStripMenuItem_Click(object sender, EventArgs e){
            txtPageSize.Enabled = true;
            // The box stays enabled until Enter gives a valid size, which disables it again.
            txtPageSize.Focus();
        }
        /// <summary>
        /// Example: " 800 - 600" splits on '-' into "800 " and " 600", which trim and parse to
        /// Size(800, 600). "5-3-1" or "-5-3" give three parts and fail. CurrentPageSize changes
        /// only on success, and any failure shows the message and resets the text to "-".
        /// </summary>
        private bool CheckCustomSizeString(TextBox tbx){
            bool rc = false;
            if ((tbx.Text.Length == 0) || (tbx.Text.LastIndexOf('-') < 0)) {
                rc = false;
            } else {
                string s = tbx.Text.Trim();
                string[] items = s.Split('-');
                if (items.Length == 2) {
                    int w = 0, h = 0;
                    if (Int32.TryParse(items[0].Trim(), out w) && Int32.TryParse(items[1].Trim(), out h)) {
                        CurrentPageSize = new Size(w, h);
                        rc = true;
                    }
                }
            }
            if (!rc) {
                MessageBox.Show("Wrong Data Format: < width " + '-' + " heigth > "); tbx.Text = '-'.ToString();
            }
            return rc;
        }
        private void txtPageSize_KeyPress(object sender, KeyPressEventArgs e) {
            // 13 is Enter.
            if (e.KeyChar == 13) {
                if (CheckCustomSizeString((TextBox)sender)) {
                    ((TextBox)sender).Enabled = false;
                    SetGenericTabPageSize(CurrentPageSize);
                }
            } else {
                // Only digits, '-', space (32) and backspace (8) are accepted; any other key is
                // swallowed and the text is reset to "-".
                if ((!char.IsNumber(e.KeyChar)) && (e.KeyChar != '-') && (e.KeyChar != 32) && (e.KeyChar != 8)) {
                    e.Handled = true;
                    ((TextBox)sender).Text = '-'.ToString();
                } else {
                    // Rejects a second '-', so at most one separator can be typed.
                    if ((e.KeyChar == '-') && (((TextBox)sender).Text.LastIndexOf('-') >= 0)) {
                        e.Handled = true;
                    }
                }
            }
        }
        private void customSizeToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
