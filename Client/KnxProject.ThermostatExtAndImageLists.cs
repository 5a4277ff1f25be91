/*
 * Keeps knxDataSet in step with a KnxThermostatExt control that is being edited, and builds the
 * toolbox image lists. Each property handler casts the sender and finds the control's ControlsRow,
 * throwing if it is absent. It then finds or creates a PropertiesRow named after the property and
 * writes the new value as text; for images it writes a type string and the bytes to the Image
 * column instead. The comm-object handler writes the key into the control's own row, or clears it.
 * LoadToolBoxImageLists clears and refills imageListOff and imageListOn, records an image position
 * for each element type in KnxControType2ImagesLists, and hands both lists to toolBox1.
 */
namespace Client
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Resources;
    using System.Windows.Forms;
    using MinoNex;
    using Silver.UI;


    public partial class KnxProject : Form
    {
        #region knxThermostatExt

        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_ChkEnabledTextChanged(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this handler is ever attached to a control
            // of another type. The same sender is then used to find the ControlsRow that the
            // property row below is tied to.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            // Without a ControlsRow there is no control key to attach a property row to, so the
            // handler stops here rather than adding a property that belongs to no control.
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "ChkEnabledText");
            // GetPropertiesRow gives null the first time this property is stored for this control.
            // A row is then created once, and later edits find it and overwrite its Value instead
            // of adding another row.
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                // Copying the control's key into the new row is what links this property to this
                // particular control.
                dps.Control = dr.Control;
                dps.Name = "ChkEnabledText";
                // DataType tags how the text in Value is to be read back; the control text is
                // stored as it is, so the tag is "String".
                dps.DataType = "String";
                // The row is added before Value is set. The assignment below still reaches the
                // table because the variable now refers to the row held by Properties.
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            //Update the property's value with package editor text
            dps.Value = s.ChkEnabledText;
            // Repaints the form so the change shows at once. Of the handlers here, only the
            // ChkEnabledText, ChkEnabledForeColor and BorderStyle ones repaint.
            this.Refresh();
        }

        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_ChkEnabledForeColorChanged(object sender, EventArgs e)
        {
            // Same get-or-add sequence as the text handler; only the stored format of the value
            // differs.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception("The control is not in the database.");

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "ChkEnabledForeColor");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "ChkEnabledForeColor";
                // The property is a colour but is tagged "String", because Value receives the
                // combined text built below rather than a number.
                dps.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            //Update the property's value with package editor text
            dps.Value = s.ChkEnabledForeColor.Name + ";" + s.ChkEnabledForeColor.ToArgb().ToString();
            this.Refresh();
        }

        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_BorderStyleChanged(object sender, EventArgs e)
        {
            // Same pattern again, for the border style of the control.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception("The control is not in the database.");

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "BorderStyle");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "BorderStyle";
                // The "int" tag matches Value holding the enum's underlying number rather than the
                // member name.
                dps.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            //Update the property's value with package editor text
            dps.Value = ((int)s.BorderStyle).ToString();
            this.Refresh();
        }

        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_NumbersThemeChanged(object sender, EventArgs e)
        {
            // The numbers theme is stored with the same get-or-add steps; this handler does not
            // repaint the form.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "NumbersTheme");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "NumbersTheme";
                // The value is whatever NumbersTheme.ToString returns, so reading it back depends
                // on that type's text form, which is why it is tagged as a plain string.
                dps.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            //Update the property's value with package editor text
            dps.Value = s.NumbersTheme.ToString();
        }

        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_ImageOnChanged(object sender, EventArgs e)
        {
            // Image handler: unlike the text handlers, its data goes to the Image column and it
            // updates picture boxes afterwards.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "ImageOn");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "ImageOn";
                // For image properties DataType holds the text that ObjectImage2String builds from
                // the image, not a fixed tag.
                dps.DataType = ObjectImage2String(s.ImageOn);
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            // DataType is set again outside the if, so an existing row also gets its DataType
            // updated when the image is replaced. For a new row, the value computed above is
            // simply written a second time.
            dps.DataType = ObjectImage2String(s.ImageOn); ;
            // The image content is kept as bytes from ObjectImage2ByteArray in the Image column;
            // Value is not touched by this handler.
            dps.Image = ObjectImage2ByteArray(s.ImageOn);

            // Runs only after the database row has been updated, so UpdateImagesPictureBoxes works
            // from the new data for this same control.
            UpdateImagesPictureBoxes((Control)sender);

        }

        /// <summary>
        /// Counterpart of the ImageOn handler for ImageOff: it takes the same steps on a row named
        /// "ImageOff".
        /// </summary>
        private void knxThermostatExt_ImageOffChanged(object sender, EventArgs e)
        {
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "ImageOff");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "ImageOff";
                dps.DataType = ObjectImage2String(s.ImageOff);
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            // As for ImageOn, DataType is refreshed for both new and existing rows before the
            // bytes are written.
            dps.DataType = ObjectImage2String(s.ImageOff); ;
            dps.Image = ObjectImage2ByteArray(s.ImageOff);

            // Picture boxes are updated last, after both the DataType and Image columns hold the
            // new off image.
            UpdateImagesPictureBoxes((Control)sender);

        }
        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_TextChanged(object sender, EventArgs e)
        {
            // Text handler: it stores the control's Text unchanged under the "Text" property and
            // does not repaint.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "Text");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "Text";
                dps.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            //Update the property's value with package editor text
            dps.Value = s.Text;
        }

        /// <summary>
		/// Sincronizza il valore di CommObject del controllo nel database con lo stesso valore di CommObject nel form.
		/// </summary>
		private void knxThermostatExt_CommObjectChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one writes no PropertiesRow. The link lives in the
            // CommObject column of the control's own row.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            // Looks up the CommObjectsRow for the comm object currently set on the control; null
            // means no matching row exists in the data set.
            KnxDataSet.CommObjectsRow commObject = GetCommObjectsRow(s.CommObject);
            if (commObject == null)
            {
                // With no matching row, the column is set to DB null, so the control keeps no link
                // to its former comm object. The return skips the assignment below.
                dr.SetCommObjectNull();
                return;
            }
            // Stores the key taken from the found row, so the control row refers to the
            // CommObjects table entry.
            dr.CommObject = commObject.CommObject;
        }

        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_TxCommObjectChanged(object sender, EventArgs e)
        {
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "TxCommObject");
            // Splitting on spaces keeps only the text before the first space; for example, a
            // ToString of "12 Some name" stores "12". String.Split never returns an empty array,
            // so the branch below runs whenever ToString returns a string.
            string[] obj = s.TxCommObject.ToString().Split(' '); //the returned value contain also the NONE description
            if (obj.Length >= 1)
            {

                // The property row is created only inside this branch, once the value to store is
                // known.
                if (dps == null)
                {
                    dps = knxDataSet.Properties.NewPropertiesRow();
                    dps.Control = dr.Control;
                    dps.Name = "TxCommObject";
                    dps.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(dps);
                }
                //Update the property's value with package editor text
                dps.Value = obj[0];
            }
        }
        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_EnableCommObjectChanged(object sender, EventArgs e)
        {
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "EnableCommObject");
            // Parsed the same way as TxCommObject: only the leading token before the first space
            // is saved.
            string[] obj = s.EnableCommObject.ToString().Split(' '); //the returned value contain also the NONE description
            if (obj.Length >= 1)
            {

                // Get-or-add for the "EnableCommObject" row, linked to the control's key like the
                // others.
                if (dps == null)
                {
                    dps = knxDataSet.Properties.NewPropertiesRow();
                    dps.Control = dr.Control;
                    dps.Name = "EnableCommObject";
                    dps.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(dps);
                }
                //Update the property's value with package editor text
                dps.Value = obj[0];
            }
        }
        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_SetPointGroupAddressChanged(object sender, EventArgs e)
        {
            // The set-point group address is stored as the control gives it, with no parsing or
            // checks.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "SetPointGroupAddress");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "SetPointGroupAddress";
                dps.DataType = "String";
                // Tagged "String" because the address is kept as text, not split into numeric
                // parts.
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            //Update the property's value with package editor text
            dps.Value = s.SetPointGroupAddress;
        }

        /// <summary>
		/// To synchronize text of package editor and Control in propertygrid.
		/// </summary>
		private void knxThermostatExt_SetTemperatureChanged(object sender, EventArgs e)
        {
            // Set-temperature handler: same get-or-add steps, with the value converted to text
            // below.
            KnxThermostatExt s = (KnxThermostatExt)sender;
            KnxDataSet.ControlsRow dr = GetControlsRow(s);
            if (dr == null)
                throw new Exception(DoException_ControlNotInDB());

            //Get or add property.
            KnxDataSet.PropertiesRow dps = GetPropertiesRow(s, "SetTemperature");
            if (dps == null)
            {
                dps = knxDataSet.Properties.NewPropertiesRow();
                dps.Control = dr.Control;
                dps.Name = "SetTemperature";
                dps.DataType = "String";
                // Convert.ToString formats numbers with the current culture. If SetTemperature is
                // a floating-point value, 21.5 may therefore be stored as "21,5" on some systems.
                knxDataSet.Properties.AddPropertiesRow(dps);
            }
            //Update the property's value with package editor text
            dps.Value = Convert.ToString(s.SetTemperature);
        }
        #endregion knxThermostatExt

        // Carica le image dei controlli per la toolbox.


        void LoadToolBoxImageLists()
        {
            #region Small ImageList
            // Clearing first makes a repeated call rebuild the list from position 0. Appending a
            // second set would move every image and invalidate the positions recorded below.
            if (imageListOff.Images.Count > 0)
                imageListOff.Images.Clear();
            // Count - 1 right after an Add is the position of the image just added. This first
            // silver1 lands at 0, so KnxSwitch is mapped to 0.
            imageListOff.Images.Add(Properties.Resources.silver1);

            // Each slot in KnxControType2ImagesLists is indexed by the element type's enum value
            // and holds an image position. The array must be longer than the largest enum value
            // used here, or the assignment throws IndexOutOfRangeException.
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxSwitch] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.silver1);

            // In this opening run, each type is assigned before the next Add, so it gets the
            // position of the image added just above it. CtrlCommand gets 1 (the second silver1),
            // CtrlCommandPower gets 2 (Bulb_eco_OFF1), and so on up to KnxGlass at 8 (STOP1).
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlCommand] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.Bulb_eco_OFF1);

            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlCommandPower] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.Socket_OFF1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxSwitchFlat] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.Spot_OFF1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxSwitchGlobe] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.Chandelier_OFF1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxUpDown] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.SHUTTER_UP1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDownUp] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.SHUTTER_DOWN1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxUpDownPan] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.STOP1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxGlass] = imageListOff.Images.Count - 1;
            imageListOff.Images.Add(Properties.Resources.Counter);

            // No image is added between these three lines, so CtrlInteger, CtrlByte and Counter
            // all share position 9, the Counter image.
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlInteger] = imageListOff.Images.Count - 1;

            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlByte] = imageListOff.Images.Count - 1;

            KnxControType2ImagesLists[(int)KnxCommElementType.Counter] = imageListOff.Images.Count - 1;

            // From here on, each image is added before the type is assigned, so the type gets that
            // new image. KnxThermostat gets 10 and KnxThermostatExt gets 11.
            imageListOff.Images.Add(Properties.Resources.termostato);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxThermostat] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.termostatoext);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxThermostatExt] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.SemiSlider);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxSemiSlider] = imageListOff.Images.Count - 1;

            // Label, Gauge, Porcellana and VisualGauge add no image of their own, so all four
            // share position 12, the SemiSlider image added just before.
            KnxControType2ImagesLists[(int)KnxCommElementType.Label] = imageListOff.Images.Count - 1;

            KnxControType2ImagesLists[(int)KnxCommElementType.Gauge] = imageListOff.Images.Count - 1;

            KnxControType2ImagesLists[(int)KnxCommElementType.Porcellana] = imageListOff.Images.Count - 1;

            KnxControType2ImagesLists[(int)KnxCommElementType.VisualGauge] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.VideoStream);
            KnxControType2ImagesLists[(int)KnxCommElementType.VideoStream] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Temp1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxMbusPanel] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.updown);
            KnxControType2ImagesLists[(int)KnxCommElementType.ButtonUp] = imageListOff.Images.Count - 1;
            // ButtonUp and ButtonDown share position 15 (updown). Date and CtrlDate below likewise
            // share 17.
            KnxControType2ImagesLists[(int)KnxCommElementType.ButtonDown] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Time);
            KnxControType2ImagesLists[(int)KnxCommElementType.Time] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Date);
            KnxControType2ImagesLists[(int)KnxCommElementType.Date] = imageListOff.Images.Count - 1;
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlDate] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.webcam);
            KnxControType2ImagesLists[(int)KnxCommElementType.WebCamera] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Setup1);
            KnxControType2ImagesLists[(int)KnxCommElementType.GraphEditor] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.left_azzurro);
            KnxControType2ImagesLists[(int)KnxCommElementType.Picture] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label2] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.dimmer_bottom_small);
            KnxControType2ImagesLists[(int)KnxCommElementType.Dimmer] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.down_azzurro);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxUpDownLongShort] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Brightness_Incrementa1);
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlBrightness_Incrementa] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Brightness_Decrementa1);
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlBrightness_Decrementa] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Scenario_Off1);
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlScenario] = imageListOff.Images.Count - 1;

            // The label resource is added again for each Label type, so Label through Label8 get
            // separate positions (21 and 27 to 32) even though the pictures are the same.
            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label3] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label4] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label5] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label6] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label7] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label8] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.DT91);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDisplayTerm] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Shutter_Bar1);
            KnxControType2ImagesLists[(int)KnxCommElementType.ShutterBar] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.ALLSORTS);
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlAllSorts] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.attrezzi);
            KnxControType2ImagesLists[(int)KnxCommElementType.GraphEditorEx] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.ic_telnet);
            KnxControType2ImagesLists[(int)KnxCommElementType.GraphTerminal] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.TIMER_OFF1);
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlTimerOnOff] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Icon_KnxScenesSave);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxScenes] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.dieci1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDimmerScenes] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Off);
            KnxControType2ImagesLists[(int)KnxCommElementType.GraphState] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.SINEWAVE_48);
            KnxControType2ImagesLists[(int)KnxCommElementType.Slider] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Stop_Hot_icon);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxStopPlay] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Play_Disabled_icon);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxPlay] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.TermostatoOakley);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxThermostatOakley] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.down_azzurro);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDownUpShutter] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.SHUTTER_UP1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxUpShutter] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.SHUTTER_DOWN1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDownShutter] = imageListOff.Images.Count - 1;

            // Reused resources still get one entry per type. For example, Dimmer1 sits at 49 for
            // KnxDimmerAbsolute and at 50 for KnxDimmerRelative.
            imageListOff.Images.Add(Properties.Resources.Dimmer1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDimmerAbsolute] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Dimmer1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDimmerRelative] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.KnxDataDimmer_9_png);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDataDimmerAbsolute8] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.KnxDataDimmer_9_png);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDataDimmerAbsolute4] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.KnxDataDimmer_9_png);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDataDimmerRelative] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.Play_1_Hot_icon);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxRecordPlay] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label9] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label10] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.label);
            KnxControType2ImagesLists[(int)KnxCommElementType.Label11] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.down_azzurro);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxShortLongButton] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.SINISTRA1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxShutterMove] = imageListOff.Images.Count - 1;

            imageListOff.Images.Add(Properties.Resources.DESTRA1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxShutterMoveRev] = imageListOff.Images.Count - 1;

            // The last image lands at 61, so imageListOff holds 62 images when this region ends.
            imageListOff.Images.Add(Properties.Resources.HOME1);
            KnxControType2ImagesLists[(int)KnxCommElementType.KnxShutterSetPos] = imageListOff.Images.Count - 1;
            #endregion Small ImageList
            #region Large ImageList

            // Cleared for the same reason as the Off list, so positions always start again from 0.
            if (imageListOn.Images.Count > 0)
                imageListOn.Images.Clear();


            // green and red take positions 0 and 1, the same places silver1 holds twice in the Off
            // list, so both lists are aligned from the start.
            imageListOn.Images.Add(Properties.Resources.green);

            imageListOn.Images.Add(Properties.Resources.red);
            // These lines overwrite the values stored for the same types in the first region. Both
            // lists place their images in the same order up to STOP1, so the numbers come out
            // equal: CtrlCommand is 1 and KnxGlass is 8 either way.
            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlCommand] = imageListOn.Images.Count - 1;
            imageListOn.Images.Add(Properties.Resources.Bulb_eco_ON);

            KnxControType2ImagesLists[(int)KnxCommElementType.CtrlCommandPower] = imageListOn.Images.Count - 1;
            imageListOn.Images.Add(Properties.Resources.Socket_ON);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxSwitchFlat] = imageListOn.Images.Count - 1;
            imageListOn.Images.Add(Properties.Resources.Spot_ON);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxSwitchGlobe] = imageListOn.Images.Count - 1;
            imageListOn.Images.Add(Properties.Resources.Chandelier_ON);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxUpDown] = imageListOn.Images.Count - 1;
            imageListOn.Images.Add(Properties.Resources.SHUTTER_UP1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxDownUp] = imageListOn.Images.Count - 1;
            imageListOn.Images.Add(Properties.Resources.SHUTTER_DOWN1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxUpDownPan] = imageListOn.Images.Count - 1;
            imageListOn.Images.Add(Properties.Resources.STOP1);

            KnxControType2ImagesLists[(int)KnxCommElementType.KnxGlass] = imageListOn.Images.Count - 1;
            // From here on no positions are recorded; the On list only receives images, and the
            // positions stored for the Off list are the ones the types keep.
            imageListOn.Images.Add(Properties.Resources.Counter);

            imageListOn.Images.Add(Properties.Resources.termostato);

            imageListOn.Images.Add(Properties.Resources.termostatoext);

            imageListOn.Images.Add(Properties.Resources.SemiSlider);

            imageListOn.Images.Add(Properties.Resources.VideoStream);

            imageListOn.Images.Add(Properties.Resources.Temp1);

            imageListOn.Images.Add(Properties.Resources.updown);

            imageListOn.Images.Add(Properties.Resources.Time);

            imageListOn.Images.Add(Properties.Resources.Date);

            imageListOn.Images.Add(Properties.Resources.webcam);

            imageListOn.Images.Add(Properties.Resources.Setup1);


            imageListOn.Images.Add(Properties.Resources.left_azzurro);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.dimmer_bottom_small);

            imageListOn.Images.Add(Properties.Resources.down_azzurro);

            imageListOn.Images.Add(Properties.Resources.Brightness_Incrementa1);

            imageListOn.Images.Add(Properties.Resources.Brightness_Decrementa1);

            // Scenario_On1 sits at 26, the same position as Scenario_Off1 in the Off list.
            imageListOn.Images.Add(Properties.Resources.Scenario_On1);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.DT91);

            imageListOn.Images.Add(Properties.Resources.Shutter_Bar1);

            // up_azzurro has no counterpart at this point in the Off list, so every later image
            // sits one position higher than in the Off list. ALLSORTS is 35 there and 36 here.
            imageListOn.Images.Add(Properties.Resources.up_azzurro);

            imageListOn.Images.Add(Properties.Resources.ALLSORTS);

            imageListOn.Images.Add(Properties.Resources.attrezzi);

            imageListOn.Images.Add(Properties.Resources.ic_telnet);

            imageListOn.Images.Add(Properties.Resources.TIMER_ON1);

            imageListOn.Images.Add(Properties.Resources.Icon_KnxScenesSave);

            imageListOn.Images.Add(Properties.Resources.dieci1);

            imageListOn.Images.Add(Properties.Resources.On);

            imageListOn.Images.Add(Properties.Resources.SINEWAVE_48);

            imageListOn.Images.Add(Properties.Resources.Record_Normal_Red_icon);

            imageListOn.Images.Add(Properties.Resources.Step_Forward_Pressed_Blue_icon);

            imageListOn.Images.Add(Properties.Resources.TermostatoOakley);

            imageListOn.Images.Add(Properties.Resources.down_azzurro);

            imageListOn.Images.Add(Properties.Resources.SHUTTER_UP1);

            imageListOn.Images.Add(Properties.Resources.SHUTTER_DOWN1);

            imageListOn.Images.Add(Properties.Resources.Dimmer1);

            imageListOn.Images.Add(Properties.Resources.Dimmer1);

            imageListOn.Images.Add(Properties.Resources.KnxDataDimmer_9_png);

            imageListOn.Images.Add(Properties.Resources.KnxDataDimmer_9_png);

            imageListOn.Images.Add(Properties.Resources.KnxDataDimmer_9_png);

            imageListOn.Images.Add(Properties.Resources.Play_1_Hot_icon);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.label);

            imageListOn.Images.Add(Properties.Resources.down_azzurro);

            imageListOn.Images.Add(Properties.Resources.SINISTRA1);

            imageListOn.Images.Add(Properties.Resources.DESTRA1);

            // HOME1 lands at 62, giving imageListOn 63 images against 62 in imageListOff.
            imageListOn.Images.Add(Properties.Resources.HOME1);
            #endregion Large ImageList
            // The toolbox takes its small images from the Off list and its large images from the
            // On list. Both are assigned only after the lists have been fully rebuilt.
            toolBox1.SmallImageList = imageListOff;
            toolBox1.LargeImageList = imageListOn;
        }

    }
}
