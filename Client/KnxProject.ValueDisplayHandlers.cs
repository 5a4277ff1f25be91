namespace Client {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data.SqlServerCe;
    using MinoNex;
    
    public partial class KnxProject : System.Windows.Forms.Form {
        
        // <summary>
        // Handler TextAlignChanged.
        // </summary>
        private void knxLabel_TextAlignChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxLabel c = (KnxLabel)sender;

            // Aggiorno il valore di TextAlign nela tabella delle proprietà
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            // Every handler needs the control to have a row in the Controls table already. Without
            // it there is no key to attach the property to, so the handler throws and nothing is
            // written. The exception leaves the event handler and reaches whatever raised the
            // event.
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // Each property is found by control and name. A missing row is created on first
            // change, so later changes update the same row instead of adding a duplicate.
            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "TextAlign");
            if (pr == null)
            {
                // La proprietà non esiste
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                // The new row is tied to the control's key before AddPropertiesRow. Constraints on
                // the table are checked when the row is added, not when NewPropertiesRow is
                // called.
                pr.Control = r.Control;
                pr.Name = "TextAlign";
                pr.DataType = "int";
                // The row is added before Value is set. Setting Value afterwards still changes the
                // same row, because pr refers to the row now in the table.
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // aggiorno value
            pr.Value = c.TextAlign.ToString();
        }

        // <summary>
        // Handler WaveChanged.
        // </summary>
        private void knxLabel_WaveChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxLabel c = (KnxLabel)sender;

            // Aggiorno il valore di Wave nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Wave");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Wave";
                pr.DataType = "String";
                // A new Wave row starts with an empty string. That way the call below can read
                // pr.Value on its first run. A typed DataSet throws a StrongTypingException when a
                // string column that is still DBNull is read through its property.
                pr.Value = "";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }
            
            // Aggiorna i vocaboli
            string v = SoundsSearchUpdateWaveFilename(r.Control, c.Wave, pr.Value);
            
            // The stored Wave value is whatever SoundsSearchUpdateWaveFilename returns, not c.Wave
            // itself. The helper gets the control key, the new file name and the value saved until
            // now, so pr.Value must still hold the old value when the call is made. Assign it only
            // after the call.
            pr.Value = v;

        }
        
        // <summary>
        // Handler AutoChangePageChanged.
        // </summary>
        private void KnxString_16000_AutoChangePageChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxString_16000 c = (KnxString_16000)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "AutoChangePage");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "AutoChangePage";
                // Set only when the row is created. An existing row keeps whatever DataType it
                // already has.
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // bool.ToString gives "True" or "False". These are the texts kept for every "Boolean"
            // property in this file.
            pr.Value = c.AutoChangePage.ToString();
        }
        
        // <summary>
        // Handler ReadOnlyChanged.
        // </summary>
        private void KnxString_16000_ReadOnlyChanged(object sender, System.EventArgs e)
        {
                        // Leggo l'oggetto che ha lanciato l'evento
            KnxString_16000 c = (KnxString_16000)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "ReadOnly");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "ReadOnly";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // ReadOnly is stored as "True" or "False".
            pr.Value = c.ReadOnly.ToString();           
        }
        
        // <summary>
        // Handler CommObjectChanged.
        // </summary>
        private void KnxString_16000_CommObjectChanged(object sender, System.EventArgs e)
        {
                // Leggo l'oggetto che ha lanciato l'evento
            KnxString_16000 c = (KnxString_16000)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // Se può essere -1 relativo a "undef", metto DBUll
            KnxDataSet.CommObjectsRow idr = GetCommObjectsRow(c.CommObject);
            // Unlike the property handlers, this one writes on the control row itself, in the
            // CommObject column. No Properties row is involved.
            if (idr == null)
            {
                // No matching communication-object row was found, for example when the control
                // holds -1 for "undef". The link is cleared to DBNull instead of keeping the
                // previous object.
                r.SetCommObjectNull();
            }
            else
            {
                // The key is copied from the row that was found, not straight from c.CommObject.
                // This way the control row only ever points to a comm object that exists in the
                // table.
                r.CommObject = idr.CommObject;
            }
        }

        private void knxHVProgressBar_VerticalDirectionChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "VerticalDirection");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "VerticalDirection";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // VerticalDirection is stored as "True" or "False".
            pr.Value = c.VerticalDirection.ToString();
        }

        private void knxHVProgressBar_ReverseDirectionChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "ReverseDirection");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "ReverseDirection";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // ReverseDirection is stored as "True" or "False".
            pr.Value = c.ReverseDirection.ToString();
        }

        private void knxHVProgressBar_ShowValueTextChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "ShowValueText");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "ShowValueText";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // ShowValueText is stored as "True" or "False".
            pr.Value = c.ShowValueText.ToString();
        }

        private void knxHVProgressBar_ShowPercentValueTextChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "ShowPercentValueText");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "ShowPercentValueText";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // ShowPercentValueText is stored as "True" or "False".
            pr.Value = c.ShowPercentValueText.ToString();
        }

        private void knxHVProgressBar_MinimumChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Minimum");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Minimum";
                // DataType is only a text label kept next to the value. Every Value is stored as a
                // string.
                pr.DataType = "float";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // float.ToString uses the current culture. Under an Italian culture 1.5 is stored as
            // "1,5", so reading it back must use the same culture.
            pr.Value = c.Minimum.ToString();        
        }

        private void knxHVProgressBar_MaximumChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Maximum");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Maximum";
                pr.DataType = "float";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same culture-dependent text as Minimum. For example, 100.5 may be saved as "100,5".
            pr.Value = c.Maximum.ToString();
        }

        private void knxHVProgressBar_GradientStyleChanged(object sender, System.EventArgs e)
        {
                            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "GradientStyle");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "GradientStyle";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // The enum is stored by its member name, as the "String" DataType shows. Renaming an
            // enum member changes the stored text.
            pr.Value = c.GradientStyle.ToString();            
        }

        private void knxHVProgressBar_DrawStyleChanged(object sender, System.EventArgs e)
        {
                            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "DrawStyle");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "DrawStyle";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Stored by enum member name, like GradientStyle.
            pr.Value = c.DrawStyle.ToString();
        }

        private void knxHVProgressBar_BorderStyleChanged(object sender, System.EventArgs e)
        {
                            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "BorderStyle");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "BorderStyle";
                pr.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // The enum is cast to int before ToString, so the stored text is a number, for example
            // "1", not the member name. This matches the "int" DataType set when the row is
            // created.
            pr.Value = ((int)c.BorderStyle).ToString();           
        }

        private void knxHVProgressBar_BorderColorChanged(object sender, System.EventArgs e)
        {
                                        // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "BorderColor");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "BorderColor";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Colours are saved as "Name;ARGB". For example, Color.Red gives "Red;-65536", because
            // ToArgb of 0xFFFF0000 is -65536 as a signed int. The casts read BorderColor through
            // the HVProgressBar type. This matters only if KnxHVProgressBar declares its own
            // member with that name.
            pr.Value = ((HVProgressBar)c).BorderColor.Name + ";" + ((HVProgressBar)c).BorderColor.ToArgb().ToString();
        }

        private void knxHVProgressBar_BarGradientColorChanged(object sender, System.EventArgs e)
        {
                                                    // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "BarGradientColor");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "BarGradientColor";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same "Name;ARGB" format as the other colour properties. A colour built from ARGB
            // values has a hex-style Name, not a known colour name, so the ARGB part is what
            // carries the exact value.
            pr.Value = c.BarGradientColor.Name + ";" + c.BarGradientColor.ToArgb().ToString();          
        }

        private void knxHVProgressBar_BarColorChanged(object sender, System.EventArgs e)
        {
                                                    // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "BarColor");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "BarColor";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same "Name;ARGB" format as BarGradientColor and BorderColor.
            pr.Value = c.BarColor.Name + ";" + c.BarColor.ToArgb().ToString();         
        }

        private void knxHVProgressBar_CommObjectChanged(object sender, System.EventArgs e)
        {
                                             // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // Se può essere -1 relativo a "undef", metto DBUll
            KnxDataSet.CommObjectsRow idr = GetCommObjectsRow(c.CommObject);
            // Same rule as the string control: an unknown or undefined comm object leaves the
            // column DBNull.
            if (idr == null)
            {
                r.SetCommObjectNull();
            }
            else
            {
                r.CommObject = idr.CommObject;
            }
        }

        private void knxHVProgressBar_AutoChangePageChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxHVProgressBar c = (KnxHVProgressBar)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "AutoChangePage");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "AutoChangePage";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // AutoChangePage is kept under the same property name for every control type. The row
            // is told apart only by the control key.
            pr.Value = c.AutoChangePage.ToString();
        }

        private void KnxValueGeneric_9_SignEnabledChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueGeneric_9 c = (KnxValueGeneric_9)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "SignEnabled");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "SignEnabled";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // SignEnabled is stored as "True" or "False".
            pr.Value = c.SignEnabled.ToString();
        }

        private void KnxValueGeneric_9_ValueLabelChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueGeneric_9 c = (KnxValueGeneric_9)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "ValueLabel");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "ValueLabel";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // ToString on ValueLabel is called without a null check. A null label throws here,
            // after the property row may already have been added.
            pr.Value = c.ValueLabel.ToString();    
        }

        private void KnxValueGeneric_9_KScaleChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueGeneric_9 c = (KnxValueGeneric_9)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "KScale");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "KScale";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // The generic value and the 9020 value both keep KScale under the same name and with
            // "Boolean" DataType.
            pr.Value = c.KScale.ToString();  
        }

        private void KnxValueGeneric_9_AutoChangePageChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueGeneric_9 c = (KnxValueGeneric_9)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "AutoChangePage");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "AutoChangePage";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same AutoChangePage row layout as the other control types.
            pr.Value = c.AutoChangePage.ToString(); 
        }

        private void KnxValueGeneric_9_ValueChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueGeneric_9 c = (KnxValueGeneric_9)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Value");
            if (pr == null)
            {
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Value";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }
           
            // Value is stored through ToString with no null check. Unlike the command handler, a
            // null Value here throws.
            pr.Value = c.Value.ToString(); 
        }

        private void KnxValueGeneric_9_CommObjectChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueGeneric_9 c = (KnxValueGeneric_9)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // Se può essere -1 relativo a "undef", metto DBUll
            KnxDataSet.CommObjectsRow idr = GetCommObjectsRow(c.CommObject);
            // Same rule: an unknown comm object clears the link instead of keeping the old one.
            if (idr == null)
            {
                r.SetCommObjectNull();
            }
            else
            {
                r.CommObject = idr.CommObject;
            }
        }

        private void KnxValueVolt_9020_eDerivati_KScaleChanged(object sender, System.EventArgs e)
        {
                            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueVolt_9020 c = (KnxValueVolt_9020)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "KScale");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "KScale";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same KScale row layout as the generic value control.
            pr.Value = c.KScale.ToString();
        }

        private void KnxValueVolt_9020_eDerivati_AutoChangePageChanged(object sender, System.EventArgs e)
        {
                            // Leggo l'oggetto che ha lanciato l'evento
            KnxValueVolt_9020 c = (KnxValueVolt_9020)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "AutoChangePage");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "AutoChangePage";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same AutoChangePage row layout as the other control types.
            pr.Value = c.AutoChangePage.ToString();
        }

        private void KnxValueVolt_9020_eDerivati_ValueChanged(object sender, System.EventArgs e)
        {
                       // Leggo l'oggetto che ha lanciato l'evento
            KnxValueVolt_9020 c = (KnxValueVolt_9020)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Value");
            if (pr == null)
            {
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Value";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same as the generic value handler: ToString is called on Value directly.
            pr.Value = c.Value.ToString(); 
        }

        private void KnxValueVolt_9020_eDerivati_CommObjectChanged(object sender, System.EventArgs e)
        {
                    // Leggo l'oggetto che ha lanciato l'evento
            KnxValueVolt_9020 c = (KnxValueVolt_9020)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // Se può essere -1 relativo a "undef", metto DBUll
            KnxDataSet.CommObjectsRow idr = GetCommObjectsRow(c.CommObject);
            // Same rule: an unknown comm object clears the link instead of keeping the old one.
            if (idr == null)
            {
                r.SetCommObjectNull();
            }
            else
            {
                r.CommObject = idr.CommObject;
            }
        }

        private void KnxThermometer_AutoChangePageChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxThermometer c = (KnxThermometer)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "AutoChangePage");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "AutoChangePage";
                pr.DataType = "Boolean";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same AutoChangePage row layout as the other control types.
            pr.Value = c.AutoChangePage.ToString();      
        }

        private void KnxThermometer_CommObjectChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxThermometer c = (KnxThermometer)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            // Se può essere -1 relativo a "undef", metto DBUll
            KnxDataSet.CommObjectsRow idr = GetCommObjectsRow(c.CommObject);
            // Same rule: an unknown comm object clears the link instead of keeping the old one.
            if (idr == null)
            {
                r.SetCommObjectNull();
            }
            else
            {
                r.CommObject = idr.CommObject;
            }
        }

        private void knxThermometer_ValueChanged(object sender, System.EventArgs e)
        {
                       // Leggo l'oggetto che ha lanciato l'evento
            KnxThermometer c = (KnxThermometer)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Value");
            if (pr == null)
            {
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Value";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same as the other value handlers: ToString is called on Value directly.
            pr.Value = c.Value.ToString(); 
        }

        private void knxCommand_BorderStyleChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "BorderStyle");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "BorderStyle";
                pr.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Cast to int as in the progress bar handler, so the text is numeric and matches the
            // "int" DataType.
            pr.Value = ((int)c.BorderStyle).ToString();
        }

        private void knxCommand_TextContextAlignmentChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "TextContextAlignment");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "TextContextAlignment";
                pr.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Stored as the ToString of the value, whatever text that gives for this type.
            pr.Value = c.TextContextAlignment.ToString();
        }

        private void knxCommand_ValueChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Value");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Value";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            try
            {

                // A null Value is stored as a single space, not as an empty string or DBNull. Code
                // that reads this row back sees " " for "no value".
                if (c.Value == null)
                {
                    pr.Value = " ";
                }
                else
                {
                    pr.Value = c.Value.ToString();
                }
            }

            catch
            {

                // Any exception from reading or converting c.Value is swallowed, and the same
                // single space is stored. The event handler therefore never fails on a bad Value;
                // only the missing-control check above can throw.
                pr.Value = " ";

            }

        }

        private void knxCommand_IconChanged(object sender, System.EventArgs e)
        {
             // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "Icon");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "Icon";
                // For Icon, DataType does not hold a type name. It holds the text that
                // ObjectImage2String makes from the current icon. The image itself goes into the
                // Image column, and Value is never written for this property.
                pr.DataType = ObjectImage2String(c.Icon);
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // DataType and Image are set again on every change, including for a row created just
            // above. This keeps an existing Icon row in step with the icon now on the control.
            pr.DataType = ObjectImage2String(c.Icon);
            pr.Image = ObjectImage2ByteArray(c.Icon);        
        }

        private void knxCommand_IconAlignmentChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                throw new Exception(DoException_ControlNotInDB());
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "IconAlignment");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "IconAlignment";
                pr.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Stored as the ToString of the value, as with TextContextAlignment.
            pr.Value = c.IconAlignment.ToString();  
        }

        private void knxCommand_BorderWidthChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                // Same missing-control check as the other handlers, but with a fixed English
                // message instead of DoException_ControlNotInDB.
                throw new Exception("The control is not in the database.");
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "BorderWidth");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "BorderWidth";
                pr.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // The border width is saved as plain integer text, for example "2".
            pr.Value = c.BorderWidth.ToString();
        }

        private void knxCommand_BorderColorChanged(object sender, System.EventArgs e)
        {
            // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                // Same fixed English message as the BorderWidth handler.
                throw new Exception("The control is not in the database.");
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "BorderColor");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "BorderColor";
                pr.DataType = "String";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Same "Name;ARGB" format used for the progress bar colours. For example, Color.Black
            // gives "Black;-16777216".
            pr.Value = c.BorderColor.Name + ";" + c.BorderColor.ToArgb().ToString();          
        }

        private void knxCommand_TextVerticalAlignmentChanged(object sender, System.EventArgs e)
        {
                        // Leggo l'oggetto che ha lanciato l'evento
            KnxCommand c = (KnxCommand)sender;

            // Aggiorno il valore nel DB group
            KnxDataSet.ControlsRow r = GetControlsRow(c);
            if (r == null)
            {
                // Same fixed English message as the BorderWidth handler.
                throw new Exception("The control is not in the database.");
            }

            KnxDataSet.PropertiesRow pr = GetPropertiesRow(c, "TextVerticalAlignment");
            if (pr == null)
            {
                // La proprietà non esiste ancora
                pr = this.knxDataSet.Properties.NewPropertiesRow();
                pr.Control = r.Control;
                pr.Name = "TextVerticalAlignment";
                pr.DataType = "int";
                this.knxDataSet.Properties.AddPropertiesRow(pr);
            }

            // Stored as the ToString of the value, as with the other alignment properties.
            pr.Value = c.TextVerticalAlignment.ToString();
        }

    }
}
