using System.Management;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using MinoNex;
using System.IO.Ports;
using System.Data.SQLite;
using System.Media;
using System.Xml.Serialization;

namespace Client 
{
    public partial class KnxProject : Form
    {
       
        /// <summary>
        /// Saves the slider orientation as its integer enum value in the "Orientation" property
        /// row. If the control has no controls row, the handler returns silently and nothing is
        /// resized or stored.
        /// </summary>
        void knxDataSlider_OrientationChanged(object sender, EventArgs e)
        {
            KnxDataSlider knx = (KnxDataSlider)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                return;
            }

            // Orientation flips between horizontal and vertical, so width and height are swapped
            // to keep the drawn slider the same shape turned on its side. For example, 200x30
            // becomes 30x200. This runs before the property lookup but after the controls-row
            // check, so a control placed in the designer and not yet saved is not resized here.
            knx.Size = new Size(knx.Height, knx.Width);

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Orientation");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Orientation";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            // The enum is cast to int before ToString so the stored text is the number, matching
            // the "int" DataType, and not the member name.
            _KnxPropertyRow.Value = ((int)knx.Orientation).ToString();
        }

        /// <summary>
        /// Saves the slider minimum as text in the "Minimum" property row. The row is created on
        /// first change and reused afterwards, so each control holds at most one row per property
        /// name, as long as GetPropertiesRow finds rows by control and name.
        /// </summary>
        void knxDataSlider_MinimumChanged(object sender, EventArgs e)
        {
            KnxDataSlider knx = (KnxDataSlider)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                return;
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Minimum");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Minimum";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            // Stored as invariant-free decimal text from int.ToString, for example -5 becomes
            // "-5".
            _KnxPropertyRow.Value = knx.Minimum.ToString();
        }
        /// <summary>
        /// Saves the slider maximum as text in the "Maximum" property row. This has the same silent
        /// return as Minimum when the control is not in the dataset.
        /// </summary>
        void knxDataSlider_MaximumChanged(object sender, EventArgs e)
        {
            KnxDataSlider knx = (KnxDataSlider)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                return;
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Maximum");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Maximum";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.Maximum.ToString();
        }
        /// <summary>
        /// Saves the current slider position in the "Value" property row. This fires on every value
        /// change, so dragging writes the row repeatedly, and only the last value remains.
        /// </summary>
        void knxDataSlider_ValueChanged(object sender, EventArgs e)
        {
            KnxDataSlider knx = (KnxDataSlider)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                return;
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Value");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Value";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.Value.ToString();
        }
        /// <summary>
        /// Links the slider to a communication object in its controls row and does not use a
        /// property row. Unlike the other slider handlers, a control missing from the dataset
        /// raises an exception here instead of being skipped.
        /// </summary>
        void knxDataSlider_CommObjectChanged(object sender, EventArgs e)
        {
            KnxDataSlider knx = (KnxDataSlider)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // cerco il record CommObject partendo dal cs contenuto nella proprietà commObject assegnata al controllo sender e aggiorno la tabella knxControls
            KnxDataSet.CommObjectsRow _KnxObjectsRow = GetCommObjectsRow(knx.CommObject);
            // If the control's CommObject text matches no communication object row, the link is
            // cleared to DBNull instead of left at its previous value, so an unknown or empty
            // selection unbinds the control.
            if( _KnxObjectsRow == null)
            {
                _KnxControlsRow.SetCommObjectNull();
                return;
            }

            // This stores the key taken from the found row, not the control's own text, so the
            // controls row always points at an existing communication object.
            _KnxControlsRow.CommObject = _KnxObjectsRow.CommObject;
        }

