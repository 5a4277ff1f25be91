/*
 * Keeps the project's knxDataSet in step with designer controls. Each handler here reacts to one
 * property-change event of a KnxCommand, KnxDate, KnxDateTime, KnxTime, KnxCounter,
 * KnxValuePower_9024 or KnxCounter_14 control and writes the new value into the typed tables.
 * Every handler first resolves the control's ControlsRow with GetControlsRow and throws if the
 * control has none, so nothing is written for an unregistered control. Property handlers then find
 * the Properties row for a fixed name with GetPropertiesRow, create and add it when missing, and
 * store the value as text in Value. The three CommObjectChanged handlers instead set or clear the
 * CommObject column of the ControlsRow itself.
 */
using System;
using System.Windows.Forms;
using MinoNex;
using MinoNex.CounterLib;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using Microsoft.Win32.SafeHandles;
using System.Security.AccessControl;
using System.Resources;


namespace Client
{
    public partial class KnxProject : Form
    { 
        #region KnxCommand
        /// <summary>
        /// Stores KnxCommand.TextIsLeft under the property name "TextIsLeft". The sequence here
        /// (control row, find-or-create property row, write Value) is the template that every
        /// property handler below follows. Only the property name, the DataType label and the way
        /// the value is turned into text change from one handler to the next.
        /// </summary>
        void knxCommand_TextIsLeftChanged(object sender, EventArgs e)
        {
            // A direct cast, so a sender of any other type fails with an InvalidCastException
            // rather than with the DoException_SenderIsNotControl message that the handlers using
            // "as" produce.
            KnxCommand knxCommand = (KnxCommand)sender;



            // The control row is resolved before the Properties table is touched, so a missing
            // control throws before any half-filled property row has been added to the dataset.
            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCommand);
            if (ControlsRow == null)
            {
                throw (new System.Exception("The control is not in the database."));
            }
            // The lookup is by control and property name; a row is created only when it returns
            // null, so later changes to the same property update this row in place instead of
            // adding another.
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCommand, "TextIsLeft");

