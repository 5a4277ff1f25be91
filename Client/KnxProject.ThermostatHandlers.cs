/*
 * Keeps the project's KnxDataSet in step with property changes on KnxDataUpDown, KnxThermostat,
 * KnxCronoThermostat and KnxThermostatExt controls. Each handler casts the sender, finds that
 * control's row in the Controls table, and then finds or creates a row in the Properties table
 * keyed by the control and a property name. It writes the new value there as text, or as image
 * bytes. A missing Properties row is created with Control, Name and DataType set and added before
 * its Value is written, so later changes reuse that row. CommObject changes instead set or clear a
 * key on the Controls row itself. Most handlers throw when the control has no Controls row, while
 * the ForeColor and label-font handlers return quietly; some then repaint the form or refresh the
 * image previews.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Client
{
    public partial class KnxProject : Form
    {
        #region Eventos

        #region knxDataUpDown

        /// <summary>
        /// Records a new ImageOff on a KnxDataUpDown. The "ImageOff" row is found or created for
        /// this control, its DataType gets the text from ObjectImage2String, and its Image column
        /// gets the bytes from ObjectImage2ByteArray, so both describe the same picture. The Value
        /// column is not touched here.
        /// </summary>
        void knxDataUpDown_ImageOffChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxDataUpDown obj_Control = ((MinoNex.KnxDataUpDown)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            // A data-up-down with no Controls row is treated as an error rather than skipped, so
            // this handler expects the control to be registered in the data set already.
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            // The lookup is by control and property name. A found row is reused and a new one is
            // added only when nothing matches, which keeps one row per control and name as long as
            // rows are only created this way.
            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ImageOff");
            if (obj_PropertiesRow == null)
            {
                // NewPropertiesRow builds a detached row with the table's schema; the row only
                // joins the table at AddPropertiesRow below.
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                // The Control column takes its key from the Controls row, which ties this property
                // to that control.
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ImageOff";
                // DataType is filled before AddPropertiesRow, so the row enters the table with it
                // already set. It is written again below, so a new row and an existing row end in
                // the same state.
                obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOff);
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOff);
            // The picture travels as a byte array in the Image column, apart from the text Value
            // column that the other properties use.
            obj_PropertiesRow.Image = ObjectImage2ByteArray(obj_Control.ImageOff);

            // Called only after both DataType and Image are written, and it is passed the control
            // that raised the event.
            this.UpdateImagesPictureBoxes((Control)sender);
        }

        /// <summary>
        /// Does the same find-or-create and image write as the ImageOff handler, but uses the
        /// property name "ImageOn" and reads the control's ImageOn. Keep the two in step when
        /// changing either one.
        /// </summary>
        void knxDataUpDown_ImageOnChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxDataUpDown obj_Control = ((MinoNex.KnxDataUpDown)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ImageOn");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ImageOn";
                obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOn);
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOn);
            obj_PropertiesRow.Image = ObjectImage2ByteArray(obj_Control.ImageOn);

            this.UpdateImagesPictureBoxes((Control)sender);
        }

        /// <summary>
        /// Links the data-up-down's Controls row to a communication object instead of writing a
        /// Properties row. GetCommObjectsRow resolves the control's CommObject, and the key from
        /// the matching row is copied into the Controls row's CommObject column.
        /// </summary>
        void knxDataUpDown_CommObjectChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            MinoNex.KnxDataUpDown obj_Control = ((MinoNex.KnxDataUpDown)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            KnxDataSet.CommObjectsRow obj_CommObjectsRow = this.GetCommObjectsRow(obj_Control.CommObject);

            if (obj_CommObjectsRow == null)
            {
                // When no CommObjects row matches, the typed-row setter puts DBNull in the column
                // so that no earlier key is left behind, and the handler stops.
                obj_ControlsRow.SetCommObjectNull();
                return;
            }

            // The key is copied from the CommObjects row, not from the control, so the stored
            // value is one that GetCommObjectsRow actually found.
            obj_ControlsRow.CommObject = obj_CommObjectsRow.CommObject;
        }

        #endregion

        #region knxThermostat

        /// <summary>
        /// Stores the thermostat's ForeColor as one "Name;ARGB" string, then repaints the whole
        /// form. Unlike most handlers here, it ignores a control with no Controls row instead of
        /// throwing.
        /// </summary>
        private void knxThermostat_ForeColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = (MinoNex.KnxThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                return;

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ForeColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ForeColor";
                // DataType is "String" because the colour is stored as composite text, not as a
                // number.
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            // Example: Color.Red gives "Red;-65536", because ToArgb packs alpha, red, green and
            // blue into a signed 32-bit int (0xFFFF0000). Both the name and the numeric value are
            // kept.
            obj_PropertiesRow.Value = obj_Control.ForeColor.Name + ";" + obj_Control.ForeColor.ToArgb().ToString();

            // Form.Refresh invalidates the form and its child controls and redraws them at once.
            this.Refresh();
        }

        /// <summary>
        /// Saves the thermostat's BorderStyle as the enum's numeric value, in a row typed "int". No
        /// repaint follows.
        /// </summary>
        private void knxThermostat_BorderStyleChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = (MinoNex.KnxThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BorderStyle");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BorderStyle";
                obj_PropertiesRow.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            // The cast stores the underlying integer rather than the member name, so the value has
            // to be cast back to the same enum type when it is read.
            obj_PropertiesRow.Value = ((int)obj_Control.BorderStyle).ToString();
        }

        /// <summary>
        /// Saves NumbersTheme through ToString into a row typed "String", so whatever text that
        /// type produces is what gets stored. No repaint follows.
        /// </summary>
        private void knxThermostat_NumbersThemeChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = (MinoNex.KnxThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "NumbersTheme");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "NumbersTheme";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.Value = obj_Control.NumbersTheme.ToString();
        }

        /// <summary>
        /// ImageOn handler for KnxThermostat, with the same steps as the data-up-down version. It
        /// finds or creates the "ImageOn" row, refreshes DataType and Image from the current
        /// picture, then updates the image previews.
        /// </summary>
        private void knxThermostat_ImageOnChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = ((MinoNex.KnxThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ImageOn");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ImageOn";
                obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOn);
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOn);
            obj_PropertiesRow.Image = ObjectImage2ByteArray(obj_Control.ImageOn);

            this.UpdateImagesPictureBoxes((Control)sender);
        }
        
        /// <summary>
        /// ImageOff counterpart for the thermostat. It is identical to the ImageOn handler except
        /// for the property name and the image it reads.
        /// </summary>
        private void knxThermostat_ImageOffChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = ((MinoNex.KnxThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ImageOff");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ImageOff";
                obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOff);
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOff);
            obj_PropertiesRow.Image = ObjectImage2ByteArray(obj_Control.ImageOff);

            this.UpdateImagesPictureBoxes((Control)sender);
        }

        /// <summary>
        /// Copies the control's Text into the "Text" row with no trimming or conversion, so an
        /// empty string is stored as it is.
        /// </summary>
        private void knxThermostat_TextChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = (MinoNex.KnxThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "Text");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "Text";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.Text;
        }

        /// <summary>
        /// Cuando el CommObject cambia, Busco en la tabla CommObjects el commObject y actualizo el campo
        /// </summary>
        private void knxThermostat_CommObjectChanged(object sender, EventArgs e)
        {
            // Throws for an unregistered control before touching CommObjects. It then sets the
            // Controls row's CommObject column to the matched key, or to null when
            // GetCommObjectsRow returns nothing.
            KnxDataSet.ControlsRow obj_ControlsRow;

            MinoNex.KnxThermostat obj_Control = ((MinoNex.KnxThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            KnxDataSet.CommObjectsRow obj_CommObjectsRow = this.GetCommObjectsRow(obj_Control.CommObject);

            if (obj_CommObjectsRow == null)
            {
                obj_ControlsRow.SetCommObjectNull();
                return;
            }

            obj_ControlsRow.CommObject = obj_CommObjectsRow.CommObject;
        }

        /// <summary>
        /// Saves the transmit communication object as text, keeping only the part of its ToString
        /// output before the first space.
        /// </summary>
        private void knxThermostat_TxCommObjectChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = ((MinoNex.KnxThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            // The Properties row is looked up before the value is split, but it is only created
            // after the split.
            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "TxCommObject");

            // Split(' ') keeps empty entries. A leading space therefore makes the first element an
            // empty string, and that empty string is what gets stored.
            string[] s = obj_Control.TxCommObject.ToString().Split(' ');
            if (s.Length < 1)
                return;

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "TxCommObject";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            // Only the first space-separated token ends up in Value; the rest of the text is
            // dropped.
            obj_PropertiesRow.Value = s[0];
        }

        /// <summary>
        /// Stores the setpoint group address string directly in a row typed "String".
        /// </summary>
        private void knxThermostat_SetPointGroupAddressChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = (MinoNex.KnxThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "SetPointGroupAddress");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "SetPointGroupAddress";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            // The value is assigned exactly as the property returns it. No parsing or format check
            // of the address happens here.
            obj_PropertiesRow.Value = obj_Control.SetPointGroupAddress;
        }

        /// <summary>
        /// Stores SetTemperature as text in a row typed "String". Like the other thermostat
        /// setters, it does not repaint.
        /// </summary>
        private void knxThermostat_SetTemperatureChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostat obj_Control = (MinoNex.KnxThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "SetTemperature");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "SetTemperature";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            // Convert.ToString formats with the current culture. Unlike the Font.Size value in the
            // label-font handler, no separator replacement is applied, so for a fractional value
            // the stored decimal mark depends on the machine's culture.
            obj_PropertiesRow.Value = Convert.ToString(obj_Control.SetTemperature);
        }
        #endregion

        #region knxCronoThermostat
        /// <summary>
        /// Stores the crono-thermostat's TempStep in a row typed "int", using an explicit integer
        /// cast of the property.
        /// </summary>
        void knxCronoThermostat_TempStepChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "TempStep");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "TempStep";
                obj_PropertiesRow.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            // Only the integer produced by the cast is stored, matching the row's "int" DataType.
            obj_PropertiesRow.Value = ((int)obj_Control.TempStep).ToString();
        }

        /// <summary>
        /// Stores Maximum through ToString in a row typed "String". No repaint follows.
        /// </summary>
        void knxCronoThermostat_MaximumChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "Maximum");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "Maximum";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            // Any decimal mark in the stored text follows the current culture, because ToString is
            // called without a format provider.
            obj_PropertiesRow.Value = obj_Control.Maximum.ToString();
        }

        /// <summary>
        /// Twin of the Maximum handler for Minimum. The two rows are written independently, and
        /// this handler does not compare Minimum with Maximum.
        /// </summary>
        void knxCronoThermostat_MinimumChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "Minimum");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "Minimum";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.Value = obj_Control.Minimum.ToString();
        }

        /// <summary>
        /// Splits the crono-thermostat's LabelFont into three Properties rows, "Font.FontFamily",
        /// "Font.Size" and "Font.Style", each found or created separately. It repaints afterwards
        /// unless refreshes are suspended, and ignores a control with no Controls row. The sender
        /// is held as Control and cast to KnxCronoThermostat at each read.
        /// </summary>
        void knxCronoThermostat_LabelFontChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            Control  obj_Control = (Control)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                return;

            // The row names start with "Font." even though the source is LabelFont, so anything
            // that reads these rows back must use the same names.
            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "Font.FontFamily");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "Font.FontFamily";
                obj_PropertiesRow.DataType = "String";
                // On a new row the Value is set before AddPropertiesRow. On an existing row only
                // Value changes, and DataType keeps whatever it already held.
                obj_PropertiesRow.Value = (((MinoNex.KnxCronoThermostat)obj_Control).LabelFont.FontFamily.Name);
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            else
            {
                obj_PropertiesRow.Value = (((MinoNex.KnxCronoThermostat)obj_Control).LabelFont.FontFamily.Name);
            }

            // Size

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "Font.Size");

            // Size is kept as text, in a row typed "float".
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "Font.Size";
                obj_PropertiesRow.DataType = "float";
                // ToString uses the current culture, and any "." is then replaced by ",". So 8.25
                // is stored as "8,25" whether the machine uses a dot or a comma as its decimal
                // mark.
                obj_PropertiesRow.Value = (((MinoNex.KnxCronoThermostat)obj_Control).LabelFont.Size.ToString()).Replace(".", ",");
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            else
            {
                obj_PropertiesRow.Value = (((MinoNex.KnxCronoThermostat)obj_Control).LabelFont.Size.ToString()).Replace(".", ",");
            }

            // Style

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "Font.Style");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "Font.Style";
                obj_PropertiesRow.DataType = "int";
                // FontStyle is a flags enum, so a combination is stored as the sum of its flags.
                // Bold (1) plus Italic (2) is written as "3", and Regular as "0".
                obj_PropertiesRow.Value = ((int)((MinoNex.KnxCronoThermostat)obj_Control).LabelFont.Style).ToString();
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            else
            {
                obj_PropertiesRow.Value = ((int)((MinoNex.KnxCronoThermostat)obj_Control).LabelFont.Style).ToString();
            }

            // While TemporaryStopControlRefresh is true the repaint is skipped. Otherwise the form
            // is redrawn once, after all three font rows are written.
            if (!this.TemporaryStopControlRefresh)
                this.Refresh();
       }

        /// <summary>
        /// ForeColor handler for the crono-thermostat, working like the thermostat one. It returns
        /// quietly for unregistered controls, stores "Name;ARGB" and repaints.
        /// </summary>
        void knxCronoThermostat_ForeColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                return;

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ForeColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ForeColor";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            // A known colour keeps its name, for example "Red;-65536". A colour built from raw
            // ARGB values has its hexadecimal form as its Name instead.
            obj_PropertiesRow.Value = obj_Control.ForeColor.Name + ";" + obj_Control.ForeColor.ToArgb().ToString();

            this.Refresh();
        }

        /// <summary>
        /// Stores the text of the set button as given and repaints the form. An unregistered
        /// control throws.
        /// </summary>
        void knxCronoThermostat_BtnSetTextChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BtnSetText");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BtnSetText";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.BtnSetText;

            this.Refresh();
        }

        /// <summary>
        /// Stores BtnSetForeColor in the same "Name;ARGB" form as ForeColor, then repaints.
        /// </summary>
        void knxCronoThermostat_BtnSetForeColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BtnSetForeColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BtnSetForeColor";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.BtnSetForeColor.Name + ";" + obj_Control.BtnSetForeColor.ToArgb().ToString();

            this.Refresh();
        }

        /// <summary>
        /// Same format and steps for BtnSetBackColor; only the property name and the colour it
        /// reads differ.
        /// </summary>
        void knxCronoThermostat_BtnSetBackColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BtnSetBackColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BtnSetBackColor";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.BtnSetBackColor.Name + ";" + obj_Control.BtnSetBackColor.ToArgb().ToString();

            this.Refresh();
        }

        /// <summary>
        /// Stores ChkEnabledText as given in a row typed "String", then repaints the form.
        /// </summary>
        void knxCronoThermostat_ChkEnabledTextChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ChkEnabledText");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ChkEnabledText";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.ChkEnabledText;

            this.Refresh();
        }

        /// <summary>
        /// Stores ChkEnabledForeColor as "Name;ARGB" and repaints.
        /// </summary>
        void knxCronoThermostat_ChkEnabledForeColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            // This handler throws with a fixed English message instead of the text from
            // DoException_ControlNotInDB, so its error wording can differ from the other handlers.
            if (obj_ControlsRow == null)
                throw new Exception("The control is not in the database.");

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ChkEnabledForeColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ChkEnabledForeColor";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.ChkEnabledForeColor.Name + ";" + obj_Control.ChkEnabledForeColor.ToArgb().ToString();

            this.Refresh();
        }

        /// <summary>
        /// Stores the crono-thermostat's BorderStyle as its integer value, like the thermostat
        /// handler, but this one also repaints the form.
        /// </summary>
        void knxCronoThermostat_BorderStyleChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            // Like the ChkEnabledForeColor handler, this throws a fixed message instead of calling
            // DoException_ControlNotInDB.
            if (obj_ControlsRow == null)
                throw new Exception("The control is not in the database.");

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BorderStyle");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BorderStyle";
                obj_PropertiesRow.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.Value = ((int)obj_Control.BorderStyle).ToString();

            this.Refresh();
        }

        /// <summary>
        /// ImageOn handler for the crono-thermostat. It finds or creates the row, writes DataType
        /// and the image bytes, then updates the image previews.
        /// </summary>
        void knxCronoThermostat_ImageOnChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = ((MinoNex.KnxCronoThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ImageOn");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ImageOn";
                obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOn);
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOn);
            obj_PropertiesRow.Image = ObjectImage2ByteArray(obj_Control.ImageOn);

            this.UpdateImagesPictureBoxes((Control)sender);
        }

        /// <summary>
        /// ImageOff counterpart for the crono-thermostat, with the same steps on the "ImageOff"
        /// row.
        /// </summary>
        void knxCronoThermostat_ImageOffChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = ((MinoNex.KnxCronoThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ImageOff");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ImageOff";
                obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOff);
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.DataType = ObjectImage2String(obj_Control.ImageOff);
            obj_PropertiesRow.Image = ObjectImage2ByteArray(obj_Control.ImageOff);

            this.UpdateImagesPictureBoxes((Control)sender);
        }

        /// <summary>
        /// Copies Text as it is into the "Text" row. No repaint follows.
        /// </summary>
        void knxCronoThermostat_TextChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "Text");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "Text";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.Text;
        }

        /// <summary>
        /// Cuando el CommObject cambia, Busco en la tabla CommObjects el commObject y actualizo el campo
        /// </summary>
        void knxCronoThermostat_CommObjectChanged(object sender, EventArgs e)
        {
            // Same linkage as the thermostat CommObject handler. It throws for an unregistered
            // control, clears the column when GetCommObjectsRow finds nothing, and otherwise
            // stores the matched key.
            KnxDataSet.ControlsRow obj_ControlsRow;

            MinoNex.KnxCronoThermostat obj_Control = ((MinoNex.KnxCronoThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            KnxDataSet.CommObjectsRow obj_CommObjectsRow = this.GetCommObjectsRow(obj_Control.CommObject);

            if (obj_CommObjectsRow == null)
            {
                obj_ControlsRow.SetCommObjectNull();
                return;
            }

            obj_ControlsRow.CommObject = obj_CommObjectsRow.CommObject;
        }

        /// <summary>
        /// Stores only the first space-separated token of TxCommObject's text, exactly as the
        /// thermostat handler does.
        /// </summary>
        void knxCronoThermostat_TxCommObjectChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = ((MinoNex.KnxCronoThermostat)sender);

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "TxCommObject");

            // Example: if ToString returns "12 Temp", the split gives "12" and "Temp", and "12" is
            // stored. Text with no space is stored whole.
            string[] s = obj_Control.TxCommObject.ToString().Split(' ');
            if (s.Length < 1)
                return;

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "TxCommObject";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.Value = s[0];
        }

        /// <summary>
        /// Stores SetPointGroupAddress unchanged in a row typed "String", without a repaint.
        /// </summary>
        void knxCronoThermostat_SetPointGroupAddressChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "SetPointGroupAddress");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "SetPointGroupAddress";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.Value = obj_Control.SetPointGroupAddress;
        }

        /// <summary>
        /// Stores SetTemperature with Convert.ToString, formatted by the culture in the same way as
        /// the thermostat version.
        /// </summary>
        void knxCronoThermostat_SetTemperatureChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxCronoThermostat obj_Control = (MinoNex.KnxCronoThermostat)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "SetTemperature");

            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "SetTemperature";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }

            obj_PropertiesRow.Value = Convert.ToString(obj_Control.SetTemperature);
        }

        #endregion
 
        #region knxThermostatExt

        /// <summary>
        /// ForeColor handler for the extended thermostat. It ignores unregistered controls, stores
        /// "Name;ARGB" and repaints.
        /// </summary>
        private void knxThermostatExt_ForeColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostatExt obj_Control = (MinoNex.KnxThermostatExt)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                return;

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "ForeColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "ForeColor";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.ForeColor.Name + ";" + obj_Control.ForeColor.ToArgb().ToString();

            this.Refresh();
        }
  

        /// <summary>
        /// Stores BtnSetText as given for the extended thermostat and repaints. Unregistered
        /// controls throw.
        /// </summary>
        void knxThermostatExt_BtnSetTextChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;
            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostatExt obj_Control = (MinoNex.KnxThermostatExt)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BtnSetText");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BtnSetText";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.BtnSetText;

            this.Refresh();
        }

        /// <summary>
        /// Stores BtnSetForeColor as "Name;ARGB", in the same format as ForeColor, and repaints.
        /// </summary>
        void knxThermostatExt_BtnSetForeColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostatExt obj_Control = (MinoNex.KnxThermostatExt)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BtnSetForeColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BtnSetForeColor";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.BtnSetForeColor.Name + ";" + obj_Control.BtnSetForeColor.ToArgb().ToString();

            this.Refresh();
        }

        /// <summary>
        /// Stores BtnSetBackColor as "Name;ARGB" and repaints, following the same find-or-create
        /// steps as its foreground twin.
        /// </summary>
        void knxThermostatExt_BtnSetBackColorChanged(object sender, EventArgs e)
        {
            KnxDataSet.ControlsRow obj_ControlsRow;

            KnxDataSet.PropertiesRow obj_PropertiesRow;

            MinoNex.KnxThermostatExt obj_Control = (MinoNex.KnxThermostatExt)sender;

            obj_ControlsRow = this.GetControlsRow(obj_Control);
            if (obj_ControlsRow == null)
                throw new Exception(this.DoException_ControlNotInDB());

            obj_PropertiesRow = this.GetPropertiesRow(obj_Control, "BtnSetBackColor");
            if (obj_PropertiesRow == null)
            {
                obj_PropertiesRow = this.knxDataSet.Properties.NewPropertiesRow();
                obj_PropertiesRow.Control = obj_ControlsRow.Control;
                obj_PropertiesRow.Name = "BtnSetBackColor";
                obj_PropertiesRow.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(obj_PropertiesRow);
            }
            obj_PropertiesRow.Value = obj_Control.BtnSetBackColor.Name + ";" + obj_Control.BtnSetBackColor.ToArgb().ToString();

            this.Refresh();
        }
        #endregion
        #endregion
    }
}