        /// <summary>
        /// Saves the exit control's password as a "String" property. This throws if the control has
        /// no controls row, which differs from the slider handlers that return.
        /// </summary>
        void KnxExit_PasswordChanged(object sender, EventArgs e)
        {
            KnxExit knx = (KnxExit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Password");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Password";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            // knx.Password must be non-null here, because ToString on a null string throws.
            // Nothing in this handler catches that.
            _KnxPropertyRow.Value = knx.Password.ToString();
        }

        /// <summary>
        /// Binds the serial-transmit control to a communication object. This follows the same rule
        /// as the slider: a missing controls row returns quietly, and an unmatched object clears
        /// the link.
        /// </summary>
        void KnxSerialTransmit_CommObjectChanged(object sender, System.EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                return;
            }

            // cerco il record CommObject partendo dal cs contenuto nella proprietà commObject assegnata al controllo sender e aggiorno la tabella knxControls
            KnxDataSet.CommObjectsRow _KnxObjectsRow = GetCommObjectsRow(knx.CommObject);
            // An unmatched or empty CommObject resets the column to DBNull.
            if (_KnxObjectsRow == null)
            {
                _KnxControlsRow.SetCommObjectNull();
                return;
            }

            _KnxControlsRow.CommObject = _KnxObjectsRow.CommObject;
        }