            if (PropertiesRow == null)
            {
                // A new row gets its owning control key, its name and a DataType label before
                // AddPropertiesRow puts it into the table. Value is assigned after the if, so both
                // the new row and an existing row get the same final write.
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "TextIsLeft";
                PropertiesRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            // Value is always text; the DataType label set on creation records how the text is
            // meant to be read.
            PropertiesRow.Value = knxCommand.TextIsLeft.ToString();
        }
        /// <summary>
        /// Stores TextAlignment under "TextAlignment" with the label "int". The stored text is
        /// whatever TextAlignment.ToString returns.
        /// </summary>
        void knxCommand_TextAlignmentChanged(object sender, EventArgs e)
        {
            KnxCommand knxCommand = (KnxCommand)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCommand);
            if (ControlsRow == null)
            {
                throw (new System.Exception("The control is not in the database."));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCommand, "TextAlignment");

            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "TextAlignment";
                PropertiesRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCommand.TextAlignment.ToString();
        }
        /// <summary>
        /// Stores TextAffiancato under "TextAffiancato" with the label "Boolean". This handler uses
        /// a checked cast instead of a direct one.
        /// </summary>
        void knxCommand_TextAffiancatoChanged(object sender, EventArgs e)
        {
            // With "as", a sender that is not a KnxCommand becomes null, and the check below
            // throws an Exception carrying the DoException_SenderIsNotControl message.
            KnxCommand knxCommand = sender as KnxCommand;
            if (knxCommand == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCommand);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCommand, "TextAffiancato");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "TextAffiancato";
                PropertiesRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCommand.TextAffiancato.ToString();
        }
        /// <summary>
        /// Stores the wave file name of a KnxCommand under "Wave". Unlike the other handlers, the
        /// new name is not written directly; it first goes through SoundsSearchUpdateWaveFilename
        /// together with the value already stored.
        /// </summary>
        void knxCommand_WaveChanged(object sender, EventArgs e)
        {
            KnxCommand knxCommand = (KnxCommand)sender;





            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCommand);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCommand, "Wave");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "Wave";
                PropertiesRow.DataType = "String";
                // A newly created row gets an empty string at once, so the read of
                // PropertiesRow.Value on the next call has a string to pass even when no wave was
                // stored before.
                PropertiesRow.Value = "";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            // Receives the control key, the control's new Wave and the previously stored name,
            // which is "" for a first assignment. Whatever it returns, not knxCommand.Wave itself,
            // becomes the stored value.
            String WaveFileNameUpdated = SoundsSearchUpdateWaveFilename(ControlsRow.Control, knxCommand.Wave, PropertiesRow.Value);

            PropertiesRow.Value = WaveFileNameUpdated;
        }
        #endregion

        #region KnxDate
        /// <summary>
        /// Links the KnxDate's control row to a row of the comm objects table. No Properties row is
        /// involved here; the link lives in the CommObject column of the ControlsRow.
        /// </summary>
        void knxDate_CommObjectChanged(object sender, EventArgs e)
        {
            KnxDate knxDate = (KnxDate)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxDate);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            // GetCommObjectsRow resolves the control's CommObject to a table row. When it finds
            // none, the column is set to null and the method returns, so the assignment after the
            // if runs only when a matching row exists.
            KnxDataSet.CommObjectsRow CommObjectsRow = GetCommObjectsRow(knxDate.CommObject);
            if (CommObjectsRow == null)
            {
                ControlsRow.SetCommObjectNull();
                return;
            }
            // Copies the key from the comm objects row, not the control's own CommObject value, so
            // the stored value is always one that exists in that table.
            ControlsRow.CommObject = CommObjectsRow.CommObject;
        }
        /// <summary>
        /// Stores ShortFormActive for a KnxDateTime under "ShortFormActive". Here the row is
        /// labelled "String", while the KnxDate and KnxTime handlers label the same property name
        /// "Boolean".
        /// </summary>
        void knxDateTime_ShortFormActiveChanged(object sender, EventArgs e)
        {
            KnxDateTime knxDateTime = (KnxDateTime)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxDateTime);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxDateTime, "ShortFormActive");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "ShortFormActive";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxDateTime.ShortFormActive.ToString();
        }
        /// <summary>
        /// Stores KnxDate.ShortFormActive under "ShortFormActive" with the label "Boolean".
        /// </summary>
        void knxDate_ShortFormActiveChanged(object sender, EventArgs e)
        {
            KnxDate knxDate = (KnxDate)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxDate);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxDate, "ShortFormActive");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "ShortFormActive";
                PropertiesRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxDate.ShortFormActive.ToString();
        }
        /// <summary>
        /// Handles the IsMasterSelectedChanged event, but the property is stored under the name
        /// "IsMaster" and its value is read from knxDate.IsMaster.
        /// </summary>
        void knxDate_IsMasterSelectedChanged(object sender, EventArgs e)
        {
            KnxDate knxDate = (KnxDate)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxDate);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxDate, "IsMaster");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "IsMaster";
                PropertiesRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxDate.IsMaster.ToString();
        }
        /// <summary>
        /// Stores the KnxDate's date under "Date", labelled "String".
        /// </summary>
        void knxDate_DateChanged(object sender, EventArgs e)
        {
            KnxDate knxDate = (KnxDate)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxDate);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxDate, "Date");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "Date";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            // Formatting goes through the shared format_provider field rather than the current
            // culture, so the stored text does not depend on the regional settings of the machine
            // running the editor.
            PropertiesRow.Value = knxDate.Date.ToString(format_provider);
        }
        #endregion

        #region KnxTime
        /// <summary>
        /// Stores KnxTime.IsMaster under "IsMaster" with the label "Boolean". Like the KnxDate
        /// version, the event name and the property name differ.
        /// </summary>
        void knxTime_IsMasterSelectedChanged(object sender, EventArgs e)
        {
            KnxTime knxTime = (KnxTime)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxTime);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxTime, "IsMaster");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "IsMaster";
                PropertiesRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxTime.IsMaster.ToString();
        }
        /// <summary>
        /// Stores the KnxTime's time under "Time", labelled "String".
        /// </summary>
        void knxTime_TimeChanged(object sender, EventArgs e)
        {
            KnxTime knxTime = (KnxTime)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxTime);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxTime, "Time");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "Time";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            // Uses the same format_provider as the Date handler, so dates and times are both
            // formatted independently of the current culture.
            PropertiesRow.Value = knxTime.Time.ToString(format_provider);
        }
        /// <summary>
        /// Stores KnxTime.TimePeriod under "TimePeriod" as the text returned by ToString, labelled
        /// "String".
        /// </summary>
        void knxTime_TimePeriodChanged(object sender, EventArgs e)
        {
            KnxTime knxTime = (KnxTime)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxTime);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxTime, "TimePeriod");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "TimePeriod";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxTime.TimePeriod.ToString();
        }
        /// <summary>
        /// Stores KnxTime.ShortFormActive under "ShortFormActive" with the label "Boolean".
        /// </summary>
        void knxTime_ShortFormActiveChanged(object sender, EventArgs e)
        {
            KnxTime knxTime = (KnxTime)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxTime);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxTime, "ShortFormActive");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "ShortFormActive";
                PropertiesRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxTime.ShortFormActive.ToString();
        }
        /// <summary>
        /// Stores KnxTime.DaySelected under "DaySelected" as the text returned by ToString,
        /// labelled "String".
        /// </summary>
        void knxTime_DaySelectedChanged(object sender, EventArgs e)
        {
            KnxTime knxTime = (KnxTime)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxTime);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxTime, "DaySelected");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "DaySelected";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxTime.DaySelected.ToString();
        }
        /// <summary>
        /// Same CommObject linking as the KnxDate handler, applied to a KnxTime. A CommObject with
        /// no matching row clears the column; a match copies the key from the table.
        /// </summary>
        void knxTime_CommObjectChanged(object sender, EventArgs e)
        {
            KnxTime knxTime = (KnxTime)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxTime);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.CommObjectsRow CommObjectsRow = GetCommObjectsRow(knxTime.CommObject);
            if (CommObjectsRow == null)
            {
                ControlsRow.SetCommObjectNull();
                return;
            }
            ControlsRow.CommObject = CommObjectsRow.CommObject;
        }
        #endregion

        #region KnxCounter
        /// <summary>
        /// Same CommObject linking for a KnxCounter. The control's CommObject is resolved through
        /// GetCommObjectsRow, and the control row is either cleared or given the matching key.
        /// </summary>
        void knxCounter_CommObjectChanged(object sender, EventArgs e)
        {
            KnxCounter knxCounter = (KnxCounter)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.CommObjectsRow CommObjectsRow = GetCommObjectsRow(knxCounter.CommObject);
            if (CommObjectsRow == null)
            {
                ControlsRow.SetCommObjectNull();
                return;
            }
            ControlsRow.CommObject = CommObjectsRow.CommObject;
        }
        /// <summary>
        /// Stores KnxCounter.DigitCount under "DigitCount". The row is labelled "String" even
        /// though the value is produced by ToString, so readers parse it back from text.
        /// </summary>
        void knxCounter_DigitCountChanged(object sender, EventArgs e)
        {
            KnxCounter knxCounter = (KnxCounter)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter, "DigitCount");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "DigitCount";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCounter.DigitCount.ToString();
        }
        /// <summary>
        /// Stores KnxCounter.NumbersTheme under "NumbersTheme" as the text returned by ToString,
        /// labelled "String".
        /// </summary>
        void knxCounter_NumbersThemeChanged(object sender, EventArgs e)
        {
            KnxCounter knxCounter = (KnxCounter)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter, "NumbersTheme");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "NumbersTheme";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCounter.NumbersTheme.ToString();
        }
        /// <summary>
        /// Stores KnxCounter.DecimalPosition under "DecimalPosition" as text, labelled "String".
        /// </summary>
        void knxCounter_DecimalPositionChanged(object sender, EventArgs e)
        {
            KnxCounter knxCounter = (KnxCounter)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter, "DecimalPosition");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "DecimalPosition";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCounter.DecimalPosition.ToString();
        }
        /// <summary>
        /// Stores the counter's Value under a property that is also called "Value", labelled "int",
        /// so the row's Name and Value columns both read "Value" in different senses.
        /// </summary>
        void knxCounter_ValueChanged(object sender, EventArgs e)
        {
            KnxCounter knxCounter = (KnxCounter)sender;



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter, "Value");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "Value";
                PropertiesRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCounter.Value.ToString();
        }
        #endregion

        #region KnxValuePower_9024
        /// <summary>
        /// Stores the StatusCommObject of a KnxValuePower_9024 under "StatusCommObject". Only the
        /// text before the first space of its ToString result is kept.
        /// </summary>
        void KnxValuePower9024_StatusCommObjectChanged(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "StatusCommObject");
            // String.Split returns at least one element even for an empty string, so words[0]
            // always exists. For example, "12 Power" splits into "12" and "Power", and "12" is
            // stored.
            string[] words = knxValuePower9024.StatusCommObject.ToString().Split(' ');
            if (words.Length >= 1)
            {
                // In this handler the property row is created inside the Split branch, but the
                // lookup before it is reused, so an existing row is still updated in place.
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "StatusCommObject";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores AlarmThreshold under "AlarmThreshold", labelled "float". The text comes from the
        /// value's plain ToString, without format_provider.
        /// </summary>
        void KnxValuePower9024_AlarmThresholdChanged(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "AlarmThreshold");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "AlarmThreshold";
                PropertiesRow.DataType = "float";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxValuePower9024.AlarmThreshold.ToString();
        }
        /// <summary>
        /// Stores LinkCommObjPri06 under a property of the same name. As with StatusCommObject,
        /// only the first space-separated word of the value's text is kept.
        /// </summary>
        void KnxValuePower9024_LinkCommObjPri06Changed(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "LinkCommObjPri06");
            string[] words = knxValuePower9024.LinkCommObjPri06.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "LinkCommObjPri06";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores LinkCommObjPri05 the same way as LinkCommObjPri06: the first space-separated word
        /// of its text goes into the "LinkCommObjPri05" row.
        /// </summary>
        void KnxValuePower9024_LinkCommObjPri05Changed(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "LinkCommObjPri05");
            string[] words = knxValuePower9024.LinkCommObjPri05.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "LinkCommObjPri05";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores LinkCommObjPri04 under "LinkCommObjPri04", keeping only the first space-separated
        /// word of its text.
        /// </summary>
        void KnxValuePower9024_LinkCommObjPri04Changed(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "LinkCommObjPri04");
            string[] words = knxValuePower9024.LinkCommObjPri04.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "LinkCommObjPri04";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores LinkCommObjPri03 under "LinkCommObjPri03", keeping only the first space-separated
        /// word of its text.
        /// </summary>
        void KnxValuePower9024_LinkCommObjPri03Changed(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "LinkCommObjPri03");
            string[] words = knxValuePower9024.LinkCommObjPri03.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "LinkCommObjPri03";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores LinkCommObjPri02 under "LinkCommObjPri02", keeping only the first space-separated
        /// word of its text.
        /// </summary>
        void KnxValuePower9024_LinkCommObjPri02Changed(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "LinkCommObjPri02");
            string[] words = knxValuePower9024.LinkCommObjPri02.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "LinkCommObjPri02";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores LinkCommObjPri01 under "LinkCommObjPri01", keeping only the first space-separated
        /// word of its text.
        /// </summary>
        void KnxValuePower9024_LinkCommObjPri01Changed(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "LinkCommObjPri01");
            string[] words = knxValuePower9024.LinkCommObjPri01.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "LinkCommObjPri01";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores AlarmThresholdCommObject under a property of the same name, trimmed to the first
        /// space-separated word just like the status and link comm objects.
        /// </summary>
        void KnxValuePower9024_AlarmThresholdCommObjectChanged(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "AlarmThresholdCommObject");
            string[] words = knxValuePower9024.AlarmThresholdCommObject.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "AlarmThresholdCommObject";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        /// <summary>
        /// Stores the KnxValuePower_9024 Unit under "Unit". The property is assigned directly with
        /// no ToString call.
        /// </summary>
        void KnxValuePower9024_UnitChanged(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "Unit");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "Unit";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxValuePower9024.Unit;
        }
        /// <summary>
        /// Stores TimerFilterInmSec under "TimerFilterInmSec", labelled "int", but only for values
        /// that pass the range test below.
        /// </summary>
        void KnxValuePower9024_TimerFilterInmSecChanged(object sender, EventArgs e)
        {
            KnxValuePower_9024 knxValuePower9024 = sender as KnxValuePower_9024;
            if (knxValuePower9024 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxValuePower9024);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxValuePower9024, "TimerFilterInmSec");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "TimerFilterInmSec";
                PropertiesRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            // Only 0 or values of 100 and above are written. For example, 250 stores "250" and 0
            // stores "0", while 40 leaves the earlier Value unchanged. A row created on this call
            // for 40 stays in the table without a Value.
            if (knxValuePower9024.TimerFilterInmSec >= 100 || knxValuePower9024.TimerFilterInmSec == 0)
            {
                PropertiesRow.Value = knxValuePower9024.TimerFilterInmSec.ToString();
            }
        }
        #endregion

        #region KnxCounter_14
        /// <summary>
        /// Stores KnxSubDataPoint of a KnxCounter_14 under "KnxSubDataPoint". Despite the
        /// KnxProject_ prefix on this and the next handlers, the sender must be a KnxCounter_14, or
        /// DoException_SenderIsNotControl is thrown.
        /// </summary>
        void KnxProject_KnxSubDataPointChanged(object sender, EventArgs e)
        {
            KnxCounter_14 knxCounter_14 = sender as KnxCounter_14;
            if (knxCounter_14 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter_14);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter_14, "KnxSubDataPoint");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "KnxSubDataPoint";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCounter_14.KnxSubDataPoint;
        }
        /// <summary>
        /// Stores the KnxCounter_14 Unit under "Unit", the same property name the
        /// KnxValuePower_9024 handler uses. The rows stay apart because each lookup is tied to its
        /// own control row.
        /// </summary>
        void KnxProject_UnitChanged(object sender, EventArgs e)
        {
            KnxCounter_14 knxCounter_14 = sender as KnxCounter_14;
            if (knxCounter_14 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter_14);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter_14, "Unit");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "Unit";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCounter_14.Unit;
        }
        /// <summary>
        /// Stores the KnxCounter_14 Comment text under "Comment", labelled "String", assigned
        /// without conversion.
        /// </summary>
        void KnxProject_CommentChanged(object sender, EventArgs e)
        {
            KnxCounter_14 knxCounter_14 = sender as KnxCounter_14;
            if (knxCounter_14 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }



            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter_14);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter_14, "Comment");
            if (PropertiesRow == null)
            {
                PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                PropertiesRow.Control = ControlsRow.Control;
                PropertiesRow.Name = "Comment";
                PropertiesRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
            }
            PropertiesRow.Value = knxCounter_14.Comment;
        }
        /// <summary>
        /// Stores the KnxCounter_14 StatusCommObject under "StatusCommObject", keeping only the
        /// first space-separated word of its text.
        /// </summary>
        void KnxProject_StatusCommObjectChanged(object sender, EventArgs e)
        {
            KnxCounter_14 knxCounter_14 = sender as KnxCounter_14;
            if (knxCounter_14 == null)
            {
                throw (new Exception(DoException_SenderIsNotControl()));
            }


            KnxDataSet.ControlsRow ControlsRow = GetControlsRow(knxCounter_14);
            if (ControlsRow == null)
            {
                throw (new Exception(DoException_ControlNotInDB()));
            }
            KnxDataSet.PropertiesRow PropertiesRow = GetPropertiesRow(knxCounter_14, "StatusCommObject");
            // For example, a StatusCommObject whose text is "7 Counter" splits into "7" and
            // "Counter", and only "7" is written to the row.
            string[] words = knxCounter_14.StatusCommObject.ToString().Split(' ');
            if (words.Length >= 1)
            {
                if (PropertiesRow == null)
                {
                    PropertiesRow = knxDataSet.Properties.NewPropertiesRow();
                    PropertiesRow.Control = ControlsRow.Control;
                    PropertiesRow.Name = "StatusCommObject";
                    PropertiesRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(PropertiesRow);
                }
                PropertiesRow.Value = words[0];
            }
        }
        #endregion
    }
}
