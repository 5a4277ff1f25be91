/*
 * Switch whose RecFileName setter stores the name and raises RecFileNameChanged with null args on
 * every assignment, even when the name is unchanged or empty.
 */
using System;
using System.ComponentModel;

namespace MinoNex
{
	/// <summary>
	/// Record key (drawing only): RecFileName names the file the host records into.
	/// </summary>
	public class KeyRecorder : KnxDataSwitch
	{
		private string m_RecFileName = "";
		private EventHandler recFileNameChangedEventHandlerDelegate;

		/// <summary>
		/// Starts off, with FixedValue and PushType cleared; KnxDataSwitch gives those settings
		/// their meaning.
		/// </summary>
		public KeyRecorder()
		{
			this.SuspendLayout();
			this.Name = "KeyRecorder";
			this.Text = "REC";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}

		public event EventHandler RecFileNameChanged { add { recFileNameChangedEventHandlerDelegate += value; } remove { recFileNameChangedEventHandlerDelegate -= value; } }

		[Browsable(true)]
		[Category("KnxData")]
		public string RecFileName
		{
			get { return m_RecFileName; }
			set
			{
				m_RecFileName = value;
				// The delegate is null until a handler subscribes, so the check avoids invoking a
				// null delegate.
				if (recFileNameChangedEventHandlerDelegate != null)
					recFileNameChangedEventHandlerDelegate(this, null);
			}
		}
	}
}