        /// <summary>
        /// Saves the serial port setting as an "int" property. The remaining serial handlers throw
        /// when the control is not in the dataset.
        /// </summary>
        void KnxSerialTransmit_ComPortChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "ComPort");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "ComPort";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.ComPort.ToString();
        }

        /// <summary>
        /// Saves whether a carriage return is appended, as "True" or "False" from bool.ToString,
        /// under DataType "Boolean".
        /// </summary>
        void KnxSerialTransmit_AddCRChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "AddCR");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "AddCR";
                _KnxPropertyRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.AddCR.ToString();
        }

        /// <summary>
        /// Saves parity under DataType "Char". The stored text is whatever knx.Parity.ToString
        /// gives, so whoever reads it back must use the same form.
        /// </summary>
        void KnxSerialTransmit_ParityChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Parity");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Parity";
                _KnxPropertyRow.DataType = "Char";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.Parity.ToString();
        }

        /// <summary>
        /// Saves the stop-bit setting as text under DataType "int".
        /// </summary>
        void KnxSerialTransmit_StopBitChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "StopBit");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "StopBit";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.StopBit.ToString();
        }

        /// <summary>
        /// Saves the data-bit count as text under DataType "int", for example 8 becomes "8".
        /// </summary>
        void KnxSerialTransmit_DataBitChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "DataBit");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "DataBit";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.DataBit.ToString();
        }

        /// <summary>
        /// Saves the baud rate as text under DataType "int", for example 9600 becomes "9600".
        /// </summary>
        void KnxSerialTransmit_BaudRateChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BaudRate");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BaudRate";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.BaudRate.ToString();
        }

        /// <summary>
        /// Saves the string to transmit. A null TxString throws at ToString, and nothing catches
        /// it.
        /// </summary>
        void KnxSerialTransmit_TxStringChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "TxString");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "TxString";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.TxString.ToString();
        }

        /// <summary>
        /// Saves the execution delay in milliseconds as text under DataType "int".
        /// </summary>
        void KnxSerialTransmit_ExecDelayInMsecChanged(object sender, EventArgs e)
        {
            KnxSerialTransmit knx = (KnxSerialTransmit)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "ExecDelayInMsec");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "ExecDelayInMsec";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.ExecDelayInMsec.ToString();
        }

        /// <summary>
        /// Saves the graph's alternate communication object key as a "String" property, reduced to
        /// its first word.
        /// </summary>
        void KnxGraph_AltCommObjectChanged(object sender, EventArgs e)
        {
            KnxGraph knx = (KnxGraph)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "AltCommObject");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "AltCommObject";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }

            // Any exception while trimming or assigning falls back to a single space, so the row
            // is never left without a value.
            try
            {
                // A single space is stored instead of null, so the Value column never receives
                // null from this handler.
                if( knx.AltCommObject == null)
                {
                    // Se e null do un valore alla stringa che e not null
                    _KnxPropertyRow.Value = " ";
                }
                else
                {
                    // se hanno aggiunto comunque testo setto solo il cs
                    if (knx.AltCommObject.Split(' ').Length > 1)
                    {
                        // Only the text before the first space is kept, and it is written back
                        // into the control. For example, "1/2/3 Lights" becomes "1/2/3". Setting
                        // the property may raise this event again. That second pass finds no space
                        // and stores the same key.
                        knx.AltCommObject = knx.AltCommObject.Split(' ')[0];
                    }

                    // Setto la proprietà con il valore inserito
                    _KnxPropertyRow.Value = knx.AltCommObject;
                }
            }
            catch 
            {
                // in ogni caso in cui va in errore faccio in modo che il campo non sia null e vada bene
                _KnxPropertyRow.Value = " ";
            }
        }



        /// <summary>
        /// Binds the scene to a communication object through its controls row. This throws when the
        /// control is not in the dataset, and clears the link when the object is not found.
        /// </summary>
        void KnxScene_CommObjectChanged(object sender, EventArgs e)
        {
            KnxScene knx = (KnxScene)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // cerco il record CommObject partendo dal cs contenuto nella proprietà commObject assegnata al controllo sender e aggiorno la tabella knxControls
            KnxDataSet.CommObjectsRow _KnxObjectsRow = GetCommObjectsRow(knx.CommObject);
            // An unknown object key clears the binding to DBNull instead of keeping the old one.
            if (_KnxObjectsRow == null)
            {
                _KnxControlsRow.SetCommObjectNull();
                return;
            }

            _KnxControlsRow.CommObject = _KnxObjectsRow.CommObject;
        }

        /// <summary>
        /// Saves the scene's block communication object key, which is the first word of
        /// BlockCommObject, as a "String" property.
        /// </summary>
        void KnxScene_BlockCommObjectChanged(object sender, EventArgs e)
        {
            // The sender is checked with "as", so a non-scene sender raises the handler's own
            // exception instead of an InvalidCastException.
            KnxScene knx = sender as KnxScene;
            if (knx == null)
            {
                // Se l'oggetto non è una scena exit
                throw new Exception(DoException_SenderIsNotControl());
            }

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            // Checking for the controls row first means the property row is never created for a
            // control that is not in the dataset.
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitchboolean e del csKeyBlock
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BlockCommObject");

            // Splitto per identificare il dato prima dello spazio
            var propertySplitted = knx.BlockCommObject.ToString().Split(' ');

            // prelevo comunque almeno il primo result che deve essere il td da analizzare
            if (propertySplitted.Length >= 1)
            {
                // Se non ho la proprietà la creo
                if (_KnxPropertyRow == null)
                {
                    // aggiungo la riga nella tabella straight delle knxProperties
                    _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                    _KnxPropertyRow.Control = _KnxControlsRow.Control;
                    _KnxPropertyRow.Name = "BlockCommObject";
                    _KnxPropertyRow.DataType = "String";
                    knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
                }
                // Split always returns at least one element, so the Length check above always
                // passes. An empty BlockCommObject stores "", and "5/1/1 Block" stores "5/1/1". A
                // null BlockCommObject throws at ToString, before any row is created.
                _KnxPropertyRow.Value = propertySplitted[0];
            }

        }

        /// <summary>
        /// Saves the link's back-timeout in seconds as text under DataType "int".
        /// </summary>
        void knxLink_BackTimeoutInSecChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BackTimeoutInSec");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BackTimeoutInSec";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.BackTimeoutInSec.ToString();
        }

        /// <summary>
        /// Saves the link password as a "String" property. A null Password throws at ToString.
        /// </summary>
        void knxLink_PasswordChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Password");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Password";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.Password.ToString();
        }

        /// <summary>
        /// Saves TextContextAlignment under DataType "int". The stored text is whatever ToString
        /// gives for that property's type. If it is an enum, that would be the member name, not a
        /// number.
        /// </summary>
        void knxLink_TextContextAlignmentChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "TextContextAlignment");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "TextContextAlignment";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.TextContextAlignment.ToString();
        }

        /// <summary>
        /// Saves the link value as a "String" property. Null, or any failure in conversion, stores
        /// a single space so the column is never null.
        /// </summary>
        void knxLink_ValueChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Value");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Value";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }

            try
            {
                if (knx.Value == null)
                {
                    // Se e null do un valore alla stringa che e not null
                    _KnxPropertyRow.Value = " ";
                }
                else
                {
                    // Setto la proprietà con il valore inserito
                    _KnxPropertyRow.Value = knx.Value.ToString();
                }
            }
            catch
            {
                // in ogni caso in cui va in errore faccio in modo che il campo non sia null e vada bene
                _KnxPropertyRow.Value = " ";
            }
        }
        /// <summary>
        /// Saves the link text. A null Text throws at ToString, and nothing catches it.
        /// </summary>
        void knxLink_TextChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Text");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Text";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.Text.ToString();
        }

        /// <summary>
        /// The color is stored as "Name;ARGB", for example "Red;-65536". The name keeps known and
        /// system colors recognisable, and the signed ARGB integer restores custom colors whose
        /// name is only hex.
        /// </summary>
        void knxLink_BorderColorChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BorderColor");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BorderColor";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            // ToArgb returns a signed int, so opaque colors produce negative numbers.
            _KnxPropertyRow.Value = knx.BorderColor.Name + ";" + knx.BorderColor.ToArgb().ToString();
        }

        /// <summary>
        /// Saves the border style as its integer enum value, matching DataType "int".
        /// </summary>
        void knxLink_BorderStyleChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BorderStyle");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BorderStyle";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = ((int)knx.BorderStyle).ToString();
        }

        /// <summary>
        /// Saves the link border width as text under DataType "int".
        /// </summary>
        void knxLink_BorderWidthChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxslider e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BorderWidth");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BorderWidth";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.BorderWidth.ToString();
        }

        /// <summary>
        /// Saves TextIsLeft as "True" or "False".
        /// </summary>
        void knxLink_TextIsLeftChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "TextIsLeft");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "TextIsLeft";
                _KnxPropertyRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.TextIsLeft.ToString();
        }

        /// <summary>
        /// Saves TextAffiancato as "True" or "False" under DataType "Boolean".
        /// </summary>
        void knxLink_TextAffiancatoChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "TextAffiancato");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "TextAffiancato";
                _KnxPropertyRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.TextAffiancato.ToString();
        }

        /// <summary>
        /// Saves the link icon. Its bytes go into the Image column, and the text form from
        /// ObjectImage2String goes into DataType, not Value.
        /// </summary>
        void knxLink_IconChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Icon");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Icon";
                _KnxPropertyRow.DataType = ObjectImage2String(knx.Icon);
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            // DataType is recomputed on every change, not only when the row is created, so it
            // always matches the current icon stored in Image.
            _KnxPropertyRow.DataType = ObjectImage2String(knx.Icon);
            _KnxPropertyRow.Image = ObjectImage2ByteArray(knx.Icon);
        }

        /// <summary>
        /// Saves ImageAlignment through ToString. For an enum this gives the member name, even
        /// though DataType says "int".
        /// </summary>
        void knxLink_ImageAlignmentChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "ImageAlignment");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "ImageAlignment";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.ImageAlignment.ToString();
        }

        /// <summary>
        /// Saves TextAlignment through ToString under DataType "int". Whoever reads it must accept
        /// the same text form.
        /// </summary>
        void knxLink_TextAlignmentChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxthermometer e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "TextAlignment");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "TextAlignment";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.TextAlignment.ToString();
        }

        /// <summary>
        /// Saves TextVerticalAlignment through ToString under DataType "int".
        /// </summary>
        void knxLink_TextVerticalAlignmentChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxthermometer e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "TextVerticalAlignment");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "TextVerticalAlignment";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.TextVerticalAlignment.ToString();
        }

        /// <summary>
        /// Saves the sound file for the link. The new row starts with an empty Value, so
        /// SoundsSearchUpdateWaveFilename always receives a previous value that is not null.
        /// </summary>
        void KnxLink_WaveChanged(object sender, EventArgs e)
        {
            KnxLink knx = (KnxLink)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxswitch e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Wave");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Wave";
                _KnxPropertyRow.DataType = "String";
                _KnxPropertyRow.Value = "";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }

            // The previous stored filename is passed together with the control and the new wave.
            // The returned value, not knx.Wave, is what gets stored.
            string newValue = SoundsSearchUpdateWaveFilename(_KnxControlsRow.Control, knx.Wave, _KnxPropertyRow.Value);

            _KnxPropertyRow.Value = newValue;
        }

        /// <summary>
        /// Saves the label border style as its integer enum value.
        /// </summary>
        void knxLabel_BorderStyleChanged(object sender, EventArgs e)
        {
            KnxLabel knx = (KnxLabel)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxlabel e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BorderStyle");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BorderStyle";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = ((int)knx.BorderStyle).ToString();
        }

        /// <summary>
        /// Saves label visibility as "True" or "False". This fires on every Visible change, and
        /// each one throws if the label is not in the dataset. A change seen while the page is
        /// hidden (a label loaded onto a page not shown) is not the label's own and is skipped.
        /// </summary>
        void knxLabel_VisibleChanged(object sender, EventArgs e)
        {
            KnxLabel knx = (KnxLabel)sender;
            if (knx.Parent != null && !knx.Parent.Visible) return;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxlabel e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Visible");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Visible";
                _KnxPropertyRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = (knx.Visible).ToString();
        }

        /// <summary>
        /// Label border color uses the same "Name;ARGB" form as the link, for example
        /// "Blue;-16776961".
        /// </summary>
        void knxLabel_BorderColorChanged(object sender, EventArgs e)
        {
            KnxLabel knx = (KnxLabel)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxlabel e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BorderColor");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BorderColor";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.BorderColor.Name + ";" + knx.BorderColor.ToArgb().ToString();
        }

        /// <summary>
        /// BorderStyleWide is stored by name under DataType "ButtonBorderStyle", not as an integer
        /// like BorderStyle.
        /// </summary>
        void knxLabel_BorderStyleWideChanged(object sender, EventArgs e)
        {
            KnxLabel knx = (KnxLabel)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxlabel e del csKeyScale
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BorderStyleWide");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BorderStyleWide";
                _KnxPropertyRow.DataType = "ButtonBorderStyle";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.BorderStyleWide.ToString();
        }

        /// <summary>
        /// Saves the label border width as text under DataType "int".
        /// </summary>
        void knxLabel_BorderWidthChanged(object sender, EventArgs e)
        {
            KnxLabel knx = (KnxLabel)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxlabel e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "BorderWidth");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "BorderWidth";
                _KnxPropertyRow.DataType = "int";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.BorderWidth.ToString();
        }

        /// <summary>
        /// Padding is stored as the text from Padding.ToString, under DataType "String". Reading it
        /// back needs parsing of that same format.
        /// </summary>
        void knxLabel_PaddingChanged(object sender, EventArgs e)
        {
            KnxLabel knx = (KnxLabel)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxlabel e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "Padding");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "Padding";
                _KnxPropertyRow.DataType = "String";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.Padding.ToString();
        }

        /// <summary>
        /// Saves AutoSize as "True" or "False" under DataType "Boolean".
        /// </summary>
        void knxLabel_AutoSizeChanged(object sender, EventArgs e)
        {
            KnxLabel knx = (KnxLabel)sender;

            // Recupero dal db il record relativo al controllo
            KnxDataSet.ControlsRow _KnxControlsRow = GetControlsRow(knx);
            if (_KnxControlsRow == null)
            {
                // Se il controllo non è su database significa che è stato creato in disegnazione e quindi non inserisco le proprieta nel database
                throw new Exception(DoException_ControlNotInDB());
            }

            // Cerco un record di relazione indicato come proprieta del knxlabel e del csKey
            KnxDataSet.PropertiesRow _KnxPropertyRow = GetPropertiesRow(knx, "AutoSize");
            if (_KnxPropertyRow == null)
            {
                // aggiungo la riga nella tabella straight delle knxProperties
                _KnxPropertyRow = knxDataSet.Properties.NewPropertiesRow();
                _KnxPropertyRow.Control = _KnxControlsRow.Control;
                _KnxPropertyRow.Name = "AutoSize";
                _KnxPropertyRow.DataType = "Boolean";
                knxDataSet.Properties.AddPropertiesRow(_KnxPropertyRow);
            }
            _KnxPropertyRow.Value = knx.AutoSize.ToString();
        }

    }
}
