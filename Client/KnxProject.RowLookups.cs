using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.Sockets;
using MinoNex;
using MinoNex.CounterLib;

namespace Client
{
    public partial class KnxProject : Form
    {
        private void photoContainer_FreeSizeChanged(object sender, EventArgs e)
        {
            PhotoContainer control = (PhotoContainer)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow controlPhotoContainerRow = GetControlsRow((Control)control);

            if (controlPhotoContainerRow == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(control, "FreeSize");

            //---------  Add property "FreeSize" if is not in the DataBase. -------------
            if (propertiesRow == null)
            {
                propertiesRow = knxDataSet.Properties.NewPropertiesRow();

                propertiesRow.Control = controlPhotoContainerRow.Control;
                propertiesRow.Name = "FreeSize";
                propertiesRow.DataType = "Boolean";

                knxDataSet.Properties.AddPropertiesRow(propertiesRow);
            }
            //-----------------------------------------------{

            // Save in the DataBase.
            propertiesRow.Value = control.FreeSize.ToString();
            // Runs after the value is saved so that the picture box takes the control's current
            // outer size. The same step follows a border-style or image change.
            control.PictureBoxSize = new Size(((Control)control).Width, ((Control)control).Height);
        }

        private void photoContainer_BorderStyleChanged(object sender, EventArgs e)
        {
            PhotoContainer control = (PhotoContainer)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow controlRow = GetControlsRow((Control)control);

            if (controlRow == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(control, "BorderStyle");
            //---------  Add property "BorderStyle" if is not in the DataBase. -------------
            if (propertiesRow == null)
            {
                propertiesRow = knxDataSet.Properties.NewPropertiesRow();
                propertiesRow.Control = controlRow.Control;
                propertiesRow.Name = "BorderStyle";
                propertiesRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(propertiesRow);
            }
            //-----------------------------------------------{

            // Save in the DataBase.
            propertiesRow.Value = ((int)(control).BorderStyle).ToString();
            // The border style can change how the picture box fits, so its size is set again from
            // the control's current Width and Height.
            control.PictureBoxSize = new Size(((Control)control).Width, ((Control)control).Height);
        }

        private void photoContainer_ImageChanged(object sender, EventArgs e)
        {
            PhotoContainer control = (PhotoContainer)sender;
            #region  Image

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow controlRow = GetControlsRow((Control)control);

            // Always exists (see DataBase design).
            if (controlRow == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow propertiesRow = GetPropertiesRow(control, "Image");
            //---------  Add property "Image" if is not in the DataBase. -------------
            if (propertiesRow == null)
            {
                propertiesRow = knxDataSet.Properties.NewPropertiesRow();
                propertiesRow.Control = controlRow.Control;
                propertiesRow.Name = "Image";
                // DataType here is only provisional, because it is overwritten just below. It is
                // set before AddPropertiesRow so that a new row never goes in without it.
                propertiesRow.DataType = ObjectImage2String(control.Image);

                knxDataSet.Properties.AddPropertiesRow(propertiesRow);
            }
            //-----------------------------------------------{

            // Save in the Database.
            propertiesRow.DataType = ObjectImage2String(control.Image);
            propertiesRow.Image = ObjectImage2ByteArray(control.Image);

            // Runs after the bytes are saved, so any picture boxes refreshed from the control or
            // its record see the new image.
            UpdateImagesPictureBoxes((Control)sender);
            control.PictureBoxSize = new Size(((Control)control).Width, ((Control)control).Height);
            #endregion



        }

        private void knxDataSliderBase_ReverseDirectionChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "ReverseDirection");
            //----------- Add property "ReverseDirection" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "ReverseDirection";
                rowProperty.DataType = "Boolean";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //--------------------------------------------{

            // Save in the DataBase.
            rowProperty.Value = control.ReverseDirection.ToString();
        }

        private void knxDataSliderBase_LowColorChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "LowColor");

            //---------- Add property "LowColor" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "LowColor";
                rowProperty.DataType = "String";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //-----------------------------------------{

            // Save in the DataBase.            
            rowProperty.Value = control.LowColor.Name + ";" + control.LowColor.ToArgb().ToString();
        }

