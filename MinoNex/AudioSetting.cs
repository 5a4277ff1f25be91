/*
 * A switch control that also holds three volume levels, each starting at 50. Each setter clamps
 * its value into range and then raises its own change event with null args, even when the stored
 * value did not change. The events keep their handlers in private delegate fields through custom
 * add/remove accessors. The constructor puts the switch in a non-fixed, non-push Off state inside
 * a suspended layout.
 */
using System;
using System.ComponentModel;

namespace MinoNex
{
	/// <summary>
	/// Audio volume button: stores the input, output and local volumes (1..100) the host applies.
	/// </summary>
	public class AudioSetting : KnxDataSwitch
	{
		/// <summary>
		/// The default of 50 lies inside the range the setters enforce, so reading a volume before
		/// any set already gives a valid level.
		/// </summary>
		private int m_InputVolume = 50;
		private int m_OutputVolume = 50;
		private int m_LocalVolume = 50;
		private EventHandler inputVolumeChangedEventHandlerDelegate;
		private EventHandler outputVolumeChangedEventHandlerDelegate;
		private EventHandler localVolumeChangedEventHandlerDelegate;

		public AudioSetting()
		{
			this.SuspendLayout();
			this.Name = "AudioSetting";
			this.Text = "AUDIO";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}

		public event EventHandler InputVolumeChanged { add { inputVolumeChangedEventHandlerDelegate += value; } remove { inputVolumeChangedEventHandlerDelegate -= value; } }
		public event EventHandler OutputVolumeChanged { add { outputVolumeChangedEventHandlerDelegate += value; } remove { outputVolumeChangedEventHandlerDelegate -= value; } }
		public event EventHandler LocalVolumeChanged { add { localVolumeChangedEventHandlerDelegate += value; } remove { localVolumeChangedEventHandlerDelegate -= value; } }

		// Each volume is clamped to 1..100, as KnxVideoStream does.
		[Browsable(true)]
		[Category("KnxData")]
		public int InputVolume
		{
			get { return m_InputVolume; }
			set
			{
				// The value is clamped first and the event raised after, so 0 or -5 is stored as 1
				// and 150 as 100, and handlers reading InputVolume see the clamped level.
				m_InputVolume = Math.Max(1, Math.Min(100, value));
				if (inputVolumeChangedEventHandlerDelegate != null)
					inputVolumeChangedEventHandlerDelegate(this, null);
			}
		}

		[Browsable(true)]
		[Category("KnxData")]
		public int OutputVolume
		{
			get { return m_OutputVolume; }
			set
			{
				m_OutputVolume = Math.Max(1, Math.Min(100, value));
				if (outputVolumeChangedEventHandlerDelegate != null)
					outputVolumeChangedEventHandlerDelegate(this, null);
			}
		}

		[Browsable(true)]
		[Category("KnxData")]
		public int LocalVolume
		{
			get { return m_LocalVolume; }
			set
			{
				m_LocalVolume = Math.Max(1, Math.Min(100, value));
				if (localVolumeChangedEventHandlerDelegate != null)
					localVolumeChangedEventHandlerDelegate(this, null);
			}
		}
	}
}
