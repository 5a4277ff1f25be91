/*
 * Handles the designer form's events for choosing a page format, selecting a page or control for
 * the property grid and the four image previews, rubber-band selection and group dragging on a
 * page, and keeping KnxDataSet page and control rows in step with what is on screen. The mouse
 * handlers share AlignRectReady, MouseMoving_CreateRect, MouseRect, ControlsInRectCollection and
 * distX/distY. MouseDown starts a rectangle, MouseMove stretches it, and MouseUp marks it ready. A
 * later MouseDown inside it captures the enclosed controls, and MouseMove then drags them.
 * Location and size changes are clamped to CurrentPageSize and written back to the control's row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System.Drawing.Imaging;
using System.Reflection;
using MinoNex;
using System.Collections;

namespace Client
{
	public partial class KnxProject : System.Windows.Forms.Form {

        /// <summary>
        /// Switches the page format to the 768 by 1024 preset. The other format items are reset
        /// before this one is checked.
        /// </summary>
        private void x768x1024IPadToolStripMenuItem_Click(object sender, EventArgs e) {
            ResetAllFormatoToolStripMenuItems();
            x768x1024IPadToolStripMenuItem.Checked = true;
            m_IsIPhoneType = true;
            // CurrentPageSize is the bound that Control_LocationChanged clamps every control to,
            // so choosing a format also limits where controls can be placed afterwards.
            CurrentPageSize = new Size(768, 1024);
            // The size text box is disabled so the preset size cannot be overridden by typing.
            txtPageSize.Enabled = false;
            Invalidate();
        }

        /// <summary>
        /// Same steps as the 768 by 1024 item, with width and height swapped to 1024 by 768.
        /// </summary>
        private void x1024x768IPadToolStripMenuItem_Click(object sender, EventArgs e) {
            ResetAllFormatoToolStripMenuItems();
            x1024x768IPadToolStripMenuItem.Checked = true;
            m_IsIPhoneType = true;
            CurrentPageSize = new Size(1024, 768);
            txtPageSize.Enabled = false;
            Invalidate();
        }

        /// <summary>
        /// Same steps as the other presets, for a 1024 by 600 page.
        /// </summary>
        private void x1024x600QPadToolStripMenuItem_Click(object sender, EventArgs e) {
            ResetAllFormatoToolStripMenuItems();
            x1024x600QPadToolStripMenuItem.Checked = true;
            m_IsIPhoneType = true;
            CurrentPageSize = new Size(1024, 600);
            txtPageSize.Enabled = false;
            Invalidate();
        }

        /// <summary>
        /// Shows the selected control's state images in the four preview boxes: up-left for the off
        /// image or the single icon, down-left for the on image, up-right for the alarm or
        /// far-right image, and down-right for KnxDataNumeric only.
        /// </summary>
        private void UpdateImagesPictureBoxes(Control control)
        {
            // All four boxes are cleared first, so a control that fills fewer slots does not keep
            // showing images left over from the previously selected control.
            pictureBoxUpLeft.Image = null;
            pictureBoxDownLeft.Image = null;
            pictureBoxUpRight.Image = null;
            pictureBoxDownRight.Image = null;

            // A null control comes from page selection and leaves every box empty.
            if (control == null)
                return;


            // The type tests run in order and the first match wins, so a class that derives from a
            // type tested earlier is shown with that earlier branch's layout.
            if (control is KnxThreeState)
            {
                if (((KnxThreeState)control).ImageOff != null)
                {
                    // An Icon is not an Image, so it is converted with ToBitmap before it goes
                    // into a PictureBox. Any other value is cast straight to Image.
                    if (((KnxThreeState)control).ImageOff is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxThreeState)control).ImageOff).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxThreeState)control).ImageOff;
                }

                // ImageOn has no null check. A null fails the Icon test and casts to a null Image,
                // which simply leaves the down-left box empty.
                if (((KnxThreeState)control).ImageOn is System.Drawing.Icon)
                    pictureBoxDownLeft.Image = ((System.Drawing.Icon)((KnxThreeState)control).ImageOn).ToBitmap();
                else
                    pictureBoxDownLeft.Image = (System.Drawing.Image)((KnxThreeState)control).ImageOn;

                // Only KnxThreeState supplies an alarm image. Other types leave the up-right box
                // empty unless they are KnxDataNumeric.
                if (((KnxThreeState)control).AlarmImage is System.Drawing.Icon)
                    pictureBoxUpRight.Image = ((System.Drawing.Icon)((KnxThreeState)control).AlarmImage).ToBitmap();
                else
                    pictureBoxUpRight.Image = (System.Drawing.Image)((KnxThreeState)control).AlarmImage;
            }
            else if (control is KnxDataSwitch)
            {
                if (((KnxDataSwitch)control).ImageOff != null)
                {
                    if (((KnxDataSwitch)control).ImageOff is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxDataSwitch)control).ImageOff).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxDataSwitch)control).ImageOff;
                }

                if (((KnxDataSwitch)control).ImageOn is System.Drawing.Icon)
                    pictureBoxDownLeft.Image = ((System.Drawing.Icon)((KnxDataSwitch)control).ImageOn).ToBitmap();
                else
                    pictureBoxDownLeft.Image = (System.Drawing.Image)((KnxDataSwitch)control).ImageOn;
            }
            else if (control is KnxCommand)
            {
                // Command, link, exit and serial-transmit controls have a single icon, which only
                // ever fills the up-left box.
                if (((KnxCommand)control).Icon != null)
                {
                    if (((KnxCommand)control).Icon is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxCommand)control).Icon).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxCommand)control).Icon;
                }
            }
            else if (control is KnxLink)
            {
                if (((KnxLink)control).Icon != null)
                {
                    if (((KnxLink)control).Icon is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxLink)control).Icon).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxLink)control).Icon;
                }
            }
            else if (control is KnxExit)
            {
                if (((KnxExit)control).Icon != null)
                {
                    if (((KnxExit)control).Icon is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxExit)control).Icon).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxExit)control).Icon;
                }
            }
            else if (control is KnxSerialTransmit)
            {
                if ((((KnxSerialTransmit)control).Icon != null))
                {
                    if (((KnxSerialTransmit)control).Icon is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxSerialTransmit)control).Icon).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxSerialTransmit)control).Icon;
                }
            }
            else if (control is KnxDataNumeric)
            {
                if (((KnxDataNumeric)control).ImageFarLeftDown != null)
                {
                    if (((KnxDataNumeric)control).ImageFarLeftDown is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxDataNumeric)control).ImageFarLeftDown).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxDataNumeric)control).ImageFarLeftDown;
                }

                if (((KnxDataNumeric)control).ImageFarLeftDown != null)
                {
                    if (((KnxDataNumeric)control).ImageFarLeftDown is System.Drawing.Icon)
                        pictureBoxDownLeft.Image = ((System.Drawing.Icon)((KnxDataNumeric)control).ImageFarLeftDown).ToBitmap();
                    else
                        pictureBoxDownLeft.Image = (System.Drawing.Image)((KnxDataNumeric)control).ImageFarLeftDown;
                }

                if (((KnxDataNumeric)control).ImageFarRightUp != null)
                {
                    if (((KnxDataNumeric)control).ImageFarRightUp is System.Drawing.Icon)
                        pictureBoxUpRight.Image = ((System.Drawing.Icon)((KnxDataNumeric)control).ImageFarRightUp).ToBitmap();
                    else
                        pictureBoxUpRight.Image = (System.Drawing.Image)((KnxDataNumeric)control).ImageFarRightUp;
                }

                // This is the only branch that can fill the down-right box.
                if (((KnxDataNumeric)control).ImageRightUp != null)
                {
                    if (((KnxDataNumeric)control).ImageRightUp is System.Drawing.Icon)
                        pictureBoxDownRight.Image = ((System.Drawing.Icon)((KnxDataNumeric)control).ImageRightUp).ToBitmap();
                    else
                        pictureBoxDownRight.Image = (System.Drawing.Image)((KnxDataNumeric)control).ImageRightUp;
                }

            }

            else if (control is KnxThermostat)
            {
                // Both thermostat variants and the chrono thermostat use the same off/on layout as
                // KnxDataSwitch: an optional up-left off image and a down-left on image.
                if (((KnxThermostat)control).ImageOff != null)
                {
                    if (((KnxThermostat)control).ImageOff is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxThermostat)control).ImageOff).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxThermostat)control).ImageOff;
                }

                if (((KnxThermostat)control).ImageOn is System.Drawing.Icon)
                    pictureBoxDownLeft.Image = ((System.Drawing.Icon)((KnxThermostat)control).ImageOn).ToBitmap();
                else
                    pictureBoxDownLeft.Image = (System.Drawing.Image)((KnxThermostat)control).ImageOn;
            }
            else if (control is KnxThermostatExt)
            {
                if (((KnxThermostatExt)control).ImageOff != null)
                {
                    if (((KnxThermostatExt)control).ImageOff is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxThermostatExt)control).ImageOff).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxThermostatExt)control).ImageOff;
                }

                if (((KnxThermostatExt)control).ImageOn is System.Drawing.Icon)
                    pictureBoxDownLeft.Image = ((System.Drawing.Icon)((KnxThermostatExt)control).ImageOn).ToBitmap();
                else
                    pictureBoxDownLeft.Image = (System.Drawing.Image)((KnxThermostatExt)control).ImageOn;
            }
            else if (control is KnxCronoThermostat)
            {
                if (((KnxCronoThermostat)control).ImageOff != null)
                {
                    if (((KnxCronoThermostat)control).ImageOff is System.Drawing.Icon)
                        pictureBoxUpLeft.Image = ((System.Drawing.Icon)((KnxCronoThermostat)control).ImageOff).ToBitmap();
                    else
                        pictureBoxUpLeft.Image = (System.Drawing.Image)((KnxCronoThermostat)control).ImageOff;
                }

                if (((KnxCronoThermostat)control).ImageOn is System.Drawing.Icon)
                    pictureBoxDownLeft.Image = ((System.Drawing.Icon)((KnxCronoThermostat)control).ImageOn).ToBitmap();
                else
                    pictureBoxDownLeft.Image = (System.Drawing.Image)((KnxCronoThermostat)control).ImageOn;
            }
        }


        /// <summary>
        /// Makes the entry picked in the combo box the property grid's subject. Entries are matched
        /// purely by Name, first against the page and then against the page's child controls.
        /// </summary>
        private void comboBox_PropertyGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Page
            if (tabControl1.SelectedTab.Controls[0].Name == (string)((System.Windows.Forms.ComboBox)sender).SelectedItem)
            {
                // The selected tab's first child is the RTS_TabPage. Because it is compared first,
                // a child control sharing the page's name can never be reached from the combo box.
                PropertyGrid1.SelectedObject = tabControl1.SelectedTab.Controls[0];
                UpdateImagesPictureBoxes(null);
            }
            //Controls
            else
            {
                // Linear search over the page's direct children. The first name match wins. If
                // nothing matches, the grid and previews keep their previous subject.
                foreach (System.Windows.Forms.Control c in tabControl1.SelectedTab.Controls[0].Controls)
                {
                    if (c.Name == (string)((System.Windows.Forms.ComboBox)sender).SelectedItem)
                    {
                        PropertyGrid1.SelectedObject = c;
                        UpdateImagesPictureBoxes(c);
                        break;
                    }
                }
            }
        }

        private void showGroupAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a modeless window over the same knxDataSet, so the designer stays usable while
            // it is open.
            ShowGroupAdresses sga = new ShowGroupAdresses(knxDataSet);
            sga.Show();
        }
        #region Page Events

        private void Page_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering a page is accepted as a move, whatever data it carries.
            e.Effect = DragDropEffects.Move;
        }

        private void Page_DragOver(object sender, DragEventArgs e)
        {
            RTS_TabPage p = (RTS_TabPage)sender;
            Point start = p.PointToClient(new Point(e.X, e.Y));
        }

        private void Page_Click(object sender, System.EventArgs e)
        {
            // Page_Click is also called from Page_MouseDown with null EventArgs. That is harmless
            // because the arguments are not read here.
            RTS_TabPage p = sender as RTS_TabPage;
            PropertyGrid1.SelectedObject = p;

            // Selects the page's own entry; a name that is only a prefix of another entry selects
            // nothing.
            SelectControlInComboBoxPropertyGrid(p);

            // Repaints so that any selection marks drawn for a previously selected control are
            // removed.
            DoAllInvalidate();
            Console.WriteLine("PageClick");
            // Logs whether a rubber-band selection is currently active.
            Console.WriteLine(AlignRectReady.ToString());
        }

        private void Page_MouseUp(object sender, MouseEventArgs e)
        {
            // The release point is recorded whether or not a rectangle was being drawn.
            LastYMousePos = e.Y;
            LastXMousePos = e.X;

            // Releasing while stretching a rectangle turns it into an active selection. The next
            // MouseDown inside it starts a group drag instead of a new rectangle.
            if (MouseMoving_CreateRect)
            {
                AlignRectReady = true;
                MouseMoving_CreateRect = false;

            }
            // The redo entry is added after the selection state is updated, once per mouse release
            // on the page.
            Add_PageMouseUpToRedoCollection((RTS_TabPage)sender);
            DoAllInvalidate();
        }

        /// <summary>
        /// With the left button held, either drags an active selection rectangle and the controls
        /// captured in it, or stretches the rectangle being drawn. Each redraw first repeats the
        /// previous outline with the NOT-XOR pen, which cancels it, and then draws the new one.
        /// </summary>
        private void Page_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (AlignRectReady)
                {
                    using (System.Drawing.Graphics g = ((RTS_TabPage)sender).CreateGraphics())
                    {
                        RTS_TabPage p = (RTS_TabPage)tabControl1.SelectedTab.Controls[0];
                        // Erases the outline at its old position before anything moves.
                        DrawRubberBand(g, MouseRect, R2_NOTXORPEN);
                        foreach (Control c in p.Controls)
                        {
                            // Containment is tested against the rectangle before it moves.
                            // Controls dragged with it stay inside it, so they are still found on
                            // the next move. An empty capture list moves nothing.
                            if (MouseRect.Contains(new Rectangle(c.Location, c.Size)) && ControlsInRectCollection.Count > 0)
                            {
                                for (int i = 0; i != ControlsInRectCollection.Count; i++)
                                {
                                    // A control moves once for each captured name equal to its
                                    // own. Controls inside the rectangle that were not captured at
                                    // MouseDown are only refreshed.
                                    if ((string)ControlsInRectCollection[i] == c.Name)
                                    {
                                        // The control shifts by the rectangle's displacement.
                                        // Example: rectangle X 100, distX 10, mouse now at 125, so
                                        // the new rectangle X is 115 and the control moves right
                                        // by 15.
                                        c.Location = new Point(c.Location.X + e.X - distX - MouseRect.X, c.Location.Y + e.Y - distY - MouseRect.Y);
                                        c.Refresh();

                                    }
                                    else
                                    {
                                        c.Refresh();
                                    }
                                }
                            }
                        }
                        // The rectangle keeps the same size and follows the cursor, preserving the
                        // grab offset taken at MouseDown.
                        MouseRect = new Rectangle(e.X - distX, e.Y - distY, MouseRect.Width, MouseRect.Height);
                        DrawRubberBand(g, MouseRect, R2_NOTXORPEN);
                    }

                    LastYMousePos = e.Y;
                    LastXMousePos = e.X;

                    // Returning here keeps a drag from also being treated as rectangle stretching.
                    return;
                }

                if (MouseMoving_CreateRect)
                {
                    using (System.Drawing.Graphics g = ((RTS_TabPage)sender).CreateGraphics())
                    {

                        DrawRubberBand(g, MouseRect, R2_NOTXORPEN);

                        // Normalises the rectangle so width and height are never negative,
                        // whichever way the mouse went from the start point. Example: start
                        // (200,100), mouse (150,180) gives the rectangle (150,100,50,80).
                        if (RectYStartPos < e.Y)
                        {
                            if (RectXStartPos > e.X)
                            {
                                MouseRect = new Rectangle(e.X, RectYStartPos, Math.Abs(e.X - RectXStartPos), Math.Abs(e.Y - RectYStartPos));
                            }
                            else
                            {
                                MouseRect = new Rectangle(RectXStartPos, RectYStartPos, Math.Abs(e.X - RectXStartPos), Math.Abs(e.Y - RectYStartPos));
                            }
                        }
                        else
                        {
                            // When the mouse is level with or above the start point, the top edge
                            // is the mouse's Y.
                            if (RectXStartPos < e.X)
                            {
                                MouseRect = new Rectangle(RectXStartPos, e.Y, Math.Abs(e.X - RectXStartPos), Math.Abs(e.Y - RectYStartPos));
                            }
                            else
                            {
                                MouseRect = new Rectangle(e.X, e.Y, Math.Abs(e.X - RectXStartPos), Math.Abs(e.Y - RectYStartPos));
                            }
                        }


                        DrawRubberBand(g, MouseRect, R2_NOTXORPEN);
                    }
                }
                LastYMousePos = e.Y;
                LastXMousePos = e.X;
            }
        }

        /// <summary>
        /// Right click opens the paste menu. Left click either starts a new rectangle, captures the
        /// controls inside the active one for dragging, or cancels the active selection when the
        /// click falls outside it.
        /// </summary>
        private void Page_MouseDown(object sender, MouseEventArgs e)
        {
            Console.WriteLine("Page_MouseDown");
            // The undo snapshot is taken on every press, before the button is even checked.
            Add_PageMouseDownToUndoCollection((RTS_TabPage)sender);
            
            //click destro allora mostro il menu per incollare controlli copiati.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The page and the click point are kept so a later paste from the context menu can
                // drop the copied control at the place that was clicked.
                LastPageCopy = (RTS_TabPage)sender;
                PageClickPasteLocation = new Point(e.X, e.Y);
                contextMenu_CopyControl.Show((Control)(RTS_TabPage)sender, PageClickPasteLocation);
                // The menu is shown first and the page is then selected as if it had been clicked.
                Page_Click(sender, null); 
                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (!AlignRectReady)
                {
                    MouseMoving_CreateRect = true;
                    // The new rectangle starts empty at the press point, so nothing from an
                    // earlier selection carries over into it.
                    MouseRect = new Rectangle(0, 0, 0, 0);
                    AlignRectReady = false;
                    RectXStartPos = e.X;
                    RectYStartPos = e.Y;
                }
                else
                {
                    // A press inside the active rectangle starts a group drag, and the list of
                    // captured controls is rebuilt from scratch each time.
                    if (MouseRect.Contains(new Point(e.X, e.Y)))
                    {
                        if (ControlsInRectCollection == null)
                        {
                            ControlsInRectCollection = new ArrayList();
                        }

                        ControlsInRectCollection.Clear();

                        RTS_TabPage p = (RTS_TabPage)tabControl1.SelectedTab.Controls[0];
                        foreach (Control c in p.Controls)
                        {
                            //verifica se il controllo e' selezionato.
                            if (MouseRect.Contains(new Rectangle(c.Location, c.Size)))
                            {
                                // Names are stored rather than references. Page_MouseMove compares
                                // these names against each child's Name.
                                ControlsInRectCollection.Add(c.Name);
                            }
                        }

                        // The grab offset inside the rectangle. Example: rectangle at (100,50)
                        // clicked at (110,70) gives distX 10 and distY 20.
                        distX = e.X - MouseRect.X;
                        distY = e.Y - MouseRect.Y;

                        // Returning skips the reset below, so the last mouse position is kept
                        // during the drag.
                        return;
                    }
                    else
                    {
                        // A press outside the active rectangle drops the selection. The form
                        // refresh then repaints over the outline drawn with CreateGraphics.
                        AlignRectReady = false;
                        if (ControlsInRectCollection != null)
                        {
                            ControlsInRectCollection.Clear();
                        }

                        this.Refresh();
                    }
                }
            }

            // Reached when a new rectangle starts, when a selection is cancelled, and for buttons
            // other than left and right.
            LastYMousePos = LastXMousePos = 0;
        }

        /// <summary>
        /// Runs for every control placed on a page. The page must already have a row in the data
        /// set. The new control becomes the grid's subject and its name is added to the combo box.
        /// </summary>
        private void Page_ControlAdded(object sender, ControlEventArgs e)
        {
            Control c = e.Control;
            RTS_TabPage p = (RTS_TabPage)sender;
            KnxDataSet.PagesRow pr = GetPagesRow(p);

            if (pr == null)
            {
                // A control added to a page that has no PagesRow is treated as an error, and the
                // exception propagates to whoever added the control.
                throw new Exception(DoException_ControlNotInDB());
            }

            // The type is parsed from the control's runtime class name, not from its Name.
            KnxControlType KCT = KnxControlTypeParse(c.GetType().Name);

            switch (KCT)
            {
                case KnxControlType.KnxLink:
                    break;
                case KnxControlType.KnxLabel:
                    break;
                case KnxControlType.KnxGraph:
                    break;
                case KnxControlType.KnxExit:
                    break;
                case KnxControlType.KnxDataSwitch_1005:
                    break;
                case KnxControlType.KnxDataSwitch_1007:
                    break;
                case KnxControlType.KnxDataSwitch:
                    break;
                case KnxControlType.KnxDataSlider:
                    break;
                case KnxControlType.DigitalClockCtrl:
                    break;
                case KnxControlType.KnxVideoStream:
                    break;
                case KnxControlType.KnxScene:
                    break;
                case KnxControlType.KnxDateTime:
                    break;
                case KnxControlType.KnxThermometer:
                    break;
                case KnxControlType.KnxSetup:
                    break;
                case KnxControlType.KnxCommand:
                    break;
                case KnxControlType.KnxDataGeneric:
                    break;
                case KnxControlType.KnxDataNumeric:
                    break;
                case KnxControlType.KnxThermostat:
                    break;
                case KnxControlType.KnxDataSlider_5001:
                    break;
                case KnxControlType.KnxDataSlider_5003:
                    break;
                case KnxControlType.KnxDataSlider_5004:
                    break;
                case KnxControlType.KnxDataSlider_5010:
                    break;
                case KnxControlType.KnxThermostatExt:
                    break;
                case KnxControlType.KnxDate:
                    break;
                case KnxControlType.KnxTime:
                    break;
                case KnxControlType.KnxCounter:
                    break;
                case KnxControlType.KnxCounter_7001:
                    break;
                case KnxControlType.KnxCounter_12001:
                    break;
                case KnxControlType.KnxDataUpDown_3007:
                    break;
                case KnxControlType.KnxDataUpDown_3008:
                    break;
                case KnxControlType.KnxDataSwitch_3007:
                    break;
                case KnxControlType.KnxDataSwitch_3008:
                    break;
                case KnxControlType.KnxScenesSelect_5010:
                    break;
                case KnxControlType.KnxValueVolt_9020:
                    break;
                case KnxControlType.KnxValueCurr_9021:
                    break;
                case KnxControlType.KnxString_16000:
                    break;
                case KnxControlType.KnxValueLux_9004:
                    break;
                case KnxControlType.KnxValueWsp_9005:
                    break;
                case KnxControlType.KnxValuePres_9006:
                    break;
                case KnxControlType.KnxSerialTransmit:
                    break;
                case KnxControlType.Key2ndFunction:
                    break;
                case KnxControlType.KnxScenesSave:
                    break;
                case KnxControlType.KnxDataLabel_DPT5:
                    break;
                case KnxControlType.AudioSetting:
                    break;
                case KnxControlType.KnxCounter_14:
                    break;
                case KnxControlType.KnxValueGeneric_9:
                    break;
                case KnxControlType.KnxHVProgressBar:
                    break;
                case KnxControlType.KnxShutter:
                    break;
                case KnxControlType.KeyRecorder:
                    break;
                case KnxControlType.KeyPlayer:
                    break;
                case KnxControlType.KnxCronoThermostat:
                    break;
                case KnxControlType.KnxThreeState:
                    break;
                case KnxControlType.KnxSetPoint:
                    break;
                case KnxControlType.KnxDataDimmer_9:
                    break;
                case KnxControlType.KnxDataDimmer_5001:
                    break;
                case KnxControlType.KnxDataDimmer_5003:
                    break;
                case KnxControlType.KnxDataDimmer_5004:
                    break;
                case KnxControlType.KnxDataDimmer_5010:
                    break;
                case KnxControlType.PhotoContainer:
                    break;
                case KnxControlType.KnxValuePower_9024:
                    break;
                case KnxControlType.KnxShowValuePower_9024:
                    break;
                case KnxControlType.KnxShowCounter_14:
                    break;
                case KnxControlType.KnxSetPoint_14:
                    break;
                case KnxControlType.Alarm:
                    break;
                case KnxControlType.Bulb:
                    break;
                case KnxControlType.Socket:
                    break;
                case KnxControlType.Spot:
                    break;
                case KnxControlType.Chandelier:
                    break;
                case KnxControlType.ShutterUp:
                    break;
                case KnxControlType.ShutterDown:
                    break;
                case KnxControlType.Stop:
                    break;
                case KnxControlType.Increase:
                    break;
                case KnxControlType.Decrease:
                    break;
                case KnxControlType.ShiftLeft:
                    break;
                case KnxControlType.ShiftRight:
                    break;
                case KnxControlType.Home:
                    break;
                case KnxControlType.Inc_KnxSetPoint:
                    break;
                case KnxControlType.Dec_KnxSetPoint:
                    break;
                default:
                    break;
            }//switch

            KnxDataSet.ControlsRow cr = GetControlsRow(c);
            
            PropertyGrid1.SelectedObject = c;

            // Adding the name is what makes the new control selectable in
            // comboBox_PropertyGrid_SelectedIndexChanged.
            comboBox_PropertyGrid.Items.Add(c.Name);
            KnxDataPoint_IDSubField = 0;
        }

        private void Page_ControlRemoved(object sender, ControlEventArgs e)
        {

        }

        /// <summary>
        /// Mirrors the page's back color into its row. Pages without a row are ignored.
        /// </summary>
        private void Page_BackColorChanged(object sender, EventArgs e)
        {
            RTS_TabPage p = (RTS_TabPage)sender;
            KnxDataSet.PagesRow pr = GetPagesRow(p);

            if (pr == null)
            {
                return;
            }

            // The color is stored as a single ARGB integer, so alpha is kept together with the RGB
            // values.
            pr.BackgroundColor = p.BackColor.ToArgb();
        }

        /// <summary>
        /// Mirrors the page's background image into its row as bytes. Removing the image clears the
        /// stored bytes.
        /// </summary>
        private void Page_BackgroundImageChanged(object sender, EventArgs e)
        {
            RTS_TabPage p = (RTS_TabPage)sender;
            KnxDataSet.PagesRow pr = GetPagesRow(p);

            if (pr == null)
            {
                return;
            }

            if (p.BackgroundImage == null)
            {
                pr.BackgroundImage = null;
                return;
            }

            MemoryStream m = new MemoryStream();
            // The image is always re-encoded as JPEG, whatever its source format, so transparency
            // and exact pixels are not preserved in the stored bytes.
            p.BackgroundImage.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);
            pr.BackgroundImage = new byte[m.Length];
            pr.BackgroundImage = m.ToArray();
        }

        private void Page_TextChanged(object sender, EventArgs e)
        {
            RTS_TabPage p = (RTS_TabPage)sender;
            // The page's Name follows its caption. Combo box matching compares against Name, so
            // renaming the tab also renames its entry key.
            p.Name = p.Text;

            KnxDataSet.PagesRow pr = GetPagesRow(p);
            if (pr == null)
            {
                return;
            }

            // The row name is updated only when the page has a row. The control's own Name has
            // already changed either way.
            pr.Name = p.Name;
        }

        #endregion

        /// <summary>
        /// Repaints the designer when the menu bar is clicked.
        /// </summary>
        private void menuStrip1_Click(object sender, EventArgs e)
        {
            DoAllInvalidate();
        }

        private void splitContainer2_Panel1_Click(object sender, EventArgs e)
        {
            DoAllInvalidate();
        }
        #region Control Events
        /// <summary>
        /// Keeps a moved control inside the page and writes its clamped position to its
        /// ControlsRow. Controls without a row are left where they are.
        /// </summary>
        private void Control_LocationChanged(object sender, EventArgs e)
        {
            Control c= (Control) sender;
            KnxDataSet.ControlsRow cr= GetControlsRow(c);

            if (cr == null) {
                return;
            }

            try {
                // The handler is detached while it sets Location itself, so its own assignment
                // does not re-enter it recursively.
                c.LocationChanged -= new System.EventHandler(this.Control_LocationChanged);

                int x;

                x = c.Location.X;
                // Horizontal bound keeps a 2-pixel margin on the right. Example: page width 1024,
                // control width 100, X 980 gives min(922, 980) = 922.
                x = Math.Min(CurrentPageSize.Width-c.Width-2,c.Location.X);
                // Max is applied after Min, so a control wider than the page, or one at a negative
                // X, ends up at 0.
                x = Math.Max(0,x);
                
                int y;
                y = c.Location.Y;
                // The vertical bound has no extra margin: the bottom edge may touch the page edge
                // exactly.
                y = Math.Min(CurrentPageSize.Height - c.Height, c.Location.Y);
                y = Math.Max(0, y);

                c.Location = new Point(x, y);

                cr.X = c.Location.X;
                cr.Y = c.Location.Y;

                // TemporaryStopControlRefresh lets callers move many controls without a form
                // repaint after each one.
                if (!this.TemporaryStopControlRefresh)
                {
                    this.Refresh();
                }
            }
            catch { }
            finally
            {
                // The handler is re-attached in finally, so it stays wired even when clamping
                // throws. The empty catch swallows any such exception.
                c.LocationChanged += new System.EventHandler(this.Control_LocationChanged);        
            }
            
        }

        /// <summary>
        /// Copies the new size into the control's row, lets free-size controls push the size into
        /// the grid, and then re-clamps the position, because a larger control may now overhang the
        /// page edge.
        /// </summary>
        private void Control_SizeChanged(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            KnxDataSet.ControlsRow cr = GetControlsRow(c);

            if (cr == null)
            {
                return;
            }

            cr.Width = c.Width;
            cr.Height = c.Height;

            //La ktrl del video deve avere le misure inviariate ma non quelle della pictureBox..
            PropertyInfo FreeSize = c.GetType().GetProperty("FreeSize");
            // The FreeSize property is looked up by reflection, so any control class exposing a
            // bool FreeSize takes this path. Controls without it skip this block.
            if (FreeSize != null)
            {
                if ((bool)FreeSize.GetValue(c,null))
                {
                    c.Size = new Size(c.Width, c.Height);
                    // For a PhotoContainer, the inner picture box is resized to the control's full
                    // new size.
                    if (c is PhotoContainer)
                    {
                        ((PhotoContainer)c).PictureBoxSize = new Size(c.Width, c.Height);                 
                    }
                    PropertyGrid1.SelectedObject = c;
                    PropertyGrid1.Refresh();
                }
            }

            if (!this.TemporaryStopControlRefresh)
            {
                // Re-running the location handler clamps the control again for its new width and
                // height and writes the corrected X and Y back.
                Control_LocationChanged(sender, e);
                this.Refresh();
            }          
        }

        /// <summary>
        /// Selects the clicked control in the combo box. If it is found, the control becomes the
        /// copy source and its images are previewed. The redo list is then replaced with one entry
        /// holding the page, the control and its current position.
        /// </summary>
        private void control_Click(object sender, EventArgs e)
        {
            Control c = (Control )sender;
            // A negative index means no combo entry matched the control's name, so the copy source
            // and previews are left unchanged.
            int index = SelectControlInComboBoxPropertyGrid(c);

            if (index >= 0)
            {
                LastControlCopy = (Control )sender;
                UpdateImagesPictureBoxes(c);
            }

            if (RedoCollection != null && RedoCollection.Count > 0) RedoCollection.Clear();
            // A fresh list replaces the old one, so only the most recent click can be redone.
            this.RedoCollection = new ArrayList(1);
            RedoCollection.Add(new Client.UndoRedoClass((RTS_TabPage)tabControl1.SelectedTab.Controls[0], c, new Point(c.Location.X, c.Location.Y)));
        }

        /// <summary>
        /// Ends a resize or move begun elsewhere. The grid is refreshed to show the final values
        /// and the cursor is reset.
        /// </summary>
        private void control_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.IsControlSizeMoving)
            {
                PropertyGrid1.SelectedObject = sender;
                PropertyGrid1.Refresh();

                this.IsControlSizeMoving = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                DoAllInvalidate();
            }
        }

        /// <summary>
        /// Leaving the control ends a resize or move in the same way as releasing the button, so
        /// the operation does not stay active once the pointer leaves the control.
        /// </summary>
        private void control_MouseLeave(object sender, EventArgs e)
        {
            if (this.IsControlSizeMoving)
            {
                PropertyGrid1.SelectedObject = sender;
                PropertyGrid1.Refresh();

                this.IsControlSizeMoving = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                DoAllInvalidate();
            }
        }
        #endregion Control Events
	} //End Class KnxProject
} //End Namespace