        private void knxDataSliderBase_HighColorChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "HighColor");

            //------------- Add property "HighColor" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "HighColor";
                rowProperty.DataType = "String";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //--------------------------------------{

            // Save in the DataBase.            
            rowProperty.Value = control.HighColor.Name + ";" + control.HighColor.ToArgb().ToString();
        }

        private void knxDataSliderBase_BorderStyleChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "BorderStyle");

            //------------- Add property "BorderStyle" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "BorderStyle";
                rowProperty.DataType = "int";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //----------------------------------{

            // Save in the DataBase.
            rowProperty.Value = ((int)control.BorderStyle).ToString();
        }

        private void knxDataSliderBase_StripThicknessChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "StripThickness");

            //------------- Add property "StripThickness" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "StripThickness";
                rowProperty.DataType = "int";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //-------------------------------{

            // Save in the database            
            rowProperty.Value = control.StripThickness.ToString();
        }

        private void knxDataSliderBase_TxCommObjectChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = sender as KnxDataSliderBase;

            if (control == null)
            {
                throw new Exception(DoException_SenderIsNotControl());
            }

            // Search for control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // The lookup is done before the split, but the row is created only inside the branch.
            // Only the first space-separated token of the object's text is stored, so for an input
            // like "1/2/3 Light" only "1/2/3" is kept.
            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "TxCommObject");
            string temp = control.TxCommObject.ToString();
            string[] name = temp.Split(' ');

            // Split always returns at least one element, even for an empty string, so this branch
            // always runs. An empty text stores an empty Value.
            if (name.Length >= 1)
            {
                //------------- Add property "TxCommObject" if is not in the DataBase. -------------
                if (rowProperty == null)
                {
                    rowProperty = knxDataSet.Properties.NewPropertiesRow();
                    rowProperty.Control = rowControl.Control;
                    rowProperty.Name = "TxCommObject";
                    rowProperty.DataType = "String";

                    knxDataSet.Properties.AddPropertiesRow(rowProperty);
                }
                //--------------------------{

                // Save in database.
                rowProperty.Value = name[0];
            }

        }

        private void knxDataSliderBase_OrientationChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            // Unlike the other handlers, a control that is not yet in the dataset is skipped
            // silently. This may happen while it is being created and its properties are first
            // set.
            if (rowControl == null)
            {
                return;
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "Orientation");

            //------------- Add property "Orientation" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "Orientation";
                rowProperty.DataType = "int";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //-------------------------------{

            // Save in the database
            rowProperty.Value = ((int)control.Orientation).ToString();

            //------------------------- Repair X,Y > 0 ----------------------{
            if (((Control)control).Location.Y < 0 || ((Control)control).Location.X < 0)
            {
                ((Control)control).Location = new Point(1, 1);
            }
            //----------------------------------------{
        }

        private void knxDataSliderBase_MaximumChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            // Returns silently for the same reason as Orientation: Maximum may be set before the
            // control's record exists.
            if (rowControl == null)
            {
                return;
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "Maximum");

            //--------- Add property "Maximum" if is not in the DataBase. -----------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "Maximum";
                rowProperty.DataType = "float";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //----------------------{

            // Save in the database.
            rowProperty.Value = control.Maximum.ToString();
        }

        private void knxDataSliderBase_MinimumChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            // Returns silently when the control is not yet recorded, the same as Maximum.
            if (rowControl == null)
            {
                return;
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "Minimum");

            //------------ Add property "Minimum" if is not in the DataBase. -----------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "Minimum";
                rowProperty.DataType = "float";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //------------------------{

            // Save in the database.
            rowProperty.Value = control.Minimum.ToString();
        }

        private void knxDataSliderBase_CommObjectChanged(object sender, EventArgs e)
        {
            KnxDataSliderBase control = (KnxDataSliderBase)sender;

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // Search by commObject in table CommObjects of DB. Return null if is not foubd !
            KnxDataSet.CommObjectsRow rowCommObjects = GetCommObjectsRow(control.CommObject);

            if (rowCommObjects == null)
            {
                //------------ Save in the DataBase (null value). ---------
                rowControl.SetCommObjectNull();
                //---------------------------------------{

                return;
            }

            //------------ Save in the DataBase. ---------
            rowControl.CommObject = rowCommObjects.CommObject;
            //---------------------------------------{
        }

        private void knxCommand_FreeSizeChanged(object sender, EventArgs e)
        {
            KnxCommand control = sender as KnxCommand;

            if (control == null)
            {
                throw new Exception(DoException_SenderIsNotControl());
            }

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "FreeSize");

            //------------- Add property "FreeSize" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "FreeSize";
                rowProperty.DataType = "Boolean";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //----------------------{

            // Save in the database.
            rowProperty.Value = control.FreeSize.ToString();
        }

        private void knxLink_FreeSizeChanged(object sender, EventArgs e)
        {
            KnxLink control = sender as KnxLink;

            if (control == null)
            {
                throw new Exception(DoException_SenderIsNotControl());
            }

            // Search by control name in the DataBase.
            KnxDataSet.ControlsRow rowControl = GetControlsRow((Control)control);

            if (rowControl == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow rowProperty = GetPropertiesRow(control, "FreeSize");

            //------------- Add property "FreeSize" if is not in the DataBase. -------------
            if (rowProperty == null)
            {
                rowProperty = knxDataSet.Properties.NewPropertiesRow();
                rowProperty.Control = rowControl.Control;
                rowProperty.Name = "FreeSize";
                rowProperty.DataType = "Boolean";

                knxDataSet.Properties.AddPropertiesRow(rowProperty);
            }
            //----------------------{

            // Save in the database.
            rowProperty.Value = control.FreeSize.ToString();
        }

        /// <summary>
        /// Return the record with the properties of the Page
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="Page"></param>
        /// <returns></returns>
        private KnxDataSet.PagesRow GetPagesRow(RTS_TabPage Page)
        {
            // Single quotes are doubled so a name containing an apostrophe still forms a valid
            // DataTable filter. A page name that is missing or duplicated gives null.
            KnxDataSet.PagesRow[] tempArray = (KnxDataSet.PagesRow[])knxDataSet.Pages.Select("Name = '" + Page.Name.Replace("'", "''") + "'");

            if (tempArray.Length != 1)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Return the record with the properties of the Control
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.ControlsRow GetControlsRow(Control control)
        {
            // Controls are matched by Name, so two records with the same name make this return
            // null, the same as when none is found.
            KnxDataSet.ControlsRow[] tempArray = (KnxDataSet.ControlsRow[])knxDataSet.Controls.Select("Name = '" + control.Name.Replace("'", "''") + "'");

            if (tempArray.Length != 1)
            {
                return null;
            }
            return tempArray[0];
        }

        private KnxDataSet.ControlsRow[] GetControlRowsByControlType(int controlType)
        {
            // Returns an empty array, not null, when no record has this type.
            return (KnxDataSet.ControlsRow[])knxDataSet.Controls.Select("ControlType = " + controlType.ToString());
        }

        /// <summary>
        /// Return the record with the properties of the Control
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.ControlsRow GetControlsRow(int controlID)
        {
            KnxDataSet.ControlsRow[] tempArray = (KnxDataSet.ControlsRow[])knxDataSet.Controls.Select("Control = " + controlID.ToString());

            if (tempArray.Length != 1)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Return the record with the properties of the controlID
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.ControlsRow GetControlsRow_MultiDataset(KnxDataSet ptr_knxdataset, Control control)
        {
            KnxDataSet.ControlsRow[] tempArray = (KnxDataSet.ControlsRow[])ptr_knxdataset.Controls.Select("Name = '" + control.Name.Replace("'", "''") + "'");

            if (tempArray.Length != 1)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Return the record with the name of the Control
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.ControlsRow GetControlsRow_MultiDataset(KnxDataSet ptr_knxdataset, int controlID)
        {
            KnxDataSet.ControlsRow[] tempArray = (KnxDataSet.ControlsRow[])ptr_knxdataset.Controls.Select("Control = " + controlID.ToString());

            if (tempArray.Length != 1)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Return array with records of all controls of Page or null if error.
        /// </summary>
        /// <param name="Page"></param>
        /// <returns></returns>
        private KnxDataSet.ControlsRow[] GetControlsRows(RTS_TabPage Page)
        {
            KnxDataSet.PagesRow pagesRow = GetPagesRow(Page);
            if (pagesRow == null)
            {
                return null;
            }

            // Rows are ordered by the Control key so that callers get a stable order. The result
            // may be an empty array when the page has no controls.
            return (KnxDataSet.ControlsRow[])knxDataSet.Controls.Select("Page = " + pagesRow.Page.ToString(), "Control");
        }

        /// <summary>
        /// Return array with records of all controls of the page with name Page or null if error.
        /// </summary>
        /// <param name="Page"></param>
        /// <returns></returns>
        private KnxDataSet.ControlsRow[] GetControlsRows(String Page)
        {
            KnxDataSet.PagesRow[] pagesRow = (KnxDataSet.PagesRow[])knxDataSet.Pages.Select("Name = '" + Page.Replace("'", "''") + "'");
            // Select never returns null, so this only catches no match. With duplicate page names,
            // the first one is used silently instead of failing like GetPagesRow.
            if (pagesRow == null || pagesRow.Length == 0)
            {
                return null;
            }

            return (KnxDataSet.ControlsRow[])knxDataSet.Controls.Select("Page = " + pagesRow[0].Page.ToString(), "Control");
        }

        /// <summary>
        /// Return the record with "Name" property of "control".
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.PropertiesRow GetPropertiesRow(Control control, string Name)
        {
            KnxDataSet.ControlsRow rowControl = GetControlsRow(control);
            if (rowControl == null)
            {
                return null;
            }

            // Both the control id and the property name must match. Duplicate property rows count
            // as not found, so the handlers above would then add a third row.
            KnxDataSet.PropertiesRow[] tempArray = (KnxDataSet.PropertiesRow[])knxDataSet.Properties.Select("Control = " + rowControl.Control.ToString() + " AND Name = '" + Name.Replace("'", "''") + "'");

            if (tempArray.Length != 1)
            {
                return null;
            }
            return tempArray[0];
        }

        private KnxDataSet.PropertiesRow GetPropertiesRow(int control, string value)
        {
            // Matches on Value instead of Name, so it finds the property of the control that holds
            // this value. It gives null unless exactly one matches.
            KnxDataSet.PropertiesRow[] tempArray = (KnxDataSet.PropertiesRow[])knxDataSet.Properties.Select("Control = " + control.ToString() + " AND Value = '" + value.Replace("'", "''") + "'");

            if (tempArray.Length != 1)
            {
                return null;
            }

            return tempArray[0];
        }
        /// <summary>
        /// Return the record property "Value" of "control".
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.PropertiesRow[] GetPropertiesRows(KnxDataSet ptr_knxdataset, string value)
        {
            // Returns every property in the given dataset whose Value matches, across all
            // controls. The array may be empty.
            return (KnxDataSet.PropertiesRow[])ptr_knxdataset.Properties.Select("Value = '" + value.Replace("'", "''") + "'");
        }

        /// <summary>
        /// Return the records with the properties of the Control
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.PropertiesRow[] GetPropertiesRows(KnxDataSet ptr_knxdataset, Control control)
        {
            KnxDataSet.ControlsRow rowControl = GetControlsRow_MultiDataset(ptr_knxdataset, control);

            if (rowControl == null)
            {
                // Returns an empty array rather than null, so callers can loop over the result
                // without a null check.
                return new KnxDataSet.PropertiesRow[0];
            }

            return (KnxDataSet.PropertiesRow[])ptr_knxdataset.Properties.Select("Control = " + rowControl.Control.ToString(), "Property");
        }

        /// <summary>
        /// Return the record of the group address "groupAddress".
        /// Returns null if not found !
        /// </summary>
        /// <param name="groupAddress"></param>
        /// <returns></returns>
        private KnxDataSet.GroupAddressesRow GetGroupAddressesRow(string groupAddress)
        {
            // A null argument is not caught here. It fails at Split with a NullReferenceException.
            if (groupAddress == string.Empty)
            {
                throw new Exception(GetStringResource("Mesg_Err_GroupAddressEmpty", "Empty GroupAddress !"));
            }

            /*------------  Extract GroupAddress values--------------{*/
            string[] addressParts = groupAddress.Split('/');
            // Only the three-level main/middle/sub form is accepted. For example, "1/2/3" passes,
            // but "1/2" and "1/2/3/4" both throw.
            if (addressParts.Length != 3)
            {
                throw new Exception(GetStringResource("Mesg_Err_GroupAddressBad", "Bad GroupAddress !") + "(" + groupAddress + ")");
            }
            int dummy;
            foreach (string stringTemp in addressParts)
            {
                // Each part must parse as an int, so the parts are safe to splice into the numeric
                // filter below. Negative or out-of-range numbers still pass this check.
                if (!int.TryParse(stringTemp, out dummy))
                {
                    throw new Exception(GetStringResource("Mesg_Err_GroupAddressBad", "Bad GroupAddress !") + "(" + groupAddress + ")");
                }
            }
            /*--------------------------------}*/

            KnxDataSet.GroupAddressesRow[] tempArray = (KnxDataSet.GroupAddressesRow[])knxDataSet.GroupAddresses.Select("GroupNum=" + addressParts[0] + " AND IntermediateGroupNum=" + addressParts[1] + " AND AddressNum=" + addressParts[2]);

            if (tempArray.Length != 1)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Return the record with the "Name" commObject of "control".
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.CommObjectsRow GetCommObjectsRow(string Name)
        {
            // имена объектов естественно имеют русские слова, знаки и апострофы. апостроф в процедуре интерпратируется
            // как конец строки. поэтому если есть апостроф, чтобы sql не упал, меняем его на двойной апостроф.

            if (Name == null)
                return null;
            Name = Name.Replace("'", "''");

            KnxDataSet.CommObjectsRow[] tempArray = (KnxDataSet.CommObjectsRow[])knxDataSet.CommObjects.Select("Name = '" + Name + "'");

            if (tempArray.Length != 1)
            {
                return null;
            }
            return tempArray[0];
        }

        /// <summary>
        /// Возвращает массив всех CommObjectsGroupAddresRows с заданным CommObject.
        /// Если ошибка, возвращает
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.CommObjects_GroupAddressesRow[] GetCommObjectsGroupAddresRows(int commObject, int groupAddress)
        {
            return (KnxDataSet.CommObjects_GroupAddressesRow[])knxDataSet.CommObjects_GroupAddresses.Select("CommObject=" + commObject.ToString() + " AND GroupAddress=" + groupAddress.ToString());
        }

        /// <summary>
        /// Возвращает запись с заданным CommObject. Если ошибка, возвращает
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.CommObjects_GroupAddressesRow GetCommObjectsGroupAddresRow(int commObject, int groupAddress)
        {
            KnxDataSet.CommObjects_GroupAddressesRow[] tempArray = (KnxDataSet.CommObjects_GroupAddressesRow[])knxDataSet.CommObjects_GroupAddresses.Select("CommObject=" + commObject.ToString() + " AND GroupAddress=" + groupAddress.ToString());

            if (tempArray.Length != 1)
            {
                return null;
            }
            return tempArray[0];
        }

        /// <summary>
        /// Return the record with the "dbPropertyName" value.
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private KnxDataSet.DbPropertiesRow GetDbPropertiesRow(string dbPropertyName)
        {
            KnxDataSet.DbPropertiesRow[] tempArray = (KnxDataSet.DbPropertiesRow[])knxDataSet.DbProperties.Select("Name = '" + dbPropertyName.Replace("'", "''") + "'");

            if (tempArray.Length != 1)
            {
                return null;
            }
            return tempArray[0];
        }

        /// <summary>
        /// If "control" has a valid "commObject" property returns its name, else return null.
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private string GetControlCommObjectName(Control control)
        {
            KnxDataSet.ControlsRow rowControls = GetControlsRow(control);
            if (rowControls == null)
            {
                return null;
            }

            // The null check on CommObjectsRow covers a key that has no matching parent record in
            // CommObjects.
            if (rowControls.IsCommObjectNull() || rowControls.CommObjectsRow == null)
            {
                return null;
            }

            return rowControls.CommObjectsRow.Name;
        }

        /// <summary>
        /// Return array of records with the properties of the controlID or null if Error.
        /// Returns null if error !
        /// </summary>
        /// <param name="controlID"></param>
        /// <returns></returns>
        public KnxDataSet.ScenesRow[] GetScenesRows(KnxDataSet ptr_knxdataset, int controlID)
        {
            KnxDataSet.ControlsRow rowControl = GetControlsRow_MultiDataset(ptr_knxdataset, controlID);
            if (rowControl == null)
            {
                return null;
            }

            KnxDataSet.ScenesRow[] tempArray;
            tempArray = (KnxDataSet.ScenesRow[])ptr_knxdataset.Scenes.Select("Control = " + rowControl.Control.ToString());

            // An empty result is turned into null. Callers must check for null rather than test
            // for length zero.
            if (tempArray.Length == 0)
            {
                return null;
            }

            return tempArray;
        }

        /// <summary>
        /// Return the record with properties of the scene: controlID
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="scene"></param>
        /// <returns></returns>
        public  KnxDataSet.ScenesRow GetScenesRow(int controlID, int scene)
        {
            KnxDataSet.ScenesRow[] tempArray = (KnxDataSet.ScenesRow[])knxDataSet.Scenes.Select("Control = " + controlID.ToString() + " AND Scene = " + scene.ToString());

            // The first match is used when several rows exist for the same control and scene.
            if (tempArray.Length == 0)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Return the record of the sound with ID.
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="soundID"></param>
        /// <returns></returns>
        public  KnxDataSet.SoundsRow GetSoundsRow(int soundID)
        {
            KnxDataSet.SoundsRow[] tempArray = (KnxDataSet.SoundsRow[])knxDataSet.Sounds.Select("Sound = " + soundID.ToString());

            // The first match is used if Sound ids repeat. Null means no such sound.
            if (tempArray.Length == 0)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Return the record of the sound with file name.
        /// Returns null if error or not found !
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public KnxDataSet.SoundsRow GetSoundsRowByName(string name)
        {
            // Names are matched exactly as stored, with apostrophes escaped. The first match wins.
            KnxDataSet.SoundsRow[] tempArray = (KnxDataSet.SoundsRow[])knxDataSet.Sounds.Select("Name = '" + name.Replace("'", "''") + "'");

            if (tempArray.Length == 0)
            {
                return null;
            }

            return tempArray[0];
        }

        /// <summary>
        /// Creates a control from its stored type: the ControlTypes row gives the class name, and
        /// the enum value picks the namespace. Exactly one ControlTypes row must match, or it
        /// throws. If Type.GetType cannot resolve the name it returns null, and
        /// Activator.CreateInstance then throws.
        /// </summary>
        private Control newKnxControl(KnxControlType knxControlType)
        {
            KnxDataSet.ControlTypesRow[] ControlsTypesRows = (KnxDataSet.ControlTypesRow[])knxDataSet.ControlTypes.Select("ControlType=" + ((int)knxControlType).ToString());

            if (ControlsTypesRows.Length != 1)
            {
                throw new Exception("Control Type not in the database!");
            }

            Type t;

            // The four counter types live in the CounterLib namespace and the clock in Clock. Any
            // new type placed in a sub-namespace needs its own branch here, or the lookup under
            // plain MinoNex will not find it.
            if (knxControlType == KnxControlType.KnxCounter || knxControlType == KnxControlType.KnxCounter_7001 || 
                knxControlType == KnxControlType.KnxCounter_12001 || knxControlType == KnxControlType.KnxCounter_14)
            {
                t = Type.GetType("MinoNex.CounterLib." + ControlsTypesRows[0].Name + ", MinoNex, Version=1.0.2567.19856, Culture=neutral, PublicKeyToken=null");
            }
            else if (knxControlType == KnxControlType.DigitalClockCtrl)
            {
                t = Type.GetType("MinoNex.Clock." + ControlsTypesRows[0].Name + ", MinoNex, Version=1.0.2567.19856, Culture=neutral, PublicKeyToken=null");
            }
            else
            {
                t = Type.GetType("MinoNex." + ControlsTypesRows[0].Name + ", MinoNex, Version=1.0.2567.19856, Culture=neutral, PublicKeyToken=null");
            }

            return (Control)Activator.CreateInstance(t);
        }
    }
}
