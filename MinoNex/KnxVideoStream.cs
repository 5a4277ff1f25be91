/*
 * Holds the settings of a video-stream control shown in a forms designer, exposing them as
 * property-grid properties under the "KnxData" category. Most setters store the value, clamping or
 * validating some, and then raise their own change event with null EventArgs. The control's size
 * is limited to the pairs in VideoSizes through the Size and MonitorSize setters. Location and
 * size changes run CheckLocation to keep the control inside its parent. Many inherited Control
 * properties are re-declared as non-browsable pass-throughs so the grid hides them. Two nested
 * UITypeEditors supply drop-down lists: one built from StrVideoSizes for MonitorSize, and one
 * built from the dataTable field for the comm-object properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms.Design;

namespace MinoNex
{
	public partial class KnxVideoStream : Control
	{
		/// <summary>
		/// Holds the text picked through CommObjectSelector, which is the "Name" shown for a row of
		/// dataTable, or any string assigned in code.
		/// </summary>
		private string m_CommObject;
		private bool m_AutoChangePage;
		private bool m_FullScreen;
		private bool m_RemoteOnly;
		private string m_RemoteIPServer;
		/// <summary>
		/// Stays null until Wave is assigned; the setter accepts any object.
		/// </summary>
		private object m_Wave = null;
		private bool m_Audio;
				
		private string m_AudioStartCommObject;
		private bool m_AudioStartValue;
		/// <summary>
		/// Defaults to 0; the BackTimeoutInSec setter applies no range check.
		/// </summary>
		private int m_BackTimeoutInSec;
	
		/// <summary>
		/// Lists the only width and height pairs that the Size and MonitorSize setters accept;
		/// FindSizeAllowed scans this array in order.
		/// </summary>
		public static Size[] VideoSizes = new Size[5] { new Size(640, 480), new Size(352, 288), new Size(176, 144), new Size(96, 64), new Size(88, 72) };
		/// <summary>
		/// Follows the same order as VideoSizes, written in the "W x H" form that MonitorSize
		/// parses and returns; ObjectSelector uses it as its list source.
		/// </summary>
		public static string[] StrVideoSizes = new string[5] { "640 x 480", "352 x 288", "176 x 144", "96 x 64", "88 x 72" };


		/// <summary>
		/// The ChannelVideo setter keeps this value in the range 0 to 3.
		/// </summary>
		private int m_ChannelVideo = 3;  //0,1,2,3 //RGB
		/// <summary>
		/// This and the five fields below start at 50, and their setters keep them in the range 1
		/// to 100.
		/// </summary>
		private int m_Brightness = 50;
		private int m_Contrast = 50;
		private int m_Saturation = 50;
		private int m_LocalVolume = 50;
		private int m_InputVolume = 50;
		private int m_OutputVolume = 50;

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public DataTable dataTable;
		
		#region Events

		/// <summary>
		/// These delegates back the custom add and remove accessors below. Each property setter
		/// tests its delegate for null and invokes it directly, so a setter raises nothing until a
		/// handler has subscribed.
		/// </summary>
		private EventHandler commObjectChangedEventHandlerDelegate;
		private EventHandler autoChangePageChangedEventHandlerDelegate;
		private EventHandler fullScreenChangedEventHandlerDelegate;
		private EventHandler remoteOnlyChangedEventHandlerDelegate;
		private EventHandler remoteIPServerChangedEventHandlerDelegate;
		private EventHandler waveChangedEventHandlerDelegate;
		private EventHandler channelVideoChangedEventHandlerDelegate;
		private EventHandler audioChangedEventHandlerDelegate;
		private EventHandler brightnessChangedEventHandlerDelegate;
		private EventHandler contrastChangedEventHandlerDelegate;
		private EventHandler saturationChangedEventHandlerDelegate;
		private EventHandler localVolumeChangedEventHandlerDelegate;
		private EventHandler inputVolumeChangedEventHandlerDelegate;
		private EventHandler outputVolumeChangedEventHandlerDelegate;
		private EventHandler audioStartCommObjectChangedEventHandlerDelegate;
		private EventHandler audioStartValueChangedEventHandlerDelegate;
		private EventHandler backTimeoutInSecChangedEventHandlerDelegate;

		/// <summary>Call Events host
		/// </summary>
		[Browsable(true)]
		public new event EventHandler BrightnessChanged
		{
			add { brightnessChangedEventHandlerDelegate += value; }
			remove { brightnessChangedEventHandlerDelegate -= value; }
		}

		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler ContrastChanged
		{
			add { contrastChangedEventHandlerDelegate += value; }
			remove { contrastChangedEventHandlerDelegate -= value; }
		}

		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler SaturationChanged
		{
			add { saturationChangedEventHandlerDelegate += value; }
			remove { saturationChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler LocalVolumeChanged
		{
			add { localVolumeChangedEventHandlerDelegate += value; }
			remove { localVolumeChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler InputVolumeChanged
		{
			add { inputVolumeChangedEventHandlerDelegate += value; }
			remove { inputVolumeChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler OutputVolumeChanged
		{
			add { outputVolumeChangedEventHandlerDelegate += value; }
			remove { outputVolumeChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler CommObjectChanged
		{
			add { commObjectChangedEventHandlerDelegate += value; }
			remove { commObjectChangedEventHandlerDelegate -= value; }
		}

		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler AutoChangePageChanged
		{
			add { autoChangePageChangedEventHandlerDelegate += value; }
			remove { autoChangePageChangedEventHandlerDelegate -= value; }
		}

		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler FullScreenChanged
		{
			add { fullScreenChangedEventHandlerDelegate += value; }
			remove { fullScreenChangedEventHandlerDelegate -= value; }
		}

		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler RemoteOnlyChanged
		{
			add { remoteOnlyChangedEventHandlerDelegate += value; }
			remove { remoteOnlyChangedEventHandlerDelegate -= value; }
		}

		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler RemoteIPServerChanged
		{
			add { remoteIPServerChangedEventHandlerDelegate += value; }
			remove { remoteIPServerChangedEventHandlerDelegate -= value; }
		}

		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler WaveChanged
		{
			add { waveChangedEventHandlerDelegate += value; }
			remove { waveChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler ChannelVideoChanged
		{
			add { channelVideoChangedEventHandlerDelegate += value; }
			remove { channelVideoChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler AudioChanged
		{
			add { audioChangedEventHandlerDelegate += value; }
			remove { audioChangedEventHandlerDelegate -= value; }
		}
		
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler AudioStartCommObjectChanged
		{
			add { audioStartCommObjectChangedEventHandlerDelegate += value; }
			remove { audioStartCommObjectChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler AudioStartValueChanged
		{
			add { audioStartValueChangedEventHandlerDelegate += value; }
			remove { audioStartValueChangedEventHandlerDelegate -= value; }
		}
		/// <summary>Event Launcher
		/// </summary>
		[Browsable(true)]
		public new event EventHandler BackTimeoutInSecChanged
		{
			add { backTimeoutInSecChangedEventHandlerDelegate += value; }
			remove { backTimeoutInSecChangedEventHandlerDelegate -= value; }
		}	
		

		/// <summary>Location changed method
		/// </summary>
		protected override void OnLocationChanged(EventArgs e)
		{
			// The base call raises LocationChanged before any clamping. If CheckLocation moves the
			// control, it sets Location again and re-enters this method; the clamped position
			// passes every check, so the recursion stops after one level.
			base.OnLocationChanged(e);

			// verify if the placing is valid
			CheckLocation();
		}

		/// <summary>Size changed method
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			// A size larger than the parent makes CheckLocation throw from here, after the base
			// size has already been applied.
			base.OnSizeChanged(e);

			// verify if the size is valid
			CheckLocation();
		}		

		#endregion

		/// <summary>Constructor
		/// </summary>
		public KnxVideoStream()
		{
			// Sets the background image, double buffering and a 176 x 144 size before the
			// assignments below run.
			InitializeComponent();

			// the default name is same as the class name
			Text = "KnxVideoStream";

		
			// size
			Size = new Size(VideoSizes[0].Width, VideoSizes[1].Height);
			DoubleBuffered = true;
		}

		/// <summary>
		/// Needs an exact match of both width and height in one entry. For example, (352, 288)
		/// returns true, but (352, 144) returns false because pairs are never mixed across entries.
		/// </summary>
		private bool FindSizeAllowed(int w, int h)
		{
			bool Find = false;
			for (int i = 0; i < VideoSizes.GetLength(0); i++)
			{ 
				if(VideoSizes[i].Width==w && VideoSizes[i].Height==h)
				{
					Find = true;
					break;
				}
			}
			return Find;
		}

		#region Properties 

		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int OutputVolume
		{
			set
			{
				// Clamps to the range 1 to 100: 150 is stored as 100, and 0 or -5 is stored as 1.
				// The event fires on every set, even when the value is unchanged, and it passes
				// null EventArgs, so handlers must not read e.
				m_OutputVolume = Math.Min(100, value);
				m_OutputVolume = Math.Max(m_OutputVolume, 1);
				if (outputVolumeChangedEventHandlerDelegate != null)
				{
					outputVolumeChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_OutputVolume;
			}
		}
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int InputVolume
		{
			set
			{
				// Uses the same 1 to 100 clamp and event behaviour as OutputVolume.
				m_InputVolume = Math.Min(100, value);
				m_InputVolume = Math.Max(m_InputVolume, 1);
				if (inputVolumeChangedEventHandlerDelegate != null)
				{
					inputVolumeChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_InputVolume;
			}
		}
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int LocalVolume
		{
			set
			{
				m_LocalVolume = Math.Min(100, value);
				m_LocalVolume = Math.Max(m_LocalVolume, 1);
				if (localVolumeChangedEventHandlerDelegate != null)
				{
					localVolumeChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_LocalVolume;
			}
		}
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int Contrast
		{
			set
			{
				m_Contrast = Math.Min(100, value);
				m_Contrast = Math.Max(m_Contrast, 1);
				if (contrastChangedEventHandlerDelegate != null)
				{
					contrastChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_Contrast; 
			}
		}
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int Saturation
		{
			set
			{
				m_Saturation = Math.Min(100, value);
				m_Saturation = Math.Max(m_Saturation, 1);
				if (saturationChangedEventHandlerDelegate != null)
				{
					saturationChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_Saturation;
				
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int Brightness
		{
			set
			{
				m_Brightness = Math.Min(100, value);
				m_Brightness = Math.Max(m_Brightness, 1);
				if (brightnessChangedEventHandlerDelegate != null)
				{
					brightnessChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_Brightness; ;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int ChannelVideo
		{
			set
			{
				// Clamps to the range 0 to 3, so 7 is stored as 3 and -1 is stored as 0.
				m_ChannelVideo = Math.Min(3, value);
				m_ChannelVideo = Math.Max(m_ChannelVideo, 0);
				if (channelVideoChangedEventHandlerDelegate != null)
				{
					channelVideoChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_ChannelVideo;
			}
		}
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public bool Audio
		{
			set
			{
				m_Audio = value;

				if (audioChangedEventHandlerDelegate != null)
				{
					audioChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_Audio;
			}
		}		
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public bool AutoChangePage
		{
			set
			{
				m_AutoChangePage = value;

				if (autoChangePageChangedEventHandlerDelegate != null)
				{
					autoChangePageChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_AutoChangePage;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public bool FullScreen
		{
			set
			{
				m_FullScreen = value;

				if (fullScreenChangedEventHandlerDelegate != null)
				{
					fullScreenChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_FullScreen;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public bool RemoteOnly
		{
			set
			{
				m_RemoteOnly = value;

				if (remoteOnlyChangedEventHandlerDelegate != null)
				{
					remoteOnlyChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_RemoteOnly;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public string RemoteIPServer
		{
			set
			{
				// Any exception from IPAddress.Parse is swallowed by the empty catch. A rejected
				// value therefore leaves m_RemoteIPServer unchanged and raises no event.
				try
				{
					bool AmIRight = false;
					// A null or empty value is stored as "" and accepted, which raises the event.
					if (value == null || value == "")
					{
						value = "";
						AmIRight = true;
					}
					else if(IPAddress.Parse(value).GetType()==typeof(IPAddress))
					{
						AmIRight = value.Split('.').Length==4;
					}
					if (AmIRight)
					{
						m_RemoteIPServer = value;

						if (remoteIPServerChangedEventHandlerDelegate != null)
						{
							remoteIPServerChangedEventHandlerDelegate(this, null);
						}
					}
				}
				catch
				{ }
			}
			get
			{
				return m_RemoteIPServer;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		[Description("The CommObject linked.")]
		[Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
		public string CommObject
		{
			set
			{
				// The value is stored as given, null included; the drop-down editor is only one
				// way to set it.
				m_CommObject = value;

				if (commObjectChangedEventHandlerDelegate != null)
				{
					commObjectChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_CommObject;
			}
		}		
		/// <summary>
		/// 
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		[Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
		[Description("The Audio Start CommObject linked.")]
		public string AudioStartCommObject
		{
			set
			{
				m_AudioStartCommObject = value;

				if (audioStartCommObjectChangedEventHandlerDelegate != null)
				{
					audioStartCommObjectChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_AudioStartCommObject;
			}
		}
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public bool AudioStartValue
		{
			set
			{
				m_AudioStartValue = value;

				if (audioStartValueChangedEventHandlerDelegate != null)
				{
					audioStartValueChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_AudioStartValue;
			}
		}	
		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		public int BackTimeoutInSec
		{
			set
			{
				// Zero or negative values are stored unchanged.
				m_BackTimeoutInSec = value;

				if (backTimeoutInSecChangedEventHandlerDelegate != null)
				{
					backTimeoutInSecChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_BackTimeoutInSec;
			}
		}		

		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("KnxData")]
		[Editor(typeof(KnxDataSwitch.WaveSelector), typeof(UITypeEditor))] 
		public object Wave
		{
			set
			{
				m_Wave = value;
				if (waveChangedEventHandlerDelegate != null)
				{
					waveChangedEventHandlerDelegate(this, null);
				}
			}
			get
			{
				return m_Wave;
			}
		}
		#region Not used Properties 

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new string AccessibleDescription
		{
			get
			{
				return base.AccessibleDescription;
			}
			set
			{
				base.AccessibleDescription = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new string AccessibleName
		{
			get
			{
				return base.AccessibleName;
			}
			set
			{
				base.AccessibleName = value;
			}
		}
	
		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new AccessibleRole AccessibleRole
		{
			get
			{
				return base.AccessibleRole;
			}
			set
			{
				base.AccessibleRole = value;
			}
		}
		
		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}
       
		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new AnchorStyles Anchor
		{
			get
			{
				return base.Anchor;
			}
			set
			{
				base.Anchor = value;
			}
		}
	
		// Raszter

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		// Háttér

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
				// Invalidate queues a repaint so the new image is drawn.
				Invalidate();
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}

		// Data

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new bool CausesValidation
		{
			get
			{
				return base.CausesValidation;
			}
			set
			{
				base.CausesValidation = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return base.ContextMenuStrip;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new ControlBindingsCollection DataBindings
		{
			get
			{
				return base.DataBindings;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				base.Dock = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				// Location and Size are captured before the font change and written back
				// afterwards, so the control keeps its place and size. The restored size still
				// passes through the allowed-size check of the Size setter. Layout is suspended so
				// these changes lead to a single layout pass on resume.
				SuspendLayout();

				Point l = Location;
				Size s = Size;
				base.Font = value;
				Location = l;
				Size = s;

				ResumeLayout(true);
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(true)]
		public new Point Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				base.Location = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Padding Margin
		{
			get
			{
				return base.Margin;
			}
			set
			{
				base.Margin = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Size MaximumSize
		{
			get
			{
				return base.MaximumSize;
			}
			set
			{
				base.MaximumSize = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Size MinimumSize
		{
			get
			{
				return base.MinimumSize;
			}
			set
			{
				base.MinimumSize = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new Padding Padding
		{
			get
			{
				return base.Padding;
			}
			set
			{
				base.Padding = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new RightToLeft RightToLeft
		{
			get
			{
				return base.RightToLeft;
			}
			set
			{
				base.RightToLeft = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(true)]
		[Category("Layout")]
		[Description("Size")]
		[Editor(typeof(ObjectSelector), typeof(UITypeEditor))] 
		public string MonitorSize
		{
			set
			{
				int w,h;
				// For "640 x 480", i is 4, so w comes from "640" and h from " 480".
				// Convert.ToInt32 accepts the leading space, which gives 640 and 480. A string
				// without 'x' makes i -1, and the Substring call then throws.
				int i= value.IndexOf('x');
				w = Convert.ToInt32(value.Substring(0, i-1));
				h = Convert.ToInt32(value.Substring(i+1, value.Length-(i+1)));
				// A parsed pair that is not in VideoSizes, such as "640 x 288", is ignored without
				// any error.
				if (FindSizeAllowed(w, h))
				{
					// Uses base.Size because the pair has already been checked. Refresh repaints
					// the control at once.
					base.Size = new Size(w, h);
					Refresh();
				}
			}
			// The "640 x 480" form returned here is the one the setter parses and the drop-down
			// list shows.
			get
			{
				// This returns the "640 x 480" form that the setter parses and the drop-down list
				// shows.
				return this.Size.Width.ToString() + " x " + this.Size.Height.ToString();
			}
		}
    [Browsable(false)]
    public new Size Size
    {
      set
      {
        // Any size not in VideoSizes is ignored without an exception, and this applies to every
        // assignment of Size, designer code included.
        if (FindSizeAllowed(value.Width, value.Height))
        {
          base.Size = new Size(value.Width, value.Height);
          Refresh();
        }
      }
      get
      {
        return base.Size;
      }
    }
		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new int TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new object Tag
		{
			get
			{
				return base.Tag;
			}
			set
			{
				base.Tag = value;
			}
		}


		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new bool UseWaitCursor
		{
			get
			{
				return base.UseWaitCursor;
			}
			set
			{
				base.UseWaitCursor = value;
			}
		}

		/// <summary>
		/// </summary>
		[Browsable(false)]
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		#endregion

		#endregion
		
		/// <summary>Checks if the location is valid
		/// </summary>
		private void CheckLocation()
		{
			// A control without a parent has no bounds to check, so it is left as it is.
			if (Parent == null)
			{
				return;
			}

			// The exception reaches whatever code set the size or location, because it is thrown
			// inside OnSizeChanged or OnLocationChanged.
			if ((Width > Parent.Width) || (Height > Parent.Height))
			{
				throw new Exception("Illegal Size!");
			}

			// For a parent of 800 x 600 and a control of 176 x 144 at (700, -10), X is moved to
			// 624 and then Y to 0. Each assignment re-enters CheckLocation through
			// OnLocationChanged.
			if (Location.X < 0)
			{
				Location = new Point(0, Location.Y);
			}
			if (Location.X > Parent.Width - Width)
			{
				Location = new Point(Parent.Width - Width, Location.Y);
			}
			if (Location.Y < 0)
			{
				Location = new Point(Location.X, 0);
			}
			if (Location.Y > Parent.Height - Height)
			{
				Location = new Point(Location.X, Parent.Height - Height);
			}
		}
		/// <summary>dinamikusan generálódó list megjelenítéséhez  
		///  
		/// </summary>
		class ObjectSelector : System.Drawing.Design.UITypeEditor
		{

			/// <summary>
			/// S and Assigned are written by the list handlers while DropDownControl is open and
			/// read after it returns. Assigned is reset on every edit so an earlier pick is not
			/// reused.
			/// </summary>
			private String S; //Selected item name
			private bool Assigned; //Selection was assigned
			private IWindowsFormsEditorService EditorService; //This service will allow us to show the ListBox    
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				// The DropDown style makes the property grid show an arrow button that opens the
				// list below.
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			}
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				// The service is kept in a field because both handlers need it to close the
				// drop-down.
				EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (EditorService != null)
				{
					 System.Windows.Forms.ListBox LBox = new System.Windows.Forms.ListBox();
					LBox.DataSource = StrVideoSizes;
					LBox.DisplayMember = "Name"; //The Display member is "Name" 
					// Initialize the object.
					Assigned = false;
					// Deselect all items in the ListBox.
					LBox.ClearSelected();
					// Set the selection mode to single.
					LBox.SelectionMode = SelectionMode.One;
					//Attach mouse and keyboard event handlers. The user will click an item with the mouse or use the Enter or Esc key to make the selection.
					LBox.DoubleClick += new EventHandler(listBox_DoubleClick);
					LBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// Show the ListBox.
					EditorService.DropDownControl(LBox);
					// DropDownControl blocks until the drop-down closes, so the handlers are
					// detached only after the user has finished.
					LBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
					LBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// Returns the chosen text, such as "352 x 288", which the grid then passes to
					// the MonitorSize setter. Closing the list without a choice returns the
					// original value.
					if (Assigned)
					{
						return S;
					}
					return value;
				}
				Size SS = (Size)(value);
				return new Size(SS.Width, ((Size)(value)).Height);
			}
			private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
			{
				// Only the Return key commits a choice; any other key leaves Assigned false.
				if (e.KeyCode == Keys.Return)
				{
					// ListBox.Text gives the text of the selected item.
					S = ((System.Windows.Forms.ListBox)sender).Text;
					Assigned = true;
					EditorService.CloseDropDown();
				}
			}
			private void listBox_DoubleClick(System.Object sender, EventArgs e)
			{
				S = ((System.Windows.Forms.ListBox)sender).Text;
				Assigned = true;
				EditorService.CloseDropDown();
			}      
		}	
		/// <summary>dinamikusan generálódó list megjelenítéséhez  
		/// CommObjektokhoz
		/// </summary>
		public class CommObjectSelector : System.Drawing.Design.UITypeEditor
		{

			/// <summary>
			/// These fields play the same roles as in ObjectSelector and are reset or filled in the
			/// same order on each edit.
			/// </summary>
			private String S; //Selected item name
			private bool Assigned; //Selection was assigned
			private IWindowsFormsEditorService EditorService; //This service will allow us to show the ListBox    
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			}
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (EditorService != null)
        {          
          System.Windows.Forms.ListBox LBox = new System.Windows.Forms.ListBox();
          // The cast of context.Instance means this editor works only when the object being edited
          // is a KnxVideoStream. The view shows the current rows of its dataTable with no filter
          // and no sort.
          DataView dv = new DataView(((MinoNex.KnxVideoStream)(context.Instance)).dataTable, "", "", DataViewRowState.CurrentRows);
          LBox.DataSource = dv;
					// Items are shown by their "Name" column, so the text returned for a pick is
					// that row's name.
					LBox.DisplayMember = "Name"; //The Display member is "Name" 
					// Initialize the object.
					Assigned = false;
					// Deselect all items in the ListBox.
					LBox.ClearSelected();
					// Set the selection mode to single.
					LBox.SelectionMode = SelectionMode.One;
					//Attach mouse and keyboard event handlers. The user will click an item with the mouse or use the Enter or Esc key to make the selection.
					LBox.DoubleClick += new EventHandler(listBox_DoubleClick);
					LBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// Show the ListBox.
					EditorService.DropDownControl(LBox);
					LBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
					LBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// A choice made with double-click or Return returns that row's name; otherwise
					// the comm object keeps its previous value.
					if (Assigned)
					{
						return S;
					}
					return value;
				}

        // Without an editor service no list can be shown, so the value is returned unchanged.
        return value;
			}
			private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					S = ((System.Windows.Forms.ListBox)sender).Text;
					Assigned = true;
					EditorService.CloseDropDown();
				}
			}
			private void listBox_DoubleClick(System.Object sender, EventArgs e)
			{
				// Double-clicking commits the item under the selection and closes the drop-down,
				// which lets DropDownControl return.
				S = ((System.Windows.Forms.ListBox)sender).Text;
				Assigned = true;
				EditorService.CloseDropDown();
			}      
		}
		
	}
}
