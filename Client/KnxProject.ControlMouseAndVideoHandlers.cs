/*
 * Keeps the designer's controls and the knxDataSet tables in step. The mouse handlers drive
 * editing. A right click opens the copy menu. A press near the bottom-right corner of a FreeSize
 * control starts a resize, which control_MouseMove then carries out. Any other press records an
 * undo entry, computes the drag offset and starts a drag-and-drop move. Most *Changed handlers
 * share one pattern: find the control's ControlsRow, find or create a PropertiesRow keyed by
 * control and property name, then store the new value as text or image bytes. Repaints are skipped
 * while TemporaryStopControlRefresh is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
namespace Client
{
	public partial class KnxProject : Form
	{
		/// <summary>
		/// Finds the combo item whose text equals the control's Name exactly, selects it, and
		/// returns its index, or -1 if there is none. FindString matches prefixes without regard to
		/// case, searches after the given index and wraps round, so a name can first hit a longer
		/// item. nCycleCount caps the number of non-exact hits at the item count, so the wrapping
		/// search cannot cycle forever.
		/// </summary>
		int SelectControlInComboBoxPropertyGrid(Control control){
			int iF = -1;
			// Example: items ["Lamp2","Lamp"] and name "Lamp". The first hit, index 0, is not
			// exact, so the count drops from 2 to 1 and the search resumes after 0. It then finds
			// the exact item at index 1.
			int nCycleCount = comboBox_PropertyGrid.Items.Count;
			while(true) {
				try{
					// Passing the previous hit as the start index makes each search begin just
					// after it; the first call, with -1, starts at the top of the list.
					iF = comboBox_PropertyGrid.FindString(control.Name, iF);
					if(iF >= 0){
						if((string)comboBox_PropertyGrid.Items[iF] == control.Name){
							break;
						}
						if(--nCycleCount > 0) continue;
						// Only prefix hits were found within the budget, so the result is reported
						// as no match.
						iF = -1;
					} 
					// Reached when FindString returns -1, meaning no item starts with the name, or
					// after the budget has run out.
					break;
				} catch (Exception ex) {
					MessageBox.Show(ex.Message);
				}
			}
			// Only a real match changes the selection; on -1 the current selection stays as it
			// was.
			if(iF >= 0) comboBox_PropertyGrid.SelectedIndex = iF;
			return iF;
		}
		
		#region Control_MouseDown
		/// <summary>
		/// Carries out a resize that Control_MouseDown started by setting IsControlSizeMoving.
		/// </summary>
		void control_MouseMove(object sender, MouseEventArgs e)
		{
			if(IsControlSizeMoving){
				Control scnd = (Control)sender;
				// The flag flips on every move event, so a new size is applied on every second
				// event only.
				ControlSizeMoving_ToggleOnOff = !ControlSizeMoving_ToggleOnOff;
				if(ControlSizeMoving_ToggleOnOff){
					// Mouse coordinates are relative to the control, so this puts its bottom-right
					// corner under the pointer; e.g. a pointer at (120,50) gives a 120x50 control.
					scnd.Size = new Size(e.X, e.Y);
				}
			}
		}
		
		/// <summary>
		/// Chooses one of three actions for a press on a designer control: the copy menu, a resize,
		/// or a drag move.
		/// </summary>
		void Control_MouseDown(object sender, MouseEventArgs e)
		{
			// On a right click, the handler remembers the current page (the first child of the
			// selected tab) and the click point for a later paste. It then selects the control
			// through control_Click and shows the copy menu just below the control's bottom-left
			// corner.
			if(e.Button == MouseButtons.Right){
				LastPageCopy = (RTS_TabPage)tabControl1.SelectedTab.Controls[0];
				ControlClickPasteLocation = new Point(e.X, e.Y);
				control_Click(sender, null);
				contextMenu_CopyControl.Show((Control)sender, new Point(0, ((Control)sender).Height));
				return;
			}
			Control scnd = (Control)sender;
			System.Reflection.PropertyInfo pi = null;
			// Resizing is offered only to controls that expose a FreeSize property; its value is
			// read by reflection and cast to bool.
			pi = scnd.GetType().GetProperty("FreeSize");
			if(pi != null){
				// The press must be within 5 pixels of the bottom-right corner on both axes. E.g.
				// a 100x40 control clicked at (97,38) is off by 3 and 2, so resize mode starts and
				// no drag follows.
				if((bool)pi.GetValue(scnd, null) && Math.Abs(e.Y-scnd.Height)<= 5 && Math.Abs(e.X-scnd.Width)<= 5){
					IsControlSizeMoving = true;
					Cursor.Current = Cursors.SizeNWSE;
					SelectControlInComboBoxPropertyGrid(scnd);
					return;
				}
			}
			// Any other press is a move, so a resize mode left from an earlier press is cancelled
			// here.
			IsControlSizeMoving = false;
			Cursor.Current = Cursors.Default;
			// The undo list keeps only the latest move. Old entries are dropped, and a fresh list
			// gets one entry holding the page, the control and its location before the drag.
			if(UndoCollection != null && UndoCollection.Count > 0){
				UndoCollection.Clear();
			}
			UndoCollection = new ArrayList(1);
			UndoCollection.Add(new UndoRedoClass((RTS_TabPage)tabControl1.SelectedTab.Controls[0], scnd, new Point(scnd.Location.X, scnd.Location.Y)));
			Console.WriteLine("UndoCollection.Add_Control_MouseDown");

			// OffsetPosition is the negated grab point, so the drop point plus the offset gives
			// the new top-left. A border moves the client area inward, hence the extra 1 pixel for
			// a single border and 2 pixels for a 3D one.
			pi = scnd.GetType().GetProperty("BorderStyle");
			// Controls without a BorderStyle property use the raw grab point.
			if (pi == null) {
				OffsetPosition = new Point(-e.X, -e.Y);
			} else {
				switch((BorderStyle)pi.GetValue(scnd, null)) {
					case System.Windows.Forms.BorderStyle.None:
						OffsetPosition = new Point(-e.X, -e.Y);
						break;
					case System.Windows.Forms.BorderStyle.FixedSingle:
						// KnxHVProgressBar gets no border correction even when it has a single
						// border.
						if(scnd is MinoNex.KnxHVProgressBar){
							OffsetPosition = new Point(-e.X, -e.Y);
						} else {
							OffsetPosition = new Point(-e.X-1, -e.Y-1);
						}
						break;
					case System.Windows.Forms.BorderStyle.Fixed3D:
						OffsetPosition = new Point(-e.X-2, -e.Y-2);
						break;
				}
			}
			
			// The property grid shows the pressed control before the drag begins.
			PropertyGrid1.SelectedObject = scnd;
			// DoDragDrop does not return until the drag ends, so everything below runs after the
			// drop.
			scnd.DoDragDrop(scnd, DragDropEffects.Move);
			// This is the same exact-name search as SelectControlInComboBoxPropertyGrid, but here
			// a match also runs control_Click.
			int iF = -1;
			int nCycleCount = comboBox_PropertyGrid.Items.Count;
			while(true) {
				try{
					iF = comboBox_PropertyGrid.FindString(scnd.Name, iF);
					if(iF >= 0){
						if((string)comboBox_PropertyGrid.Items[iF] == scnd.Name){
							break;
						}
						if(--nCycleCount > 0) continue;
						iF = -1;
					} 
					break;
				} catch (Exception ex) {
					MessageBox.Show(ex.Message);
				}
			}
			if(iF >= 0) {
				comboBox_PropertyGrid.SelectedIndex = iF;
				control_Click(sender, null);
			}
			if(!TemporaryStopControlRefresh){
				Refresh();
			}
		}
		#endregion
		
		/// <summary>
		/// Persists BackColor as "Name;ARGB" text; e.g. Color.Red is stored as "Red;-65536". Unlike
		/// ForeColor, a control that has no ControlsRow raises an exception here.
		/// </summary>
		void Control_BackColorChanged(object sender, EventArgs e)
		{
			Control scnd = (Control)sender;
			KnxDataSet.ControlsRow cntsrw = GetControlsRow(scnd);
			if(cntsrw == null){
				throw new Exception("Control not Found!");
			}

			// Property rows are created lazily. The first change of a property adds its row,
			// linked to the control's key; later changes only overwrite Value.
			KnxDataSet.PropertiesRow prprt = GetPropertiesRow(scnd, "BackColor");
			if(prprt == null){
				prprt = knxDataSet.Properties.NewPropertiesRow();
				prprt.Control = cntsrw.Control;
				prprt.Name = "BackColor";
				prprt.DataType = "String";
				prprt.Value = (scnd.BackColor.Name + ";" + scnd.BackColor.ToArgb().ToString());
				knxDataSet.Properties.AddPropertiesRow(prprt);
			} else {
				prprt.Value = (scnd.BackColor.Name + ";" + scnd.BackColor.ToArgb().ToString());
			}
			
			if(!TemporaryStopControlRefresh){
				Refresh();
			}
		}
		
		/// <summary>
		/// Persists the font as three separate property rows: family name, size and style. A
		/// control that has no ControlsRow is ignored without error.
		/// </summary>
		void Control_FontChanged(object sender, EventArgs e)
		{
			Control scnd = (Control)sender;
			KnxDataSet.ControlsRow cntsrw = GetControlsRow(scnd);
			if(cntsrw == null) return;
			// controls Font.FontFamily
			KnxDataSet.PropertiesRow prprt = GetPropertiesRow(scnd, "Font.FontFamily");
			if(prprt == null){
				prprt = knxDataSet.Properties.NewPropertiesRow();
				prprt.Control = cntsrw.Control;
				prprt.Name = "Font.FontFamily";
				prprt.DataType = "String";
				prprt.Value = (scnd.Font.Name);
				knxDataSet.Properties.AddPropertiesRow(prprt);
			} else {
				prprt.Value = (scnd.Font.Name);
			}
			// controls Font.Size
			prprt = GetPropertiesRow(scnd, "Font.Size");
			if(prprt == null){
				prprt = knxDataSet.Properties.NewPropertiesRow();
				prprt.Control = cntsrw.Control;
				prprt.Name = "Font.Size";
				prprt.DataType = "float";
				// The size is stored with a comma as decimal separator. E.g. 8.25 becomes "8,25"
				// whether the current culture writes a period or a comma.
				prprt.Value = (scnd.Font.Size.ToString().Replace(".", ","));
				knxDataSet.Properties.AddPropertiesRow(prprt);
			} else {
				prprt.Value = (scnd.Font.Size.ToString().Replace(".", ","));
			}
			// controls Font.Style
			prprt = GetPropertiesRow(scnd, "Font.Style");
			if(prprt == null){
				prprt = knxDataSet.Properties.NewPropertiesRow();
				prprt.Control = cntsrw.Control;
				prprt.Name = "Font.Style";
				prprt.DataType = "int";
				// The style flags are stored as their integer value; e.g. Bold | Italic is stored
				// as "3".
				prprt.Value = ((int)scnd.Font.Style).ToString();
				knxDataSet.Properties.AddPropertiesRow(prprt);
			} else {
				prprt.Value = ((int)scnd.Font.Style).ToString();
			}
			
			if(!TemporaryStopControlRefresh){
				// Invalidate only queues a repaint, while the other handlers call Refresh, which
				// repaints at once.
				Invalidate();
			}
		}

		void Control_ForeColorChanged(object sender, EventArgs e)
		{
			Control scnd = (Control)sender;
			// Exceptions
			if(scnd is MinoNex.KnxCronoThermostat || scnd is MinoNex.KnxThermostatExt) return;
			KnxDataSet.ControlsRow cntsrw = GetControlsRow(scnd);
			if(cntsrw == null){
				return;
			}
			KnxDataSet.PropertiesRow prprt = GetPropertiesRow(scnd, "ForeColor");
			if(prprt == null){
				prprt = knxDataSet.Properties.NewPropertiesRow();
				prprt.Control = cntsrw.Control;
				prprt.Name = "ForeColor";
				prprt.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow(prprt);
			}
			// The value is written after the row has been added, so this one line serves both new
			// and existing rows.
			prprt.Value = scnd.ForeColor.Name + ";" + scnd.ForeColor.ToArgb().ToString();
			
			if(!TemporaryStopControlRefresh){
				this.Refresh();
			}
		}
		/// <summary>
		/// Text changes are strict. A sender that is not a Control, or a control without a
		/// ControlsRow, raises an exception instead of being skipped.
		/// </summary>
		void Control_TextChanged(object sender, EventArgs e)
		{
			Control scnd = sender as Control;
			if(scnd == null){
				throw new Exception(DoException_SenderIsNotControl());
			}
			KnxDataSet.ControlsRow cntsrw = GetControlsRow(scnd);
			if(cntsrw == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prprt = GetPropertiesRow(scnd, "Text");
			if(prprt == null){
				prprt = knxDataSet.Properties.NewPropertiesRow();
				prprt.Control = cntsrw.Control;
				prprt.Name = "Text";
				prprt.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow(prprt);
			}
			prprt.Value = scnd.Text.ToString();
			
			if(!TemporaryStopControlRefresh){
				this.Refresh();
			}
		}
		/// <summary>
		/// Stores a KeyRecorder's recording file name as a string property; a missing ControlsRow
		/// raises an exception.
		/// </summary>
		void KeyRecorderPlayer_RecFileNameChanged(object sender, EventArgs e)
		{
			MinoNex.KeyRecorder scnd = (MinoNex.KeyRecorder)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "RecFileName");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "RecFileName";
				prpt.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.RecFileName);
		}
		/// <summary>
		/// The three AudioSetting volume handlers store InputVolume, OutputVolume and LocalVolume
		/// as integer text. Each skips controls that have no ControlsRow.
		/// </summary>
		void KnxProject_InputVolumeChanged(object sender, EventArgs e)
		{
			MinoNex.AudioSetting scnd = (MinoNex.AudioSetting)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "InputVolume");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "InputVolume";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.InputVolume.ToString());
		}
		/// <summary>
		/// Same pattern as InputVolume, for the OutputVolume property row.
		/// </summary>
		void KnxProject_OutputVolumeChanged(object sender, EventArgs e)
		{
			MinoNex.AudioSetting scnd = (MinoNex.AudioSetting)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "OutputVolume");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "OutputVolume";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.OutputVolume.ToString());
		}
		/// <summary>
		/// Same pattern as InputVolume, for the LocalVolume property row.
		/// </summary>
		void KnxProject_LocalVolumeChanged(object sender, EventArgs e)
		{
			MinoNex.AudioSetting scnd = (MinoNex.AudioSetting)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "LocalVolume");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "LocalVolume";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.LocalVolume.ToString());
		}
		/// <summary>
		/// The communication object goes into the ControlsRow's own CommObject column, not into a
		/// property row. If GetCommObjectsRow finds nothing for the stream's CommObject, the column
		/// is set to null, so a stale link does not remain.
		/// </summary>
		void knxVideoStream_CommObjectChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				return;
			}
			KnxDataSet.CommObjectsRow cmmtrw = GetCommObjectsRow(scnd.CommObject);
			if(cmmtrw == null){
				ctrlRow.SetCommObjectNull();
				return;
			}
			ctrlRow.CommObject = cmmtrw.CommObject;
		}
		/// <summary>
		/// Unlike CommObject, the audio start object is kept as a string property row, and a
		/// missing ControlsRow raises an exception.
		/// </summary>
		void knxVideoStream_AudioStartCommObjectChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrRw = GetControlsRow(scnd);
			if(ctrRw == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "AudioStartCommObject");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrRw.Control;
				prpt.Name = "AudioStartCommObject";
				prpt.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.AudioStartCommObject);
		}
		/// <summary>
		/// Booleans are stored through ToString, which gives "True" or "False".
		/// </summary>
		void knxVideoStream_AudioStartValueChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrRw = GetControlsRow(scnd);
			if(ctrRw == null){
				return;
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "AudioStartValue");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrRw.Control;
				prpt.Name = "AudioStartValue";
				prpt.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.AudioStartValue.ToString());
		}
		/// <summary>
		/// Uses the same property names as the AudioSetting volume handlers, keyed to the video
		/// stream's own control row.
		/// </summary>
		void knxVideoStream_InputVolumeChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "InputVolume");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "InputVolume";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.InputVolume.ToString());
		}
		void knxVideoStream_OutputVolumeChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "OutputVolume");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "OutputVolume";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.OutputVolume.ToString());
		}
		void knxVideoStream_LocalVolumeChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "LocalVolume");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "LocalVolume";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.LocalVolume.ToString());
		}
		/// <summary>
		/// Brightness, Saturation and Contrast are each stored as integer text in their own
		/// property row.
		/// </summary>
		void knxVideoStream_BrightnessChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "Brightness");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "Brightness";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = ((scnd.Brightness).ToString());
		}
		void knxVideoStream_SaturationChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "Saturation");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "Saturation";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.Saturation.ToString());
		}
		void knxVideoStream_ContrastChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "Contrast");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "Contrast";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.Contrast.ToString());
		}
		/// <summary>
		/// The video channel number is stored as integer text.
		/// </summary>
		void knxVideoStream_ChannelVideoChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "ChannelVideo");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "ChannelVideo";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.ChannelVideo.ToString());
		}
		/// <summary>
		/// Audio, FullScreen, RemoteOnly and AutoChangePage are stored as "True" or "False" rows of
		/// type Boolean.
		/// </summary>
		void knxVideoStream_AudioChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "Audio");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "Audio";
				prpt.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.Audio.ToString());
		}
		void knxVideoStream_FullScreenChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "FullScreen");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "FullScreen";
				prpt.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.FullScreen.ToString());
		}
		void knxVideoStream_RemoteOnlyChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "RemoteOnly");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "RemoteOnly";
				prpt.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.RemoteOnly.ToString());
		}
		/// <summary>
		/// The timeout in seconds is stored as integer text.
		/// </summary>
		void knxVideoStream_BackTimeoutInSecChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "BackTimeoutInSec");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "BackTimeoutInSec";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.BackTimeoutInSec.ToString());
		}
		/// <summary>
		/// The server address string is stored as given, with no parsing. A missing ControlsRow
		/// raises an exception here, while most other video handlers simply return.
		/// </summary>
		void knxVideoStream_RemoteIPServerChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "RemoteIPServer");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "RemoteIPServer";
				prpt.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.RemoteIPServer);
		}
		void knxVideoStream_AutoChangePageChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "AutoChangePage");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "AutoChangePage";
				prpt.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.AutoChangePage.ToString());
		}
		/// <summary>
		/// The stored wave name is not the raw property. The control's key, the new Wave and the
		/// previously stored value pass through SoundsSearchUpdateWaveFilename, and its result
		/// replaces Value.
		/// </summary>
		void knxVideoStream_WaveChanged(object sender, EventArgs e)
		{
			MinoNex.KnxVideoStream scnd = (MinoNex.KnxVideoStream)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) return;
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "Wave");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "Wave";
				prpt.DataType = "String";
				// A new row starts with an empty Value, so prpt.Value can be read and passed on
				// below.
				prpt.Value = "";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			string sFIN = SoundsSearchUpdateWaveFilename(ctrlRow.Control, scnd.Wave, prpt.Value);
			prpt.Value = sFIN;

		}
		/// <summary>
		/// Mirrors the video stream's CommObject handler: it links the row's CommObject column, or
		/// sets it to null when no match is found.
		/// </summary>
		void knxDataSwitch_CommObjectChanged(object sender, EventArgs e)
		{
			MinoNex.KnxDataSwitch scnd = (MinoNex.KnxDataSwitch)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				return;
			}
			KnxDataSet.CommObjectsRow cmmtrw = GetCommObjectsRow(scnd.CommObject);
			if(cmmtrw == null){
				ctrlRow.SetCommObjectNull();
				return;
			}
			ctrlRow.CommObject = cmmtrw.CommObject;
		}
		/// <summary>
		/// Images are stored as bytes in the Image column. DataType holds ObjectImage2String of the
		/// same image rather than a fixed type name.
		/// </summary>
		void knxDataSwitch_ImageOnChanged(object sender, EventArgs e)
		{
			
			MinoNex.KnxDataSwitch scnd = (MinoNex.KnxDataSwitch)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "ImageOn");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "ImageOn";
				prpt.DataType = ObjectImage2String(scnd.ImageOn);
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			// Set again on every change, so an existing row's DataType follows the new image.
			prpt.DataType = ObjectImage2String(scnd.ImageOn);
			prpt.Image = ObjectImage2ByteArray(scnd.ImageOn);
			// The picture boxes that show this control's images are updated before the form
			// repaints.
			UpdateImagesPictureBoxes((Control)sender);
			if(!TemporaryStopControlRefresh){
				Refresh();
			}
		}
		/// <summary>
		/// Mirrors the ImageOn handler for the off-state image.
		/// </summary>
		void knxDataSwitch_ImageOffChanged(object sender, EventArgs e)
		{
			MinoNex.KnxDataSwitch scnd = (MinoNex.KnxDataSwitch)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "ImageOff");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "ImageOff";
				prpt.DataType = ObjectImage2String(scnd.ImageOff);
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.DataType = ObjectImage2String(scnd.ImageOff);
			prpt.Image = ObjectImage2ByteArray(scnd.ImageOff);
			UpdateImagesPictureBoxes((Control)sender);
			if(!TemporaryStopControlRefresh){
				Refresh();
			}
		}
		/// <summary>
		/// Stored as "True" or "False". A sender that is not a KnxDataSwitch, or has no
		/// ControlsRow, raises an exception.
		/// </summary>
		void knxDataSwitch_TextAffiancatoChanged(object sender, EventArgs e)
		{
			MinoNex.KnxDataSwitch scnd = sender as MinoNex.KnxDataSwitch;
			if(scnd == null) {
				throw new Exception(DoException_SenderIsNotControl());
			}
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null) {
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "TextAffiancato");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "TextAffiancato";
				prpt.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.TextAffiancato.ToString());
		}
		/// <summary>
		/// Stored as "True" or "False", with the same strict checks as TextAffiancato.
		/// </summary>
		void knxDataSwitch_TextIsLeftChanged(object sender, EventArgs e)
		{
			MinoNex.KnxDataSwitch scnd = sender as MinoNex.KnxDataSwitch;
			if(scnd == null){
				throw new Exception(DoException_SenderIsNotControl());
			}
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "TextIsLeft");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "TextIsLeft";
				prpt.DataType = "Boolean";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = (scnd.TextIsLeft.ToString());
		}
		/// <summary>
		/// The border style is stored as its enum integer value.
		/// </summary>
		void knxDataSwitch_BorderStyleChanged(object sender, EventArgs e)
		{
			MinoNex.KnxDataSwitch scnd = (MinoNex.KnxDataSwitch)sender;
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "BorderStyle");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "BorderStyle";
				prpt.DataType = "int";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = ((int)scnd.BorderStyle).ToString();
		}
		/// <summary>
		/// Stored as "Name;ARGB" text, in the same format as BackColor and ForeColor.
		/// </summary>
		void knxDataSwitch_BorderColorChanged(object sender, EventArgs e)
		{
			MinoNex.KnxDataSwitch scnd = sender as MinoNex.KnxDataSwitch;
			if(scnd == null){
				throw new Exception(DoException_SenderIsNotControl());
			}
			KnxDataSet.ControlsRow ctrlRow = GetControlsRow(scnd);
			if(ctrlRow == null){
				throw new Exception(DoException_ControlNotInDB());
			}
			KnxDataSet.PropertiesRow prpt = GetPropertiesRow(scnd, "BorderColor");
			if(prpt == null){
				prpt = knxDataSet.Properties.NewPropertiesRow();
				prpt.Control = ctrlRow.Control;
				prpt.Name = "BorderColor";
				prpt.DataType = "String";
				knxDataSet.Properties.AddPropertiesRow(prpt);
			}
			prpt.Value = scnd.BorderColor.Name + ";" + scnd.BorderColor.ToArgb().ToString();
		}
	}
}
