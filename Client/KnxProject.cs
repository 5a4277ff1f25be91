/*
 * Drives the page-designer form's context menu, its startup and its page commands, all working on
 * the shared knxDataSet and on the tabs in tabControl1. CM_ItemClicked picks the menu action by
 * comparing the clicked item's name with localized strings. Copy and Paste work through
 * SourceControlCopy and SourcePageCopy, which are set from LastControlCopy and LastPageCopy, so a
 * control or page must be right-clicked before Paste or Paste Page has anything to act on. Copy
 * Color stores a sampled colour in PasteColor for a later Paste Color. OnLoad closes the splash,
 * sets default folders and may ask for a password, while AddPage_Click and RenamePage_Click keep
 * the Pages table and the visible tabs in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Management;
using MinoNex;
using Client.Properties;
using Silver.UI;

namespace Client
{
    public partial class KnxProject : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles every item of the control context menu. The do/while lets the Copy Color branch
        /// run the same item again with a smaller click point when reading a pixel throws. Every
        /// other branch leaves retry false, so it runs once.
        /// </summary>
        void CM_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Set true only by the Copy Color catch block, and it is what makes the do/while run
            // another pass.
            bool retry = false;
            int I;
            Point P;

            do
            {
                // Cleared at the top of every pass, so a pass that samples a pixel without
                // throwing ends the loop instead of repeating forever.
                retry = false;
                // Every branch compares the item's Name with the string GetStringResource returns
                // for a key, with an English default. The menu items must therefore be named with
                // the same resolved strings, or no branch matches and only DoAllInvalidate runs.
                if (e.ClickedItem.Name == GetStringResource("Text_Context_AlignControl", "Align All Control"))
                {
                    // Outside the library database this item does nothing, apart from the
                    // DoAllInvalidate that follows the loop.
                    if (WorkingOnDBLibrary)
                    {
                        // Compatta le PAGINE
                        AlignDbLibraryAllPagesControls();
                    }
                }
                else if (e.ClickedItem.Name == GetStringResource("Text_Context_SaveControl", "Save Control"))
                {
                    // Saving needs the project dataset open, not the library, and a loaded library
                    // dataset. Otherwise the handler returns at once and skips DoAllInvalidate.
                    if (!WorkingOnDBLibrary && knxLibraryDataSet != null)
                    {
                        try
                        {
                            // Save also sets the copy source, just as Copy does, so a later Paste
                            // uses this same control.
                            SourceControlCopy = LastControlCopy;
                            SourcePageCopy = LastPageCopy;
                            // Only the listed types, or any type derived from them because of the
                            // `is` tests, can be saved. Any other control leaves savable false,
                            // and nothing is written or invalidated.
                            bool savable = false;
                            if (
                                SourceControlCopy is KnxDataSwitch_3007 ||
                                SourceControlCopy is KnxScenesSelect_5010 ||
                                SourceControlCopy is KnxDataSwitch ||
                                SourceControlCopy is KnxLink ||
                                SourceControlCopy is KnxExit ||
                                SourceControlCopy is KnxCommand ||
                                SourceControlCopy is KnxDataNumeric ||
                                SourceControlCopy is KnxThreeState
                                )
                                savable = true;
                            // The last argument to CopyControl is true here and false for Paste.
                            // The control and page are copied from knxDataSet into
                            // knxLibraryDataSet, and the toolbox is only updated when CopyControl
                            // returns non-null.
                            if (savable)
                            {
                                // Copy the control into the selected Page set on library DB
                                if (CopyControl(
                                    knxDataSet,
                                    knxLibraryDataSet,
                                    SourcePageCopy,
                                    SourceControlCopy, 
                                    PageClickPasteLocation, 
                                    true) != null)
                                {   // Add the control data
                                    // Each branch adds its images first and then calls AddItem
                                    // with Count - 1 of each list, so the item points at the
                                    // images just added. The item id is the control's row Control
                                    // value plus KnxLibraryNewControlsDisplacementId. Example:
                                    // with 12 images already in each list, the new pair lands at
                                    // index 12 in both.
                                    if (SourceControlCopy is KnxDataSwitch_3007)
                                    {
                                        // Images
                                        if (((KnxDataSwitch_3007)SourceControlCopy).ImageOff is Icon)
                                            imageListOff.Images.Add((Icon)((KnxDataSwitch_3007)SourceControlCopy).ImageOff);
                                        else
                                            imageListOff.Images.Add((Image)((KnxDataSwitch_3007)SourceControlCopy).ImageOff);
                                        // The image property is tested at run time so the matching
                                        // ImageList Add overload, Icon or Image, is called. Any
                                        // other type fails the Image cast and ends in the catch
                                        // message.
                                        if (((KnxDataSwitch_3007)SourceControlCopy).ImageOn is Icon)
                                            imageListOn.Images.Add((Icon)((KnxDataSwitch_3007)SourceControlCopy).ImageOn);
                                        else
                                            imageListOn.Images.Add((Image)((KnxDataSwitch_3007)SourceControlCopy).ImageOn);

                                        // Add TBC
                                        this.toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlDimensionControl]].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                    else if (SourceControlCopy is KnxScenesSelect_5010)
                                    {
                                        // Images
                                        if (((KnxDataSwitch)(KnxScenesSelect_5010)SourceControlCopy).ImageOff is Icon)
                                            imageListOff.Images.Add((Icon)((KnxDataSwitch)(KnxScenesSelect_5010)SourceControlCopy).ImageOff);
                                        else
                                            imageListOff.Images.Add((Image)((KnxDataSwitch)(KnxScenesSelect_5010)SourceControlCopy).ImageOff);
                                        // The scenes control is read through its KnxDataSwitch
                                        // base for ImageOff and ImageOn, and its item goes to the
                                        // scenario tab.
                                        if (((KnxDataSwitch)(KnxScenesSelect_5010)SourceControlCopy).ImageOn is Icon)
                                            imageListOn.Images.Add((Icon)((KnxDataSwitch)(KnxScenesSelect_5010)SourceControlCopy).ImageOn);
                                        else
                                            imageListOn.Images.Add((Image)((KnxDataSwitch)(KnxScenesSelect_5010)SourceControlCopy).ImageOn);

                                        // Add TBC
                                        this.toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlScenario]].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                    else if (SourceControlCopy is KnxSetPoint)
                                    {
                                        // Images
                                        if (((KnxSetPoint)SourceControlCopy).ImageOff is Icon)
                                            imageListOff.Images.Add((Icon)((KnxSetPoint)SourceControlCopy).ImageOff);
                                        else
                                            imageListOff.Images.Add((Image)((KnxSetPoint)SourceControlCopy).ImageOff);
                                        // The setpoint item is placed on the tab mapped to
                                        // eControlThermoRegulator.
                                        if (((KnxSetPoint)SourceControlCopy).ImageOn is Icon)
                                            imageListOn.Images.Add((Icon)((KnxSetPoint)SourceControlCopy).ImageOn);
                                        else
                                            imageListOn.Images.Add((Image)((KnxSetPoint)SourceControlCopy).ImageOn);

                                        // Add TBC
                                        this.toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlThermoRegulator]].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                    else if (SourceControlCopy is KnxDataSwitch)
                                    {
                                        // Images
                                        if (((KnxDataSwitch)SourceControlCopy).ImageOff is Icon)
                                            imageListOff.Images.Add((Icon)((KnxDataSwitch)SourceControlCopy).ImageOff);
                                        else
                                            imageListOff.Images.Add((Image)((KnxDataSwitch)SourceControlCopy).ImageOff);
                                        // Types tested earlier in this chain never reach this
                                        // branch. For a KnxThreeState a third image, the alarm
                                        // image, is appended to imageListOn after ImageOn, so the
                                        // on index given to AddItem points at the alarm image and
                                        // not at ImageOn.
                                        if (((KnxDataSwitch)SourceControlCopy).ImageOn is Icon)
                                            imageListOn.Images.Add((Icon)((KnxDataSwitch)SourceControlCopy).ImageOn);
                                        else
                                            imageListOn.Images.Add((Image)((KnxDataSwitch)SourceControlCopy).ImageOn);

                                        // Con sotto immagine allarme
                                        if (SourceControlCopy is KnxThreeState)
                                        {
                                            // Images
                                            if (((KnxThreeState)SourceControlCopy).AlarmImage is Icon)
                                                imageListOn.Images.Add((Icon)((KnxThreeState)SourceControlCopy).AlarmImage);
                                            else
                                                imageListOn.Images.Add((Image)((KnxThreeState)SourceControlCopy).AlarmImage);

                                            // Add TBC als 3State
                                            this.toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlSwitch]].AddItem(
                                                SourceControlCopy.GetType().ToString(),
                                                imageListOff.Images.Count - 1,
                                                imageListOn.Images.Count - 1,
                                                true,
                                                GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                        }
                                        // Key2ndFunction, AudioSetting, PhotoContainer, KeyRecorder, other switches
                                        else
                                        {
                                            // Add TBC
                                            if (SourceControlCopy.GetType() == typeof(Key2ndFunction))
                                            {
                                                // This test is an exact type match through GetType,
                                                // so a type derived from Key2ndFunction falls
                                                // through to the later tests. The item goes to the
                                                // last tab, TabCounter - 1.
                                                this.toolBox1[TabCounter - 1].AddItem(
                                                    SourceControlCopy.GetType().ToString(),
                                                    imageListOff.Images.Count - 1,
                                                    imageListOn.Images.Count - 1,
                                                    true,
                                                    GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                            }
                                            else if (SourceControlCopy.GetType() == typeof(AudioSetting))
                                            {
                                                // AudioSetting is also matched by exact type and
                                                // placed on the last tab.
                                                this.toolBox1[TabCounter - 1].AddItem(
                                                    SourceControlCopy.GetType().ToString(),
                                                    imageListOff.Images.Count - 1,
                                                    imageListOn.Images.Count - 1,
                                                    true,
                                                    GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                            }
                                            else if (SourceControlCopy.GetType() == typeof(PhotoContainer))
                                            {
                                                // PhotoContainer is matched by exact type too, and
                                                // its item is placed on the last tab.
                                                this.toolBox1[TabCounter - 1].AddItem(
                                                    SourceControlCopy.GetType().ToString(),
                                                    imageListOff.Images.Count - 1,
                                                    imageListOn.Images.Count - 1,
                                                    true,
                                                    GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                            }
                                            else if (SourceControlCopy is KeyRecorder)
                                            {
                                                // Unlike the three tests above, this one uses `is`,
                                                // so types derived from KeyRecorder also land on the
                                                // last tab.
                                                this.toolBox1[TabCounter - 1].AddItem(
                                                    SourceControlCopy.GetType().ToString(),
                                                    imageListOff.Images.Count - 1,
                                                    imageListOn.Images.Count - 1,
                                                    true,
                                                    GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                            }
                                            else
                                            {
                                                // KnxDataSwitch as KnxDataSwitch
                                                this.toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlSwitch]].AddItem(
                                                    SourceControlCopy.GetType().ToString(),
                                                    imageListOff.Images.Count - 1,
                                                    imageListOn.Images.Count - 1,
                                                    true,
                                                    GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                            }
                                        }
                                    }
                                    else if (SourceControlCopy is KnxLink)
                                    {
                                        // Images
                                        if (((KnxLink)SourceControlCopy).Icon is Icon)
                                        {
                                            // A link has a single icon, so the same picture goes
                                            // into both lists. This keeps the two lists the same
                                            // length and the Count - 1 indices paired.
                                            imageListOff.Images.Add((Icon)((KnxLink)SourceControlCopy).Icon);
                                            // Adding the icon to the on list as well keeps it
                                            // aligned with the off list.
                                            imageListOn.Images.Add((Icon)((KnxLink)SourceControlCopy).Icon);
                                        }
                                        else
                                        {
                                            // This is the Image path of the same single picture,
                                            // added to the off list.
                                            imageListOff.Images.Add((Image)((KnxLink)SourceControlCopy).Icon);
                                            // The same Image is added to the on list, so both
                                            // indices show one picture.
                                            imageListOn.Images.Add((Image)((KnxLink)SourceControlCopy).Icon);
                                        }
                                        // Add TBC
                                        this.toolBox1[TabCounter - 1].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                    else if (SourceControlCopy is KnxExit)
                                    {
                                        // Images
                                        if (((KnxLink)(KnxExit)SourceControlCopy).Icon is Icon)
                                        {
                                            // The exit control's Icon is read through its KnxLink
                                            // base. Like a link, it adds one picture to both
                                            // lists.
                                            imageListOff.Images.Add((Icon)((KnxLink)(KnxExit)SourceControlCopy).Icon);
                                            // The icon is also added to the on list to keep the
                                            // two lists paired.
                                            imageListOn.Images.Add((Icon)((KnxLink)(KnxExit)SourceControlCopy).Icon);
                                        }
                                        else
                                        {
                                            // This is the Image path of the exit picture, added to
                                            // the off list.
                                            imageListOff.Images.Add((Image)((KnxLink)(KnxExit)SourceControlCopy).Icon);
                                            // The same Image is added to the on list.
                                            imageListOn.Images.Add((Image)((KnxLink)(KnxExit)SourceControlCopy).Icon);
                                        }
                                        // Add TBC
                                        this.toolBox1[TabCounter - 1].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                    else if (SourceControlCopy is KnxCommand)
                                    {
                                        // Images
                                        if (((KnxCommand)SourceControlCopy).Icon is Icon)
                                        {
                                            // A command's single Icon is used for both the off and
                                            // the on image.
                                            imageListOff.Images.Add((Icon)((KnxCommand)SourceControlCopy).Icon);
                                            // The icon is also added to the on list so the indices
                                            // stay paired.
                                            imageListOn.Images.Add((Icon)((KnxCommand)SourceControlCopy).Icon);
                                        }
                                        else
                                        {
                                            // This is the Image path of the command picture, added
                                            // to the off list.
                                            imageListOff.Images.Add((Image)((KnxCommand)SourceControlCopy).Icon);
                                            // The same Image is added to the on list.
                                            imageListOn.Images.Add((Image)((KnxCommand)SourceControlCopy).Icon);
                                        }
                                        // Add TBC
                                        this.toolBox1[TabCounter - 1].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                    else if (SourceControlCopy is KnxDataNumeric)
                                    {
                                        // Images
                                        if (((KnxDataNumeric)SourceControlCopy).ImageRightUp is Icon)
                                            imageListOff.Images.Add((Icon)((KnxDataNumeric)SourceControlCopy).ImageRightUp);
                                        else
                                            imageListOff.Images.Add((Image)((KnxDataNumeric)SourceControlCopy).ImageRightUp);
                                        // For numeric controls ImageRightUp serves as the off
                                        // image and ImageLeftDown as the on image, and the item
                                        // goes to the percent tab.
                                        if (((KnxDataNumeric)SourceControlCopy).ImageLeftDown is Icon)
                                            imageListOn.Images.Add((Icon)((KnxDataNumeric)SourceControlCopy).ImageLeftDown);
                                        else
                                            imageListOn.Images.Add((Image)((KnxDataNumeric)SourceControlCopy).ImageLeftDown);
                                        // Add TBC
                                        this.toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlPercent]].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                    else if (SourceControlCopy is KnxHVProgressBar)
                                    {
                                        // Images
                                        imageListOff.Images.Add((Image)Client.Properties.Resources.Shutter_Bar);
                                        // A fixed Shutter_Bar resource is used for both images
                                        // whatever the control shows, and the item shares the
                                        // percent tab with numeric controls.
                                        imageListOn.Images.Add((Image)Client.Properties.Resources.Shutter_Bar);
                                        // Add TBC
                                        this.toolBox1[KnxControType2ToolBox[(int)KnxObject.eControlType.eControlPercent]].AddItem(
                                            SourceControlCopy.GetType().ToString(),
                                            imageListOff.Images.Count - 1,
                                            imageListOn.Images.Count - 1,
                                            true,
                                            GetControlsRow(SourceControlCopy).Control + KnxLibraryNewControlsDisplacementId);
                                    }
                                }
                            }
                            // This redraws the toolbox whenever the type qualified, including when
                            // CopyControl returned null and nothing was added.
                            if (savable)
                                this.toolBox1.Invalidate();

                        }
                        catch (Exception ee)
                        {
                            // Any exception in the copy or image steps ends here with one fixed
                            // message. Work done before the throw, such as a library row or images
                            // already added to the lists, stays in place.
                            System.Windows.Forms.MessageBox.Show("Please check all Images not null");
                        }
                    }
                    else
                        return;
                }
                else if (e.ClickedItem.Name == GetStringResource("Text_Context_Copy", "Copy"))
                {
                    // Copy only records references to the control and its page. Nothing is
                    // duplicated until Paste or Paste Page.
                    SourceControlCopy = LastControlCopy;
                    SourcePageCopy = LastPageCopy;
                }
                else if (e.ClickedItem.Name == GetStringResource("Text_Context_Paste", "Paste"))
                {
                    // Paste needs a prior Copy or Save. It copies within knxDataSet onto
                    // LastPageCopy, the page last clicked, which may differ from SourcePageCopy,
                    // at PageClickPasteLocation. The menu is hidden first so it is closed while
                    // the copy runs.
                    if (SourceControlCopy != null && SourcePageCopy != null)
                    {
                        ((ContextMenuStrip)sender).Hide();
                        CopyControl(
                            knxDataSet,
                            knxDataSet, 
                            LastPageCopy,
                            SourceControlCopy, 
                            PageClickPasteLocation, 
                            false);
                    }
                }
                else if (e.ClickedItem.Name == GetStringResource("Text_Context_PastePage", "Paste Page"))
                {
                    // The target is the page last clicked and must differ from the copied page.
                    // Otherwise, or if either page is null, the error message below is shown.
                    if (SourcePageCopy != null && LastPageCopy != null && SourcePageCopy != LastPageCopy)
                    {
                        bool Is_IncludeBackgroundImage = false;
                        // The question is only asked when the source page has a background image.
                        // Without one, none is copied.
                        if (SourcePageCopy.BackgroundImage != null)
                            Is_IncludeBackgroundImage = MessageBox.Show(GetStringResource("Mesg_IncludeBackgroundImage", "Background Image Included ?"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

                        // Sorgente in Source
                        for (I = 0; I < SourcePageCopy.Controls.Count; I++)
                        {
                            // Only controls that GetControlsRow finds a row for are copied. Any
                            // other child of the page is skipped.
                            if (GetControlsRow(SourcePageCopy.Controls[I]) != null)
                            {
                                // Each control keeps its position: P ends up equal to the source
                                // Location, so the copy appears at the same X and Y on the target
                                // page.
                                Control Source_Control = SourcePageCopy.Controls[I];
                                Point P1 = SourcePageCopy.Controls[I].Location;
                                P = new Point(P1.X, SourcePageCopy.Controls[I].Location.Y);
                                // Copia
                                CopyControl(
                                    knxDataSet,
                                    knxDataSet,
                                    LastPageCopy,
                                    Source_Control,
                                    P,
                                    false);
                            }
                        }
                        // The background image is assigned by reference after all controls are
                        // copied, so both pages then hold the same Image object.
                        if (Is_IncludeBackgroundImage)
                            LastPageCopy.BackgroundImage = SourcePageCopy.BackgroundImage;
                    }
                    else
                    {
                        // This message also covers pasting a page onto itself, not only the case
                        // where no page is selected.
                        MessageBox.Show(GetStringResource("Mesg_Err_PageUnselected", "Pagina non selezionata"));
                    }
                }
                else if (e.ClickedItem.Name == GetStringResource("Text_Context_CopyColor", "Copy Color"))
                {
                    // For a page, the colour is its BackColor. If the selected tab has a
                    // background image, the pixel under the page click point is sampled from it
                    // instead, which requires that image to be a Bitmap.
                    if (PropertyGrid1.SelectedObject is RTS_TabPage)
                    {
                        PasteColor = ((RTS_TabPage)PropertyGrid1.SelectedObject).BackColor;
                        if (tabControl1.SelectedTab.BackgroundImage != null)
                            PasteColor = ((Bitmap)tabControl1.SelectedTab.BackgroundImage).GetPixel(
                                PageClickPasteLocation.X,
                                PageClickPasteLocation.Y);
                    }
                    else if (PropertyGrid1.SelectedObject is UserControl)
                    {
                        // Pixel reads below use ControlClickPasteLocation, in the control's own
                        // coordinates. A point outside the image, or a failed cast, throws and
                        // leads to the retry in the catch.
                        try
                        {
                            // The Icon is turned into a bitmap with ToBitmap before GetPixel. An
                            // Image is cast straight to Bitmap.
                            if (PropertyGrid1.SelectedObject is KnxLink)
                            {
                                if (((KnxLink)PropertyGrid1.SelectedObject).Icon is Icon)
                                    PasteColor = ((Icon)((KnxLink)PropertyGrid1.SelectedObject).Icon).ToBitmap().GetPixel(
                                        ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                                else
                                    PasteColor = ((Bitmap)((KnxLink)PropertyGrid1.SelectedObject).Icon).GetPixel(
                                        ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                            }
                            else if (PropertyGrid1.SelectedObject is KnxDataSwitch)
                            {
                                // The picture sampled depends on Value: On reads ImageOff, and any
                                // other value reads ImageOn.
                                if (((KnxDataSwitch)PropertyGrid1.SelectedObject).Value == KnxDataSwitch.OnOff.On)
                                {
                                    if (((KnxDataSwitch)PropertyGrid1.SelectedObject).ImageOff is Icon)
                                        PasteColor = ((Icon)((KnxDataSwitch)PropertyGrid1.SelectedObject).ImageOff).ToBitmap().GetPixel(
                                            ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                                    else
                                        PasteColor = ((Bitmap)((KnxDataSwitch)PropertyGrid1.SelectedObject).ImageOff).GetPixel(
                                            ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                                }
                                else
                                {
                                    // The Icon or Bitmap choice in this branch is made from the
                                    // type of ImageOff, while the pixel is read from ImageOn.
                                    if (((KnxDataSwitch)PropertyGrid1.SelectedObject).ImageOff is Icon)
                                        PasteColor = ((Icon)((KnxDataSwitch)PropertyGrid1.SelectedObject).ImageOn).ToBitmap().GetPixel(
                                            ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                                    else
                                        PasteColor = ((Bitmap)((KnxDataSwitch)PropertyGrid1.SelectedObject).ImageOn).GetPixel(
                                            ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                                }
                            }
                            else if (PropertyGrid1.SelectedObject is KnxCommand)
                            {
                                // A command's colour is sampled from its single Icon, as for a
                                // link.
                                if (((KnxCommand)PropertyGrid1.SelectedObject).Icon is Icon)
                                    PasteColor = ((Icon)((KnxCommand)PropertyGrid1.SelectedObject).Icon).ToBitmap().GetPixel(
                                        ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                                else
                                    PasteColor = ((Bitmap)((KnxCommand)PropertyGrid1.SelectedObject).Icon).GetPixel(
                                        ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                            }
                            else if (PropertyGrid1.SelectedObject is KnxExit)
                            {
                                // The exit control is read through its KnxLink base, the same way
                                // as a link.
                                if (((KnxLink)(KnxExit)PropertyGrid1.SelectedObject).Icon is Icon)
                                    PasteColor = ((Icon)((KnxLink)(KnxExit)PropertyGrid1.SelectedObject).Icon).ToBitmap().GetPixel(
                                        ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                                else
                                    PasteColor = ((Bitmap)((KnxLink)(KnxExit)PropertyGrid1.SelectedObject).Icon).GetPixel(
                                        ControlClickPasteLocation.X, ControlClickPasteLocation.Y);
                            }
                            else if (PropertyGrid1.SelectedObject is KnxDataNumeric)
                            {
                                // Controls without a sampled picture take their BackColor
                                // directly, so they never throw into the retry path.
                                PasteColor = ((KnxDataNumeric)PropertyGrid1.SelectedObject).BackColor;
                            }
                            else if (PropertyGrid1.SelectedObject is KnxThermostat)
                            {
                                // The thermostat also uses its BackColor directly.
                                PasteColor = ((KnxThermostat)PropertyGrid1.SelectedObject).BackColor;
                            }
                            else if (PropertyGrid1.SelectedObject is KnxThermostatExt)
                            {
                                // The extended thermostat uses its BackColor as well.
                                PasteColor = ((KnxThermostatExt)PropertyGrid1.SelectedObject).BackColor;
                            }
                            else if (PropertyGrid1.SelectedObject is KnxCronoThermostat)
                            {
                                // The time-programmed thermostat uses its BackColor too.
                                PasteColor = ((KnxCronoThermostat)PropertyGrid1.SelectedObject).BackColor;
                            }
                        }
                        catch (Exception ee)
                        {
                            // This halves only X and leaves Y as it is, and it retries only while
                            // both coordinates are non-zero. Example: X=40, Y=10 gives retries at
                            // 20, 10, 5, 2 and 1. When X becomes 0 the loop stops, and PasteColor
                            // keeps its old value.
                            try
                            {
                                // A zero coordinate stops the retries at once, so a click at X=0
                                // or Y=0 is tried only once.
                                if (ControlClickPasteLocation.X != 0 && ControlClickPasteLocation.Y != 0)
                                {
                                    // The halved point is stored back in the field, so it also
                                    // stays in effect for later Copy Color clicks.
                                    ControlClickPasteLocation = new Point(ControlClickPasteLocation.X / 2, ControlClickPasteLocation.Y);
                                    if (ControlClickPasteLocation.X != 0 && ControlClickPasteLocation.Y != 0)
                                        retry = true;
                                }
                            }
                            catch { }
                        }
                        // `continue` jumps to the while(retry) test and runs the whole dispatch
                        // again with the smaller point. It skips the menu colouring below until a
                        // pass succeeds or gives up.
                        if (retry)
                            continue;
                    }
                    else if (PropertyGrid1.SelectedObject is KnxDataNumeric)
                    {
                        // Reached when the selection is a KnxDataNumeric that the UserControl test
                        // above did not take.
                        PasteColor = ((KnxDataNumeric)PropertyGrid1.SelectedObject).BackColor;
                    }
                    // Only a colour equal to Color.Black gets white text on the Paste Color item.
                    // Every other colour, dark ones too, gets black text.
                    if (PasteColor == Color.Black)
                        contextMenu_CopyControl.Items[GetStringResource("Text_Context_PasteColor", "Paste Color")].ForeColor = Color.White;
                    else
                        contextMenu_CopyControl.Items[GetStringResource("Text_Context_PasteColor", "Paste Color")].ForeColor = Color.Black;
                    // The Paste Color item's background shows the stored colour as a swatch, so it
                    // stays visible until the next Copy Color.
                    contextMenu_CopyControl.Items[GetStringResource("Text_Context_PasteColor", "Paste Color")].BackColor = PasteColor;
                }
                else if (e.ClickedItem.Name == GetStringResource("Text_Context_PasteColor", "Paste Color"))
                {
                    try
                    {
                        // The target property comes from the property grid: if the selected row is
                        // labelled "ForeColor" the colour goes to ForeColor, otherwise to
                        // BackColor. With no grid row selected this throws, and the empty catch
                        // ignores it.
                        bool Forecolor_Action = PropertyGrid1.SelectedGridItem.Label == "ForeColor";
                        // The tests run in order, and UserControl comes second. Any later type
                        // that is also a UserControl is painted by that branch and never reaches
                        // its own.
                        if (PropertyGrid1.SelectedObject is RTS_TabPage)
                        {
                            if (!Forecolor_Action)
                                ((RTS_TabPage)PropertyGrid1.SelectedObject).BackColor = PasteColor;
                            else
                                ((RTS_TabPage)PropertyGrid1.SelectedObject).ForeColor = PasteColor;
                        }
                        else if (PropertyGrid1.SelectedObject is UserControl)
                        {
                            // Every UserControl, KnxLink and KnxDataSwitch included, takes the
                            // colour through the UserControl properties.
                            if (!Forecolor_Action)
                                ((UserControl)PropertyGrid1.SelectedObject).BackColor = PasteColor;
                            else
                                ((UserControl)PropertyGrid1.SelectedObject).ForeColor = PasteColor;
                        }
                        else if (PropertyGrid1.SelectedObject is MinoNex.KnxDataNumeric)
                        {
                            // Reached only for a KnxDataNumeric that is not caught by the
                            // RTS_TabPage or UserControl tests above.
                            if (!Forecolor_Action)
                                ((KnxDataNumeric)PropertyGrid1.SelectedObject).BackColor = PasteColor;
                            else
                                ((KnxDataNumeric)PropertyGrid1.SelectedObject).ForeColor = PasteColor;
                        }
                        else if (PropertyGrid1.SelectedObject is KnxLabel)
                        {
                            // Labels take the colour in this branch when they are not
                            // UserControls.
                            if (!Forecolor_Action)
                                ((KnxLabel)PropertyGrid1.SelectedObject).BackColor = PasteColor;
                            else
                                ((KnxLabel)PropertyGrid1.SelectedObject).ForeColor = PasteColor;
                        }
                        else if (PropertyGrid1.SelectedObject is KnxThermostat)
                        {
                            // The thermostat branch sets the same BackColor or ForeColor pair.
                            if (!Forecolor_Action)
                                ((KnxThermostat)PropertyGrid1.SelectedObject).BackColor = PasteColor;
                            else
                                ((KnxThermostat)PropertyGrid1.SelectedObject).ForeColor = PasteColor;
                        }
                        else if (PropertyGrid1.SelectedObject is KnxThermostatExt)
                        {
                            // The extended thermostat branch sets the same pair.
                            if (!Forecolor_Action)
                                ((KnxThermostatExt)PropertyGrid1.SelectedObject).BackColor = PasteColor;
                            else
                                ((KnxThermostatExt)PropertyGrid1.SelectedObject).ForeColor = PasteColor;
                        }
                        else if (PropertyGrid1.SelectedObject is KnxCronoThermostat)
                        {
                            // The time-programmed thermostat branch also sets the same pair.
                            if (!Forecolor_Action)
                                ((KnxCronoThermostat)PropertyGrid1.SelectedObject).BackColor = PasteColor;
                            else
                                ((KnxCronoThermostat)PropertyGrid1.SelectedObject).ForeColor = PasteColor;
                        }
                    }
                    catch (Exception ee)
                    {
                    }
                }

            } while (retry); // do {

            // This runs after every menu action except the Save branch's early return, which skips
            // it.
            DoAllInvalidate();
            return;
        }

        /// <summary>
        /// Invalidates each control inside the selected tab's first child, the page that holds the
        /// controls, so pasted controls and colours are redrawn. With no selected tab it does
        /// nothing.
        /// </summary>
        private void DoAllInvalidate()
        {
            if (tabControl1.SelectedTab != null)
            {
                // Only the direct children of that inner page are invalidated. Controls nested
                // deeper are not visited here.
                foreach (Control ControlX in tabControl1.SelectedTab.Controls[0].Controls)
                {
                    // Each invalidate goes through Invoke on the form's thread. When the caller is
                    // already on that thread, the call runs at once.
                    DelegateFormInvalidate CM = new DelegateFormInvalidate(InvokeFormInvalidate);
                    this.Invoke(CM, new object[] { ControlX });
                }
            }
        }
        /// <summary>
        /// This is the target of DelegateFormInvalidate and simply invalidates the control it is
        /// given.
        /// </summary>
        private void InvokeFormInvalidate(Control control)
        {
            control.Invalidate();
        }

        /// <summary>
        /// After CheckControlTypes runs, AcceptChanges marks every current row as unchanged, so
        /// later row states reflect only edits made after loading.
        /// </summary>
        private void KnxProject_Load(object sender, System.EventArgs e)
        {
            CheckControlTypes();
            knxDataSet.AcceptChanges();
        }

        /// <summary>
        /// base.OnLoad runs first so the Load event is raised before the splash is closed. The
        /// 2-second sleep then blocks the form's thread.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Thread.Sleep(2000);             //Let intro run for 2 seconds
            CSparpSplash.Splash.Fadeout();  //Close Splash out properly
            // This ensures the splash screen is closed
            try
            {
                // The message loop is pumped until the splash form is disposed, which lets its
                // fade-out finish. Any exception, for example from a missing Instance, ends the
                // wait silently.
                while (!CSparpSplash.Splash.Instance.IsDisposed)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch { }

            // Defaults only: folders read by Load_ConfigData at the start are kept.
            if (SENTIERO_DIR_FILES == "") SENTIERO_DIR_FILES = Application.StartupPath + "\\KnxFiles";
            // A default is set only when the folder is still empty, so a folder already set is
            // kept.
            if (SENTIERO_IMAGES_FILES == "") SENTIERO_IMAGES_FILES = Application.StartupPath + "\\KnxImages";
            // PhotoContainer keeps the images folder in a static field, so every photo control
            // reads the same path.
            PhotoContainer.SENTIERO_IMAGES_FILES = SENTIERO_IMAGES_FILES;

            // The prompt appears only when the stored password has exactly PwdMaxLength characters
            // and fails verification. A null password, or one of any other length, leaves
            // NeedPassword false and skips the prompt.
            bool NeedPassword = false;
            // If password length is 12 can be correct obtained, otherwise check what is the correct length
            if (m_ApplicationPassword != null && m_ApplicationPassword.Length == PwdMaxLength)
            {   // Verify correctness
                NeedPassword = !VerifyPasswordEnableErgoCE(m_ApplicationPassword);
            }
            if (NeedPassword)
            {
                // The machine id from GetHDSerialNumberOrNetworkMac is shown in the dialog with
                // its colons replaced by spaces.
                string id = GetHDSerialNumberOrNetworkMac().Replace(":", " ");

                // The dialog starts empty. The id is passed as the second argument, PwdMaxLength
                // limits the input, and the last argument is true.
                InputBox DlgPwd = new InputBox();
                DlgPwd.Input = "";
                DialogResult result = DlgPwd.Show(
                    GetStringResource("Mesg_AskForPassword", "Please Insert Password"),
                    id,
                    PwdMaxLength,
                    true);
                // Cancelling the prompt closes the application before anything else is loaded.
                // Both exits set WindowState Normal first: Mono's Show reads the Handle of a
                // maximized form after OnLoad, and Application.Exit has disposed it by then.
                if (result == DialogResult.Cancel)
                {
                    WindowState = FormWindowState.Normal;
                    Application.Exit();
                    return;
                }
                else
                {   // Verify correctness
                    // The typed password is checked with the same VerifyPasswordEnableErgoCE. A
                    // mismatch stops the application after a message.
                    if (!VerifyPasswordEnableErgoCE(DlgPwd.Input))
                    {
                        System.Windows.Forms.MessageBox.Show("Sorry: wrong password. The application will be stopped");
                        WindowState = FormWindowState.Normal;
                        Application.Exit();
                        return;
                    }
                    // Only a verified password is stored and saved with the config data, so the
                    // next start checks the saved value.
                    m_ApplicationPassword = DlgPwd.Input;
                    Save_ConfigData();
                }
            }
        }

        /// <summary>
        /// Finds the lowest free name "Page" + i, counting from 0. Example: with Page0 and Page1
        /// present, the loop stops at i=2 and the name is Page2. A name counts as taken only when
        /// exactly one row has it.
        /// </summary>
        private void AddPage_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            do
            {
                string Name = "Page" + i.ToString();
                // With a null dataset the loop leaves at i=0 without checking any names.
                if (knxDataSet != null)
                {
                    KnxDataSet.PagesRow[] PageArray = (KnxDataSet.PagesRow[])knxDataSet.Pages.Select("Name = '" + Name + "'");
                    if (PageArray.Length == 1)
                    {
                        ++i;
                        continue;
                    }
                }
                // `break` is reached only when the current name is free. Taken names go back to
                // the top through `continue` with i increased.
                break;
            } while (true);
            string PageName = "Page" + i;

            // The row is created from the Pages table and named before it is added, so the
            // constraint check in AddPagesRow sees the final name.
            KnxDataSet.PagesRow PagesRow1 = knxDataSet.Pages.NewPagesRow();
            PagesRow1.Name = PageName;
            try
            {
                // If adding the row throws, one more name is tried.
                knxDataSet.Pages.AddPagesRow(PagesRow1);
            }
            catch (Exception ee)
            {
                // In caso di pagina esistente la crea anche sul DB
                PagesRow1.Name = "Page" + i + 1;
                // The fallback name is built by string concatenation, so i = 2 gives "Page21". A
                // second failure here is not caught.
                knxDataSet.Pages.AddPagesRow(PagesRow1);
            }
            // The new tab gets PageName, no background image and a transparent background.
            this.AddNewPage(PageName, null, Color.FromKnownColor(KnownColor.Transparent));
        }

        /// <summary>
        /// Renames the selected page in both the Pages table and the tab control. The row is found
        /// by the name of the inner RTS_TabPage, the tab's first child.
        /// </summary>
        private void RenamePage_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Cancel, an empty name or a name already in Pages all end the method without any
                // change.
                InputBox DlgNewName = new InputBox();
                // The inner page is cast to RTS_TabPage. With no tab selected, SelectedTab is
                // null, this throws, and the catch shows the message.
                RTS_TabPage TabPage1 = (RTS_TabPage)tabControl1.SelectedTab.Controls[0];
                KnxDataSet.PagesRow[] PageArray = (KnxDataSet.PagesRow[])knxDataSet.Pages.Select("Name = '" + EscapeFilterValue(TabPage1.Name) + "'");

                DlgNewName.Input = TabPage1.Name;

                DialogResult result = DlgNewName.Show(GetStringResource("Mesg_AskForNewPageName", "New Page Name?"));
                if (result == DialogResult.Cancel)
                    return;
                string NewName = DlgNewName.Input;
                if (NewName == "")
                    return;
                // Names are compared through DataTable.Select, so the value is escaped first. Any
                // existing match, even the page's own current name, aborts the rename.
                if (knxDataSet.Pages.Select("Name = '" + EscapeFilterValue(NewName) + "'").Length != 0 )
                    return;

                // Page's name in the db must be changed too !!!
                KnxDataSet.PagesRow PagesRow1 = (KnxDataSet.PagesRow)knxDataSet.Pages.Select("Name = '" + EscapeFilterValue(TabPage1.Name) + "'")[0];
                // Setting Name changes the row in place, and ModifyPropertiesLinkedToPageRenamed
                // then receives the old and the new name.
                PagesRow1.Name = NewName;
                //  Change all property linked to the renamed page; like: PageMode, ...
                ModifyPropertiesLinkedToPageRenamed(TabPage1.Name, NewName);

                // The inner page and the outer tab each get the new Name and Text, so later
                // lookups by the inner page's name find the renamed row.
                tabControl1.SelectedTab.Controls[0].Name = NewName;
                tabControl1.SelectedTab.Controls[0].Text = NewName;
                tabControl1.SelectedTab.Name = NewName;
                tabControl1.SelectedTab.Text = NewName;
            }
            catch (Exception ee)
            {
                // Any exception along the way, such as no tab being selected, is shown as its
                // message. Steps done before it stay done.
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataTable.Select filter.
        /// Example: A'B becomes A''B. A null value is returned as null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
