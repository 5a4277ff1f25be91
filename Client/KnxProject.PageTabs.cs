/*
 * Part of the project editor form: it keeps tab pages, the controls placed on them and the project
 * dataset in step. Adding a tab rebuilds its controls from the stored control rows. Removing a
 * page, dropping a control on the removal panel or renaming a page changes both the on-screen
 * controls and their dataset rows. In database-library mode, controls can be laid out in rows
 * automatically. Form resizing, tab selection and closing keep the splitter, the property grid
 * selector, the stored page size and the save prompts up to date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Client
{
    public partial class KnxProject : Form
    {
        /// <summary>
        /// A rename is applied in two places: the Properties rows of link-type controls in the
        /// dataset, and the Value of every live KnxLink on every tab. Nothing happens when the
        /// Controls table is empty. The early return below for "no link rows" also skips the
        /// live-control pass.
        /// </summary>
        void ModifyPropertiesLinkedToPageRenamed(string oldPageName, string newPageName)
        {
            if (knxDataSet.Controls.Rows.Count > 0)
            {
                KnxDataSet.ControlsRow[] pageButtonControlList =
                    GetControlRowsByControlType((UInt16)KnxControlType.KnxLink);
                if ((pageButtonControlList == null) || (pageButtonControlList.Length == 0))
                {
                    return;
                }
                foreach (KnxDataSet.ControlsRow pageControlsRow in pageButtonControlList)
                {
                    KnxDataSet.PropertiesRow rowProperties;

                    // GetPropertiesRow returns null when this control has no matching property, so
                    // only rows that are found get the new name.
                    rowProperties = GetPropertiesRow(pageControlsRow.Control, oldPageName);

                    if (rowProperties != null)
                    {
                        rowProperties.Value = newPageName;
                    }
                }
                {
                    // Each TabPage holds its RTS_TabPage as its first child, which is why
                    // Controls[0] is cast here and in the other page loops.
                    RTS_TabPage tabPage = null;
                    int k,l;
                        for (k = 0; k < tabControl1.TabPages.Count; k++)
                        {
                            tabPage = (RTS_TabPage)(tabControl1.TabPages[k].Controls[0]);
                            if (tabPage.Controls.Count > 0)
                            {
                                for (l = 0; l < tabPage.Controls.Count; l++)
                                {
                                    // The is-test also matches subclasses of KnxLink, and only
                                    // links whose Value equals the old name exactly are
                                    // retargeted.
                                    if ((tabPage.Controls[l] is MinoNex.KnxLink) &&
                                        (((MinoNex.KnxLink)tabPage.Controls[l]).Value == oldPageName))
                                    {
                                        ((MinoNex.KnxLink)(tabPage.Controls[l])).Value = newPageName;
                                    }
                                }
                            }
                        }
                }
            }
        }

        /// <summary>
        /// Removes the selected tab and its Pages row. The Pages row is found by name.
        /// </summary>
        private void RemovePage_Click(object sender, EventArgs e)
        {
            if (tabControl1.Controls.Count == 0)
            {
                return;
            }
            RTS_TabPage page = (RTS_TabPage)tabControl1.SelectedTab.Controls[0];
            // Single quotes in the name are doubled for the DataTable filter syntax. For example,
            // a page named Kid's Room becomes the filter Name = 'Kid''s Room'.
            KnxDataSet.PagesRow[] rowArray = (KnxDataSet.PagesRow[])knxDataSet.Pages.Select("Name = '" + (page.Name ?? "").Replace("'", "''") + "'");
            // If no row has this name, the tab is kept, so the screen and the dataset do not
            // diverge.
            if (rowArray.Length < 1)
            {
                return;
            }
            // page.Parent is the TabPage that wraps the page. Only the first matching row is
            // deleted.
            tabControl1.Controls.Remove(page.Parent);
            rowArray[0].Delete();
        }

        

        #region removeControl

        /// <summary>
        /// Every drag over the removal panel is offered as a move. The check on what is being
        /// dragged happens at drop time.
        /// </summary>
        private void panel2_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        private void panel2_DragDrop(object sender, DragEventArgs e)
        {
            // Drops are handled only when the data carries exactly one format. The object stored
            // under that format must be a Control, or the drop is ignored.
            if (e.Data.GetFormats().Length != 1)
            {
                return;
            }
            Control control = e.Data.GetData(e.Data.GetFormats()[0]) as Control;
            if (control == null)
            {
                return;
            }

            // The dropped control's entry is searched for in the property grid selector.
            // FindString matches prefixes regardless of case and wraps around to the start, so
            // each hit is checked for exact equality.
            int findStringIndex = -1;
            while (true)
            {
                // For example, with items [Page1, Btn2, Btn] and name Btn, the first search
                // returns 1 (Btn2, not equal) and the next returns 2, which is equal. Any
                // exception while searching counts as "not found".
                try
                {
                    int previousIndex = findStringIndex;
                    findStringIndex = comboBox_PropertyGrid.FindString(control.Name, findStringIndex);
                    // An index that is not larger than the previous one means there was no match
                    // (-1) or the search wrapped back. Either way, no exact entry exists.
                    if (findStringIndex > previousIndex)
                    {
                        if ((String)comboBox_PropertyGrid.Items[findStringIndex] == control.Name)
                        {
                            break;
                        }
                    }
                    else
                    {
                        findStringIndex = -1;
                        break;
                    }
                }
                catch { findStringIndex = -1; break; }
            }
            // The selector entry is removed only if an exact match was found. The control itself
            // is removed whether or not it was found.
            if (findStringIndex >= 0)
            {
                comboBox_PropertyGrid.Items.RemoveAt(findStringIndex);
                comboBox_PropertyGrid.Refresh();
            }

            // The control leaves the page before its database row is deleted, so handlers raised by
            // the removal (VisibleChanged) still find the row.
            RTS_TabPage page = (RTS_TabPage)tabControl1.SelectedTab.Controls[0];
            // Remove does nothing if the control is not a child of the selected page, but its row
            // is still deleted next.
            page.Controls.Remove(control);

            GetControlsRow(control).Delete();

        }
        #endregion

        /// <summary>
        /// Rebuilds a newly added tab's controls from its Controls rows. Each row gives a control,
        /// its position and size, the dataset table it reads from, its events, and then its place
        /// on the page. Any exception is shown in a message box and stops loading the remaining
        /// controls of that page.
        /// </summary>
        private void tabControl1_PageAdded(object sender, ControlEventArgs e)
        {
            try
                {
                    RTS_TabPage page = (RTS_TabPage)e.Control.Controls[0];

                    KnxDataSet.PagesRow rowPages = GetPagesRow(page);

                    if (rowPages == null)
                    {
                        // This exception is caught by the handler's own catch, so the user sees
                        // the message and the tab stays empty.
                        throw new Exception(GetStringResource("Mesg_Err_PageNotFoundInDB", "Page not found in the database!"));
                    }

                    KnxDataSet.ControlsRow[] controlsRowArray = GetControlsRows(page);
                    foreach (KnxDataSet.ControlsRow controlsRow in controlsRowArray)
                    {
                        // The regex takes the first run of non-blank characters up to its last
                        // letter, dropping a numeric suffix. For example, the name KnxLink12 gives
                        // KnxLink.
                        string strKeyType = System.Text.RegularExpressions.Regex.Match(controlsRow.Name, @"\S*[a-z|A-Z]").ToString();
                        KnxControlType type;
                        // When that prefix is a key of controlType, the type comes from the name;
                        // otherwise it comes from the stored ControlType number.
                        if (controlType.ContainsKey(strKeyType))
                        {
                            type = (KnxControlType) Enum.Parse(typeof (KnxControlType), strKeyType);
                        }
                        else
                        {
                            type = (KnxControlType) controlsRow.ControlType;
                        }
                        Control control = newKnxControl(type);
                        // Layout is suspended until the control is fully configured and placed on
                        // the page.
                        control.SuspendLayout();
                        control.Name = controlsRow.Name;
                        control.Location = new System.Drawing.Point(controlsRow.X, controlsRow.Y);

                        // The stored size is kept aside because adding the control to the page may
                        // change it; see the check after the Add.
                        System.Drawing.Size oldSize = new System.Drawing.Size(controlsRow.Width, controlsRow.Height);
                        control.Size = new System.Drawing.Size(controlsRow.Width, controlsRow.Height);
                        // Each type receives the table it reads from and, for most types, the name
                        // of its communication object. Several enum values share one cast, so
                        // newKnxControl must return that class or a subclass for each of them;
                        // otherwise the cast throws and loading stops. Types not listed get no
                        // binding.
                        switch (type)
                        {
                            case KnxControlType.KnxDataSwitch:
                            case KnxControlType.KnxDataSwitch_3007:
                            case KnxControlType.KnxDataSwitch_3008:
                            case KnxControlType.KnxScenesSelect_5010:
                            case KnxControlType.KnxShutter:
                            case KnxControlType.KnxThreeState:
                            case KnxControlType.KnxSetPoint:
                            case KnxControlType.KnxSetPoint_14:
                            case KnxControlType.Alarm:
                            case KnxControlType.Bulb:
                            case KnxControlType.Socket:
                            case KnxControlType.Spot:
                            case KnxControlType.Chandelier:
                            case KnxControlType.ShutterUp:
                            case KnxControlType.ShutterDown:
                            case KnxControlType.Stop:
                            case KnxControlType.Increase:
                            case KnxControlType.Decrease:
                            case KnxControlType.Inc_KnxSetPoint:
                            case KnxControlType.Dec_KnxSetPoint:
                                {
                                    MinoNex.KnxDataSwitch knxProperty = ((MinoNex.KnxDataSwitch)control);
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }

                            case KnxControlType.KnxDataSlider:
                                {
                                    MinoNex.KnxDataSlider knxProperty = ((MinoNex.KnxDataSlider)control);
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            // Navigation controls read the Pages table instead of communication
                            // objects.
                            case KnxControlType.KnxLink:
                            case KnxControlType.ShiftLeft:
                            case KnxControlType.ShiftRight:
                            case KnxControlType.Home:
                                ((MinoNex.KnxLink)control).dataTable = knxDataSet.Pages;
                                break;

                            // The graph is bound to GroupAddresses and gets no CommObject name.
                            case KnxControlType.KnxGraph: ((MinoNex.KnxGraph)control).dataTable = knxDataSet.GroupAddresses;
                                break;
                            // A scene needs both the Scenes table and GroupAddresses, plus its
                            // CommObject name.
                            case KnxControlType.KnxScene:
                                {
                                    MinoNex.KnxScene knxProperty = (MinoNex.KnxScene)control;
                                    knxProperty.dataTable = knxDataSet.Scenes;
                                    knxProperty.groupAddresses = knxDataSet.GroupAddresses;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxThermometer:
                                ((MinoNex.KnxThermometer)control).dataTable = knxDataSet.CommObjects;
                                ((MinoNex.KnxThermometer)control).CommObject = GetControlCommObjectName((MinoNex.KnxThermometer)control);
                                break;
                            case KnxControlType.KnxValueVolt_9020:
                            case KnxControlType.KnxValueCurr_9021:
                            case KnxControlType.KnxValueLux_9004:
                            case KnxControlType.KnxValueWsp_9005:
                            case KnxControlType.KnxValuePres_9006:
                            case KnxControlType.KnxValuePower_9024:
                            case KnxControlType.KnxShowValuePower_9024:
                            // All these value and show types are handled through the
                            // KnxValueVolt_9020 class.
                            case KnxControlType.KnxShowCounter_14:
                                ((MinoNex.KnxValueVolt_9020)control).dataTable = knxDataSet.CommObjects;
                                ((MinoNex.KnxValueVolt_9020)control).CommObject = GetControlCommObjectName((MinoNex.KnxValueVolt_9020)control);
                                break;
                            case KnxControlType.KnxValueGeneric_9:
                                ((MinoNex.KnxValueGeneric_9)control).dataTable = knxDataSet.CommObjects;
                                ((MinoNex.KnxValueGeneric_9)control).CommObject = GetControlCommObjectName((MinoNex.KnxValueGeneric_9)control);
                                break;
                            case KnxControlType.KnxHVProgressBar:
                                ((MinoNex.KnxHVProgressBar)control).dataTable = knxDataSet.CommObjects;
                                ((MinoNex.KnxHVProgressBar)control).CommObject = GetControlCommObjectName((MinoNex.KnxHVProgressBar)control);
                                break;
                            case KnxControlType.KnxString_16000:
                                ((MinoNex.KnxString_16000)control).dataTable = knxDataSet.CommObjects;
                                ((MinoNex.KnxString_16000)control).CommObject = GetControlCommObjectName((MinoNex.KnxString_16000)control);
                                break;
                            case KnxControlType.KnxCounter:
                            case KnxControlType.KnxCounter_7001:
                            case KnxControlType.KnxCounter_12001:
                            case KnxControlType.KnxCounter_14:
                                {
                                    MinoNex.CounterLib.KnxCounter knxProperty = (MinoNex.CounterLib.KnxCounter)control;
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxDataGeneric:
                                {
                                    MinoNex.KnxDataGeneric knxProperty = (MinoNex.KnxDataGeneric)control;
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxDate:
                                {
                                    MinoNex.KnxDate knxProperty = (MinoNex.KnxDate)control;
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxTime:
                                {
                                    MinoNex.KnxTime knxProperty = (MinoNex.KnxTime)control;
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            // These numeric and slider types use the CommObjects property rather
                            // than dataTable.
                            case KnxControlType.KnxDataNumeric:
                            case KnxControlType.KnxDataSlider_5001:
                            case KnxControlType.KnxDataSlider_5003:
                            case KnxControlType.KnxDataSlider_5004:
                            case KnxControlType.KnxDataSlider_5010:
                                {
                                    MinoNex.KnxDataNumeric knxProperty = (MinoNex.KnxDataNumeric)control;
                                    knxProperty.CommObjects = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxDataDimmer_9:
                            case KnxControlType.KnxDataDimmer_5001:
                            case KnxControlType.KnxDataDimmer_5003:
                            case KnxControlType.KnxDataDimmer_5004:
                            case KnxControlType.KnxDataDimmer_5010:
                                {
                                    MinoNex.KnxDataSliderBase knxProperty = (MinoNex.KnxDataSliderBase)control;
                                    knxProperty.CommObjects = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxDataLabel_DPT5:
                                {
                                    MinoNex.KnxDataLabel_DPT5 knxProperty = (MinoNex.KnxDataLabel_DPT5)control;
                                    knxProperty.CommObjects = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxDataUpDown_3007:
                            case KnxControlType.KnxDataUpDown_3008:
                                {
                                    MinoNex.KnxDataUpDown knxProperty = (MinoNex.KnxDataUpDown)control;
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            // The thermostat types only receive GroupAddresses; no CommObject name
                            // is set for them.
                            case KnxControlType.KnxThermostat:
                                ((MinoNex.KnxThermostat)control).groupAddresses = knxDataSet.GroupAddresses;
                                break;
                            case KnxControlType.KnxThermostatExt:
                                ((MinoNex.KnxThermostatExt)control).groupAddresses = knxDataSet.GroupAddresses;
                                break;
                            case KnxControlType.KnxCronoThermostat:
                                ((MinoNex.KnxCronoThermostat)control).groupAddresses = knxDataSet.GroupAddresses;
                                break;
                            case KnxControlType.KnxSerialTransmit:
                                {
                                    MinoNex.KnxSerialTransmit knxProperty = (MinoNex.KnxSerialTransmit)control;
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                            case KnxControlType.KnxVideoStream:
                                {
                                    MinoNex.KnxVideoStream knxProperty = (MinoNex.KnxVideoStream)control;
                                    knxProperty.dataTable = knxDataSet.CommObjects;
                                    knxProperty.CommObject = GetControlCommObjectName(knxProperty);
                                    break;
                                }
                        }

                        // Stored properties and events are applied before the control joins the
                        // page. The false flag is passed to SetControlEvents as its second
                        // argument.
                        SetControlProperties(knxDataSet, control, control);
                        SetControlEvents(control, false);

                        page.Controls.Add(control);

                        // If adding the control changed its size, the size read from the row is
                        // restored. For example, a 100x40 row that became 120x40 is set back to
                        // 100x40.
                        if ((oldSize.Width != control.Size.Width) || (oldSize.Height != control.Size.Height))
                        {
                            control.Size = oldSize;
                        }

                        control.ResumeLayout();
                        // BringToFront puts each control above the ones loaded before it.
                        control.BringToFront();
                    }

                    // In database-library mode, a page with two or more controls is rearranged
                    // into rows right after loading.
                    if (WorkingOnDBLibrary == true)
                    {
                        if (page.Controls.Count > 1)
                        {
                            AlignDbLibraryPageControls(page);
                        }
                    }
                }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every outcome: the thread blocks for one second, then
                // TemporaryStopControlRefresh is cleared.
                System.Threading.Thread.Sleep(1000);
                TemporaryStopControlRefresh = false;
            }
        }

        /// <summary>
        /// Checks every control on every tab against the current page size and passes each
        /// out-of-bounds control to Control_LocationChanged with null event args. The right edge
        /// allows 3 pixels and the bottom 1. For example, with width 800 a 100-wide control is
        /// outside at X 701, because 800 - 100 - 3 = 697 &lt; 701.
        /// </summary>
        void CheckControlMargins()
        {
            RTS_TabPage tabPage = null;
            for (int k = 0; k < tabControl1.TabPages.Count; k++)
            {
                tabPage = (RTS_TabPage)tabControl1.TabPages[k].Controls[0];
                if (tabPage.Controls.Count > 0)
                {
                    for (int l = 0; l < tabPage.Controls.Count; l++)
                    {
                        if ((tabPage.Controls[l].Location.X < 0) ||
                            ((currentPageSize.Width - tabPage.Controls[l].Width - 3) <
                             tabPage.Controls[l].Location.X) ||
                            (tabPage.Controls[l].Location.Y < 0) ||
                            ((currentPageSize.Height - tabPage.Controls[l].Height - 1) <
                             tabPage.Controls[l].Location.Y))
                        {
                            Control_LocationChanged(tabPage.Controls[l], null);
                        }
                    }

                        // Each page with controls is repainted after its check, and the form is
                        // repainted once at the end.
                        tabPage.Refresh();
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Lays out every tab. The per-page results are OR-ed, so every page is aligned and the
        /// warning appears at most once.
        /// </summary>
        void AlignDbLibraryAllPagesControls()
        {
            RTS_TabPage tabPage = null;
            bool anyPageOverflowed = false;
            for (int k = 0; k < tabControl1.TabPages.Count; k++)
            {
                tabPage = (RTS_TabPage)tabControl1.TabPages[k].Controls[0];
                anyPageOverflowed |= AlignDbLibraryPageControls(tabPage);
            }
            if (anyPageOverflowed == true)
            {
                MessageBox.Show (GetStringResource("Mesg_WarningControlsOverwritten", "WARNING: Controls Overwritten"), 
                    "",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Flows the page's controls in collection order into rows separated by 5-pixel gaps. It
        /// returns true if any control did not fit in the page height. For example, at width 300
        /// with three 100-wide controls, the second goes at X 105 (300 &gt; 205) and the third
        /// wraps to a new row (300 is not &gt; 310).
        /// </summary>
        bool AlignDbLibraryPageControls(RTS_TabPage Page)
        {
            bool retVal = false;
            tabControl1.SuspendLayout();
            Page.SuspendLayout();
            if (Page.Controls.Count > 0)
            {
                Page.Controls[0].Location = new System.Drawing.Point(0, 0);
                int totalHeight = 0;
                int maxHeightNewRow = Page.Controls[0].Height;

                for (int l = 1; l < Page.Controls.Count; l++)
                {
                    // A control stays on the current row only while the page width is greater than
                    // the previous control's right edge plus this width plus the gap.
                    if (this.currentPageSize.Width > (Page.Controls[l-1].Right + Page.Controls[l].Width + 5))
                    {
                        Page.Controls[l].Location = new System.Drawing.Point(Page.Controls[l - 1].Right + 5, totalHeight);
                        if (Page.Controls[l].Height > maxHeightNewRow)
                        {
                            maxHeightNewRow = Page.Controls[l].Height;
                        }
                    }
                    else
                    {
                        // A new row starts below the tallest control of the row just finished,
                        // plus 5 pixels.
                        totalHeight += maxHeightNewRow + 5;
                        if ((totalHeight + Page.Controls[l].Height) > this.currentPageSize.Height)
                        {
                            // A control that would pass the bottom edge is stacked at the origin,
                            // overlapping others, and the overflow is reported.
                            Page.Controls[l].Location = new System.Drawing.Point(0, 0);
                            retVal = true;
                        }
                        else
                        {
                            Page.Controls[l].Location = new System.Drawing.Point(0, totalHeight);
                        }
                        // The new row's height starts from the control that opened it.
                        maxHeightNewRow = Page.Controls[l].Height;
                    }
                }
            }
            Page.ResumeLayout();
            tabControl1.ResumeLayout();
            return (retVal); 
        }

        private void tabControl1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Selecting a tab shows it in the property grid and refills the selector with its
        /// controls.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            PropertyGrid1.SelectedObject = tabControl1.SelectedTab;
            PropertyGridComboInitialize(sender);
        }

        /// <summary>
        /// When the TabControl size changes, stores the current page size into the db
        /// </summary>
        private void tabControl1_SizeChanged(object sender, EventArgs e)
        {
                // The row named "Size" is created on first use, so one row is kept and overwritten
                // on each resize. Its value is the text form of CurrentPageSize.
                KnxDataSet.DbPropertiesRow rowProperties = GetDbPropertiesRow("Size");
                if (rowProperties == null)
                {
                    rowProperties = knxDataSet.DbProperties.NewDbPropertiesRow();
                    rowProperties.Name = "Size";
                    rowProperties.DataType = "Size";
                    knxDataSet.DbProperties.AddDbPropertiesRow(rowProperties);
                }
                rowProperties.Value = CurrentPageSize.ToString();
        }



        /// <summary>
        /// Fills the selector with the page's name first, then each control's name in collection
        /// order, and selects the page entry. The sender must be the TabControl. panel2_DragDrop
        /// removes entries from this list by exact name.
        /// </summary>
        private void PropertyGridComboInitialize(object sender)
        {
            comboBox_PropertyGrid.SuspendLayout();
            comboBox_PropertyGrid.Items.Clear();
            comboBox_PropertyGrid.Text = "";
            if (tabControl1.TabCount == 0)
            {
                return;
            }
            RTS_TabPage page = (RTS_TabPage)((TabControl)sender).SelectedTab.Controls[0];
            if (page != null)
            {
                comboBox_PropertyGrid.Items.Add(page.Name);
                for (int i = 0; i < page.Controls.Count; i++)
                {
                    comboBox_PropertyGrid.Items.Add(page.Controls[i].Name);
                }
                comboBox_PropertyGrid.SelectedIndex = 0;
            }
            comboBox_PropertyGrid.ResumeLayout();
        }

        /// <summary>
        /// Keeps the splitter just right of the tab control. Below a form width of 1026, the second
        /// panel is narrowed to 60. Any exception from these setters is ignored.
        /// </summary>
        private void KnxProject_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                splitContainer2.SplitterDistance = tabControl1.Width + 1;
                if (Size.Width < 1026)
                {
                    splitContainer2.Panel2MinSize = 60;
                    splitContainer2.Width = 60;
                }
            }
            catch (Exception)
            {
            }
        }

        private void splitContainer2_SizeChanged(object sender, EventArgs e)
        {
        }
        private void PropertyGrid1_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The library dataset is settled first. Yes saves it and No discards its changes, with no
        /// option to cancel. The project dataset then offers Yes, No or Cancel, and Cancel keeps
        /// the form open. Library changes are already saved or discarded by then.
        /// </summary>
        private void KnxProject_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (knxLibraryDataSet != null)
            {
                if (knxLibraryDataSet.HasChanges() == true)
                {
                    if (MessageBox.Show(GetStringResource("Mesg_AskForDBLibrarySaving", "Save DB Library Modifications ?"),
                        GetStringResource("Mesg_DBLibraryModified", "DB Library Modified"),
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        UpdateKnxLibraryDatabase();
                    }
                    else
                    {
                        knxLibraryDataSet.RejectChanges();
                    }
                }
            }

            if (knxDataSet.HasChanges() == true)
            {
                switch (MessageBox.Show(GetStringResource("Mesg_AskForSaving", "Vuoi Salvare le modifiche?"), "", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.No: break;
                    // The save menu handler is reused with null arguments.
                    case DialogResult.Yes: saveToolStripMenuItem_Click(null, null); break;
                    case DialogResult.Cancel: e.Cancel = true; break;
                }
            }
        }
        /// <summary>
        /// Both open commands share OpenToolStripMenuItem. False opens a project and true opens the
        /// database library.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenToolStripMenuItem(false);
        }

        private void openDBLibraryStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenToolStripMenuItem(true);
        }

    }
}
