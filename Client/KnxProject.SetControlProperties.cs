/*
 * Applies saved property rows from a KnxDataSet to a Windows Forms control by reflection,
 * converting each row's text or byte data into the type of the property it names. Both methods
 * fetch rows with GetPropertiesRows and sort each row into one of three paths: the TxCommObject
 * row, dotted "Font.*" rows that rebuild the control's font, and plain property names dispatched
 * on the reflected property's type name. After the loop, a slider whose width and height disagree
 * with its orientation has them swapped. SetControlProperties_MultiDataSet reads the rows saved
 * for the same control it writes to, while SetControlProperties reads rows saved for one control
 * and writes them onto another and handles a few more property types. Both rely on shared class
 * members: format_provider, tabControl1 and the ColorParse, PaddingParse, BorderStyleParse,
 * ByteArray2Image and ByteArray2Icon helpers.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using Microsoft.Win32;
using MinoNex;


namespace Client
{
    public partial class KnxProject : Form
    {
        /// <summary>
        /// Writes each saved row of control back onto that same control, in row order, so a later
        /// row for the same property overwrites an earlier one. Plain-property failures are
        /// reported one row at a time and the loop goes on, so a single bad row does not stop the
        /// rest.
        /// </summary>
        private void SetControlProperties_MultiDataSet(KnxDataSet src_dataset, KnxDataSet dest_dataset, Control control)
        {
            // Rows are keyed by the control itself. An empty array skips the loop and leaves only
            // the slider step at the end.
            KnxDataSet.PropertiesRow[] rows = GetPropertiesRows(src_dataset, control);
            foreach (KnxDataSet.PropertiesRow row in rows)
            {
                #region TxCommObject
                // The TxCommObject value is row.Value, plus, when Image holds bytes, a space and
                // those bytes read as ASCII text; for example Value "A" with the bytes of "B C"
                // gives "A B C". This branch is outside any try, so a throwing setter leaves the
                // method.
                if (row.Name == "TxCommObject")
                {
                    PropertyInfo pi = control.GetType().GetProperty(row.Name);

                    // A control without a TxCommObject property skips the row silently, and an
                    // empty Image array appends nothing.
                    if (pi != null)
                        if (row.IsImageNull())
                            pi.SetValue(control, row.Value, null);
                        else
                            pi.SetValue(control, row.Value + (row.Image != null && row.Image.Length > 0 ? " " + Encoding.ASCII.GetString(row.Image) : ""), null);

                }
                #endregion

                else if (row.Name.Contains("."))
                {
                    // A dotted name such as "Font.Size" splits into the property and its part;
                    // only the "Font" prefix is acted on, and any other prefix is ignored.
                    string[] names = row.Name.Split('.');
                    switch (names[0])
                    {
                        // this code manages fonts
                        case "Font":
                            // Size and location are saved first because assigning a new Font can
                            // resize an auto-sizing control; they are put back after the font is
                            // set so the saved layout stays as it was.
                            Size size = control.Size;
                            Point loc = control.Location;

                            // Every Control has a Font property, so this lookup finds it on any
                            // control passed in.
                            PropertyInfo pi = control.GetType().GetProperty("Font");
                            Font old_font = (Font)pi.GetValue(control, null);
                            // font starts as the current font, so a part name that matches no
                            // case, or a failed parse, re-applies the unchanged font below.
                            Font font = old_font;
                            switch (names[1])
                            {
                                case "FontFamily":
                                    try
                                    {
                                        // The new family keeps the old size and style. A family
                                        // name that is not installed makes the constructor throw,
                                        // which is swallowed, and font stays the old one.
                                        font = new System.Drawing.Font(new FontFamily(row.Value), old_font.Size, old_font.Style);
                                    }
                                    catch { }
                                    break;
                                case "Size":
                                    try
                                    {
                                        // Dots are replaced with commas before parsing with
                                        // format_provider, so a stored "10.5" is parsed as "10,5";
                                        // a value that will not parse leaves font unchanged.
                                        font = new System.Drawing.Font(old_font.FontFamily, float.Parse(row.Value.Replace(".", ","), format_provider), old_font.Style);
                                        pi.SetValue(control, font, null);
                                    }
                                    catch { }
                                    break;
                                case "Style":
                                    try
                                    {
                                        // The integer is cast to FontStyle flags, so 3 gives Bold
                                        // | Italic because Bold is 1 and Italic is 2.
                                        font = new System.Drawing.Font(old_font.FontFamily, old_font.Size, (FontStyle)(int.Parse(row.Value)));
                                        pi.SetValue(control, font, null);
                                    }
                                    catch { }
                                    break;
                            }

                            // For every part this is the assignment that takes effect; for Size
                            // and Style it sets the same font a second time.
                            try
                            {
                                pi.SetValue(control, font, null);
                            }
                            catch { }
                            // Restoring size and location after the font is applied undoes any
                            // automatic resize the new font caused.
                            control.Size = size;
                            control.Location = loc;
                            break;

                    }
                }
                else
                {
                    // Every conversion and setter below runs inside this try, so a parse error or
                    // setter exception shows its message in a box and the loop continues with the
                    // next row.
                    try
                    {
                        // A row naming a property the control's type does not have is skipped with
                        // no message.
                        PropertyInfo pi = control.GetType().GetProperty(row.Name);
                        if (pi != null)
                        {
                            // Dispatch uses the short type name without its namespace, such as
                            // "Int32" or "Color", so same-named types from different classes, like
                            // the enumDirection types, share one case and are told apart inside
                            // it.
                            switch (pi.PropertyType.Name)
                            {
                                case "enumDirection":
                                    // Value 0 means decrease and any other number means increase.
                                    // An exact KnxDataUpDown_3007 gets Decrease or Increase, and a
                                    // subclass gets DecreaseFast or IncreaseFast; so "2" yields
                                    // Increase on the exact type and IncreaseFast on a subclass.
                                    // Non-numeric text makes Convert.ToInt32 throw, which the
                                    // outer catch reports.
                                    if (control is KnxDataUpDown_3007)
                                    {
                                        if (Convert.ToInt32(row.Value) == 0)
                                        {
                                            if (control.GetType() == typeof(KnxDataUpDown_3007))
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.Decrease, null);
                                            else
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.DecreaseFast, null);
                                        }
                                        else
                                        {
                                            if (control.GetType() == typeof(KnxDataUpDown_3007))
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.Increase, null);
                                            else
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.IncreaseFast, null);
                                        }
                                    }
                                    else if (control is KnxDataSwitch_3007)
                                    {
                                        // Only an exact KnxDataSwitch_3007 is set here; a subclass
                                        // passes the check above but keeps its current direction.
                                        if (Convert.ToInt32(row.Value) == 0)
                                        {
                                            if (control.GetType() == typeof(KnxDataSwitch_3007))
                                                pi.SetValue(control, KnxDataSwitch_3007.enumDirection.Decrease, null);
                                        }
                                        else
                                        {
                                            if (control.GetType() == typeof(KnxDataSwitch_3007))
                                                pi.SetValue(control, KnxDataSwitch_3007.enumDirection.Increase, null);
                                        }
                                    }
                                    else if (control is KnxSetPoint)
                                    {
                                        // For set points, 0 selects Decrease and any other
                                        // number selects Increase.
                                        if (Convert.ToInt32(row.Value) == 0)
                                            pi.SetValue(control, KnxSetPoint.enumDirection.Decrease, null);
                                        else
                                            pi.SetValue(control, KnxSetPoint.enumDirection.Increase, null);
                                    }
                                    break;

                                // DateTime.Parse reads the text with the current culture's date
                                // format.
                                case "Datetime":
                                case "DateTime":
                                    pi.SetValue(control, DateTime.Parse(row.Value), null);
                                    break;
                                case "Double":
                                    // double.Parse is called without format_provider and without
                                    // replacing dots, so this case reads the value with the
                                    // current culture.
                                    pi.SetValue(control, double.Parse(row.Value), null);
                                    break;
                                case "byte":
                                case "Byte":
                                    pi.SetValue(control, byte.Parse(row.Value), null);
                                    break;
                                case "float":
                                    // Same dot-to-comma rewrite as font sizes: "1.5" is parsed as
                                    // "1,5" with format_provider.
                                    pi.SetValue(control, float.Parse(row.Value.Replace(".", ","), format_provider), null);
                                    break;
                                case "Int64":
                                    pi.SetValue(control, long.Parse(row.Value), null);
                                    break;
                                // This property type takes the raw stored text unchanged.
                                case "ChkEnabledText":
                                    pi.SetValue(control, row.Value, null);
                                    break;
                                case "ChkEnabledForeColor":
                                    // Colors are converted from the stored text by ColorParse.
                                    pi.SetValue(control, ColorParse(row.Value), null);
                                    break;
                                // Only an exact KnxDataSwitch is handled, and its Value is written
                                // directly instead of through pi; any other control type whose
                                // property type is named OnOff is left unchanged.
                                case "OnOff":
                                    if (control.GetType() == typeof(KnxDataSwitch))
                                    {
                                        KnxDataSwitch knxSw = (KnxDataSwitch)control;
                                        knxSw.Value = bool.Parse(row.Value) ? KnxDataSwitch.OnOff.Off : KnxDataSwitch.OnOff.On;
                                    }
                                    break;
                                case "CounterNumbersTheme":
                                    // The first character is dropped before parsing, so a stored
                                    // "x3" yields 3; an empty string makes Substring throw and the
                                    // row is reported.
                                    pi.SetValue(control, int.Parse(row.Value.Substring(1)), null);
                                    break;
                                case "Boolean":
                                    pi.SetValue(control, bool.Parse(row.Value), null);
                                    break;
                                case "Color":
                                    pi.SetValue(control, ColorParse(row.Value), null);
                                    break;
                                case "Int32":
                                    pi.SetValue(control, int.Parse(row.Value), null);
                                    break;
                                case "Orientation":
                                    // The integer is cast to Orientation, where 0 is Horizontal
                                    // and 1 is Vertical; the slider step after the loop depends on
                                    // this value.
                                    pi.SetValue(control, (Orientation)(int.Parse(row.Value)), null);
                                    break;
                                case "Single":
                                    pi.SetValue(control, float.Parse(row.Value.Replace(".", ","), format_provider), null);
                                    break;
                                case "TabPage":
                                case "RTS_TabPage":
                                    // The tab page is found by its name in tabControl1.Controls. A
                                    // name that is not there yields null, which is assigned as is;
                                    // a control found under that name that is not an RTS_TabPage
                                    // fails the cast and the row is reported.
                                    pi.SetValue(control, (RTS_TabPage)this.tabControl1.Controls[row.Value], null);
                                    break;
                                case "String":
                                    pi.SetValue(control, row.Value, null);
                                    break;
                                case "Image":
                                    // With no image bytes the property is cleared to null;
                                    // otherwise the bytes are decoded by ByteArray2Image.
                                    pi.SetValue(control, !row.IsImageNull() ? ByteArray2Image(row.Image) : null, null);
                                    break;
                                case "Icon":
                                    pi.SetValue(control, !row.IsImageNull() ? ByteArray2Icon(row.Image) : null, null);
                                    break;
                                case "BorderStyle":
                                    // The stored number is turned into a border style by
                                    // BorderStyleParse.
                                    pi.SetValue(control, BorderStyleParse(int.Parse(row.Value)), null);
                                    break;
                                case "StringAlignment":
                                    // Enum.Parse here is case-sensitive and accepts either a
                                    // member name or its number written as text.
                                    pi.SetValue(control, (StringAlignment)Enum.Parse(typeof(StringAlignment), row.Value), null);
                                    break;
                                case "VerticalAlignment":
                                    pi.SetValue(control, (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), row.Value), null);
                                    break;
                                case "HorizontalAlign":
                                    pi.SetValue(control, (HorizontalAlign)Enum.Parse(typeof(HorizontalAlign), row.Value), null);
                                    break;
                                case "ButtonBorderStyle":
                                    pi.SetValue(control, (ButtonBorderStyle)Enum.Parse(typeof(ButtonBorderStyle), row.Value), null);
                                    break;
                                // Padding text is converted by PaddingParse.
                                case "Padding":
                                    pi.SetValue(control, PaddingParse(row.Value), null);
                                    break;
                                case "ContentAlignment":
                                    pi.SetValue(control, (System.Drawing.ContentAlignment)Enum.Parse(typeof(System.Drawing.ContentAlignment), row.Value), null);
                                    break;
                                // Properties declared as object are told apart by the row's name,
                                // not by type; an object property with any other name is left
                                // untouched.
                                case "Object":
                                    switch (row.Name)
                                    {
                                        case "Wave":
                                            // A null Value clears Wave; otherwise the stored text
                                            // is assigned.
                                            if (row.IsValueNull())
                                                pi.SetValue(control, (string)null, null);
                                            else
                                                pi.SetValue(control, row.Value, null);
                                            break;
                                        case "Image":
                                        case "Icon":
                                        case "ImageOff":
                                        case "ImageOn":
                                        case "ImageRightUp":
                                        case "ImageFarRightUp":
                                        case "ImageLeftDown":
                                        case "ImageFarLeftDown":
                                            {
                                                // With no image bytes the property is cleared.
                                                // Otherwise DataType picks the decoder: "Image"
                                                // decodes a bitmap and any other value decodes an
                                                // icon.
                                                if (row.IsImageNull())
                                                    pi.SetValue(control, (string)null, null);
                                                else
                                                {
                                                    if (row.DataType == "Image")
                                                        pi.SetValue(control, ByteArray2Image(row.Image), null);
                                                    else
                                                        pi.SetValue(control, ByteArray2Icon(row.Image), null);
                                                }
                                                break;
                                            }

                                    }
                                    break;
                            }
                        }
                    }
                    catch (Exception exc) { MessageBox.Show(exc.Message); }
                }

            }
            #region Slider Cleaning

            // This runs after every row, including the Orientation row, so the final orientation
            // decides the shape: a vertical slider of 200x30 becomes 30x200, and a horizontal one
            // of 30x200 becomes 200x30. A square slider, or one whose shape already fits, is left
            // as is.
            if (control is KnxDataSliderBase)
            {
                KnxDataSliderBase knxDataSliderBase = (KnxDataSliderBase)control;
                if (knxDataSliderBase.Orientation == Orientation.Vertical
                        && knxDataSliderBase.Width > knxDataSliderBase.Height)
                    knxDataSliderBase.Size = new Size(knxDataSliderBase.Height, knxDataSliderBase.Width);
                else if (knxDataSliderBase.Orientation == Orientation.Horizontal
                        && knxDataSliderBase.Width < knxDataSliderBase.Height)
                    knxDataSliderBase.Size = new Size(knxDataSliderBase.Height, knxDataSliderBase.Width);
            }
            #endregion           

        }

        /// <summary>
        /// Reads the rows saved for sourceControl and applies them to control, so properties can be
        /// carried from one control onto another. Its plain-property switch adds cases for
        /// progress-bar draw and gradient styles, temperature steps, unit types, Char and the
        /// AlarmImage row name, and it maps OnOff differently.
        /// </summary>
        private void SetControlProperties(KnxDataSet src_dataset, Control sourceControl, Control control)
        {
            // Rows are keyed by sourceControl while properties are looked up on control, so a row
            // naming a property that control lacks is skipped without notice.
            KnxDataSet.PropertiesRow[] rows = GetPropertiesRows(src_dataset, sourceControl);
            foreach (KnxDataSet.PropertiesRow row in rows)
            {
                #region TxCommObject
                // The TxCommObject value is built as in the single-control method: Value, then a
                // space and the ASCII text of the Image bytes when there are any.
                if (row.Name == "TxCommObject")
                {
                    PropertyInfo pi = control.GetType().GetProperty(row.Name);

                    if (pi != null)
                        if (row.IsImageNull())
                            pi.SetValue(control, row.Value, null);
                        else
                            pi.SetValue(control, row.Value + (row.Image != null && row.Image.Length > 0 ? " " + Encoding.ASCII.GetString(row.Image) : ""), null);

                }
                #endregion

                else if (row.Name.Contains("."))
                {
                    // Only the "Font" prefix of a dotted name is handled; other prefixes are
                    // ignored.
                    string[] names = row.Name.Split('.');
                    switch (names[0])
                    {
                        // this code manages fonts
                        case "Font":
                            // Size and location are saved so they can be restored after the new
                            // font may have resized the control.
                            Size size = control.Size;
                            Point loc = control.Location;

                            PropertyInfo pi = control.GetType().GetProperty("Font");
                            Font old_font = (Font)pi.GetValue(control, null);
                            Font font = old_font;
                            switch (names[1])
                            {
                                case "FontFamily":
                                    try
                                    {
                                        // An uninstalled family name throws here; the catch keeps
                                        // the old font.
                                        font = new System.Drawing.Font(new FontFamily(row.Value), old_font.Size, old_font.Style);
                                    }
                                    catch { }
                                    break;
                                case "Size":
                                    try
                                    {
                                        // A stored "12.5" is parsed as "12,5" with
                                        // format_provider.
                                        font = new System.Drawing.Font(old_font.FontFamily, float.Parse(row.Value.Replace(".", ","), format_provider), old_font.Style);
                                        pi.SetValue(control, font, null);
                                    }
                                    catch { }
                                    break;
                                case "Style":
                                    try
                                    {
                                        // The integer becomes FontStyle flags, for example 1 for
                                        // Bold or 4 for Underline.
                                        font = new System.Drawing.Font(old_font.FontFamily, old_font.Size, (FontStyle)(int.Parse(row.Value)));
                                        pi.SetValue(control, font, null);
                                    }
                                    catch { }
                                    break;
                            }

                            try
                            {
                                // This assignment applies whichever font was built above, or the
                                // unchanged one.
                                pi.SetValue(control, font, null);
                            }
                            catch { }
                            // Restoring the saved size and location keeps the layout from moving
                            // when the font changes.
                            control.Size = size;
                            control.Location = loc;
                            break;

                    }
                }
                else
                {
                    // Any failure while converting or setting a plain property is shown in a
                    // message box and the next row is processed.
                    try
                    {
                        PropertyInfo pi = control.GetType().GetProperty(row.Name);

                        if (pi != null)
                        {

                            switch (pi.PropertyType.Name)
                            {
                                case "enumDrawStyle":
                                    // The text is parsed against HVProgressBar's enum with
                                    // ignoreCase set to true, so member names match in any letter
                                    // case.
                                    pi.SetValue(control, Enum.Parse(typeof(HVProgressBar.enumDrawStyle), row.Value, true), null);
                                    break;

                                case "enumGradientStyle":
                                    // Parsed case-insensitively against HVProgressBar's gradient
                                    // style enum.
                                    pi.SetValue(control, Enum.Parse(typeof(HVProgressBar.enumGradientStyle), row.Value, true), null);
                                    break;

                                case "enumDirection":

                                    // As in the single-control method: 0 means decrease and any
                                    // other number means increase, and only subclasses of
                                    // KnxDataUpDown_3007 get the Fast variants.
                                    if (control is KnxDataUpDown_3007)
                                    {
                                        if (Convert.ToInt32(row.Value) == 0)
                                        {
                                            if (control.GetType() == typeof(KnxDataUpDown_3007))
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.Decrease, null);
                                            else
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.DecreaseFast, null);
                                        }
                                        else
                                        {
                                            if (control.GetType() == typeof(KnxDataUpDown_3007))
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.Increase, null);
                                            else
                                                pi.SetValue(control, KnxDataUpDown.enumDirection.IncreaseFast, null);
                                        }
                                    }
                                    else if (control is KnxDataSwitch_3007)
                                    {
                                        // Only an exact KnxDataSwitch_3007 is changed; a subclass
                                        // keeps its current direction.
                                        if (Convert.ToInt32(row.Value) == 0)
                                        {
                                            if (control.GetType() == typeof(KnxDataSwitch_3007))
                                                pi.SetValue(control, KnxDataSwitch_3007.enumDirection.Decrease, null);
                                        }
                                        else
                                        {
                                            if (control.GetType() == typeof(KnxDataSwitch_3007))
                                                pi.SetValue(control, KnxDataSwitch_3007.enumDirection.Increase, null);
                                        }
                                    }
                                    else if (control is KnxSetPoint)
                                    {
                                        // For set points, 0 selects Decrease and any other number
                                        // selects Increase.
                                        if (Convert.ToInt32(row.Value) == 0)
                                            pi.SetValue(control, KnxSetPoint.enumDirection.Decrease, null);
                                        else
                                            pi.SetValue(control, KnxSetPoint.enumDirection.Increase, null);
                                    }
                                    break;

                                case "Datetime":
                                case "DateTime":
                                    pi.SetValue(control, DateTime.Parse(row.Value), null);
                                    break;
                                case "Double":
                                    // Parsed with the current culture, without the dot-to-comma
                                    // rewrite used for float and Single.
                                    pi.SetValue(control, double.Parse(row.Value), null);
                                    break;
                                case "enumTemperatureSteps":
                                    // The stored text is parsed as an integer and passed to the
                                    // setter as an int.
                                    pi.SetValue(control, int.Parse(row.Value), null);
                                    break;
                                case "enumUnitType":
                                    pi.SetValue(control, int.Parse(row.Value), null);
                                    break;
                                case "byte":
                                case "Byte":
                                    pi.SetValue(control, byte.Parse(row.Value), null);
                                    break;
                                case "float":
                                    pi.SetValue(control, float.Parse(row.Value.Replace(".", ","), format_provider), null);
                                    break;
                                case "Int64":
                                    pi.SetValue(control, long.Parse(row.Value), null);
                                    break;
                                case "ChkEnabledText":
                                    pi.SetValue(control, row.Value, null);
                                    break;
                                case "ChkEnabledForeColor":
                                    pi.SetValue(control, ColorParse(row.Value), null);
                                    break;
                                case "OnOff":
                                    // Unlike the single-dataset version, this accepts
                                    // KnxDataSwitch subclasses as well. "True" is stored for On.
                                    if (control is KnxDataSwitch)
                                    {
                                        KnxDataSwitch knxSw = (KnxDataSwitch)control;
                                        knxSw.Value = bool.Parse(row.Value) ? KnxDataSwitch.OnOff.On : KnxDataSwitch.OnOff.Off;
                                    }
                                    break;
                                case "CounterNumbersTheme":
                                    // The first character is dropped before parsing, so "x7" gives
                                    // 7; an empty value throws and is reported.
                                    pi.SetValue(control, int.Parse(row.Value.Substring(1)), null);
                                    break;
                                case "Boolean":
                                    pi.SetValue(control, bool.Parse(row.Value), null);
                                    break;
                                case "Char":
                                    // char.Parse needs exactly one character; an empty or longer
                                    // string throws and the row is reported.
                                    pi.SetValue(control, char.Parse(row.Value), null);
                                    break;
                                case "Color":
                                    pi.SetValue(control, ColorParse(row.Value), null);
                                    break;
                                case "Int32":
                                    pi.SetValue(control, int.Parse(row.Value), null);
                                    break;
                                case "Orientation":
                                    // 0 gives Horizontal and 1 gives Vertical; the slider step
                                    // after the loop uses the result.
                                    pi.SetValue(control, (Orientation)(int.Parse(row.Value)), null);
                                    break;
                                case "Single":
                                    pi.SetValue(control, float.Parse(row.Value.Replace(".", ","), format_provider), null);
                                    break;
                                case "RTS_TabPage":
                                case "TabPage":
                                    // A missing tab page name gives null, which is assigned; a
                                    // control under that name that is not an RTS_TabPage fails the
                                    // cast.
                                    pi.SetValue(control, (RTS_TabPage)this.tabControl1.Controls[row.Value], null);
                                    break;
                                case "String":
                                    pi.SetValue(control, row.Value, null);
                                    break;
                                case "Image":
                                    // No image bytes clears the property; otherwise
                                    // ByteArray2Image decodes them.
                                    pi.SetValue(control, !row.IsImageNull() ? ByteArray2Image(row.Image) : null, null);
                                    break;
                                case "Icon":
                                    // No image bytes clears the property; otherwise ByteArray2Icon
                                    // decodes them.
                                    pi.SetValue(control, !row.IsImageNull() ? ByteArray2Icon(row.Image) : null, null);
                                    break;
                                case "BorderStyle":
                                    pi.SetValue(control, BorderStyleParse(int.Parse(row.Value)), null);
                                    break;
                                case "StringAlignment":
                                    pi.SetValue(control, (StringAlignment)Enum.Parse(typeof(StringAlignment), row.Value), null);
                                    break;
                                case "VerticalAlignment":
                                    pi.SetValue(control, (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), row.Value), null);
                                    break;
                                case "HorizontalAlign":
                                    pi.SetValue(control, (HorizontalAlign)Enum.Parse(typeof(HorizontalAlign), row.Value), null);
                                    break;
                                case "ButtonBorderStyle":
                                    pi.SetValue(control, (ButtonBorderStyle)Enum.Parse(typeof(ButtonBorderStyle), row.Value), null);
                                    break;
                                case "Padding":
                                    pi.SetValue(control, PaddingParse(row.Value), null);
                                    break;
                                case "ContentAlignment":
                                    pi.SetValue(control, (System.Drawing.ContentAlignment)Enum.Parse(typeof(System.Drawing.ContentAlignment), row.Value), null);
                                    break;
                                case "Object":
                                    // Object-typed properties are matched by row name; this list
                                    // also accepts AlarmImage, unlike the single-control method.
                                    switch (row.Name)
                                    {
                                        case "Wave":
                                            if (row.IsValueNull())
                                                pi.SetValue(control, (string)null, null);
                                            else
                                                pi.SetValue(control, row.Value, null);
                                            break;
                                        case "Image":
                                        case "Icon":
                                        case "ImageOff":
                                        case "ImageOn":
                                        case "AlarmImage":
                                        case "ImageRightUp":
                                        case "ImageFarRightUp":
                                        case "ImageLeftDown":
                                        case "ImageFarLeftDown":
                                            {
                                                // No bytes clears the property; otherwise DataType
                                                // "Image" picks the bitmap decoder and anything else
                                                // picks the icon decoder.
                                                if (row.IsImageNull())
                                                    pi.SetValue(control, (string)null, null);
                                                else
                                                {
                                                    if (row.DataType == "Image")
                                                        pi.SetValue(control, ByteArray2Image(row.Image), null);
                                                    else
                                                        pi.SetValue(control, ByteArray2Icon(row.Image), null);
                                                }
                                                break;
                                            }

                                    }
                                    break;
                            }
                        }
                    }
                    catch (Exception exc) { MessageBox.Show(exc.Message); }
                }
            }

            #region Slider Cleaning

            // After every row is applied, a slider whose shape contradicts its orientation has its
            // width and height swapped, so a horizontal 20x150 slider becomes 150x20.
            if (control is KnxDataSliderBase)
            {
                KnxDataSliderBase knxDataSliderBase = (KnxDataSliderBase)control;
                if (knxDataSliderBase.Orientation == Orientation.Vertical
                        && knxDataSliderBase.Width > knxDataSliderBase.Height)
                    knxDataSliderBase.Size = new Size(knxDataSliderBase.Height, knxDataSliderBase.Width);
                else if (knxDataSliderBase.Orientation == Orientation.Horizontal
                        && knxDataSliderBase.Width < knxDataSliderBase.Height)
                    knxDataSliderBase.Size = new Size(knxDataSliderBase.Height, knxDataSliderBase.Width);
            }
            #endregion
        }
    }
}
