/*
 * Switch control that adds an alarm image and an alarm CommObject name to the base On and Off
 * images. Construction loads ImageOff and ImageOn from the class resources and sets the name and
 * size, then clears FixedValue and PushType and starts Off. Setting AlarmImage or AlarmCommObject
 * stores the value and then raises its matching changed event. Listeners attach to those events
 * through explicit add and remove accessors over private delegate fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MinoNex
{
	public class KnxThreeState : KnxDataSwitch
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Defaults to a built-in resource image until the property is set.
		/// </summary>
		private object m_AlarmImage = MinoNex.Properties.Resources.Led_Rosso_48;

		private EventHandler alarmImageChangedEventHandlerDelegate;
		private EventHandler alarmCommObjectChangedEventHandlerDelegate;


		private string m_AlarmCommObject;
		public KnxThreeState()
		{
			InitializeComponent();
			this.SuspendLayout();
			this.Text = "ThreeState";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxThreeState));
			this.SuspendLayout();
			// 
			// ImageOff
			// 
			this.ImageOff = ((object)(resources.GetObject("$this.ImageOff")));
			// 
			// ImageOn
			// 
			this.ImageOn = ((object)(resources.GetObject("$this.ImageOn")));
			// 
			// KnxThreeState
			// 
			this.Name = "KnxThreeState";
			this.Size = new System.Drawing.Size(51, 63);
			this.ResumeLayout(false);
		}

		[Browsable(true)]
		[Category("Appearance")]
		[Editor(typeof(AllImageSelector), typeof(System.Drawing.Design.UITypeEditor))]
		public object AlarmImage
		{
			get {
				return m_AlarmImage;
			}
			set {
				this.m_AlarmImage = value;
				// Raised after the store, with null event args, even when the new value equals the
				// old one.
				if (alarmImageChangedEventHandlerDelegate != null) alarmImageChangedEventHandlerDelegate(this, null);
			}
		}
		[Category("KnxData")]
		[Editor(typeof(CommObjectSelector), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		[Description("The CommObject linked.")]
		public string AlarmCommObject
		{
			get
			{
				return m_AlarmCommObject;
			}
			set
			{
				this.m_AlarmCommObject = value;
				if (alarmCommObjectChangedEventHandlerDelegate != null) alarmCommObjectChangedEventHandlerDelegate(this, null);
			}
		}
		[Browsable(true)]
		public event EventHandler AlarmImageChanged
		{
			add
			{
				alarmImageChangedEventHandlerDelegate += value;
			}
			remove
			{
				alarmImageChangedEventHandlerDelegate -= value;
			}
		}
		[Browsable(true)]
		public event EventHandler AlarmCommObjectChanged
		{
			add
			{
				alarmCommObjectChangedEventHandlerDelegate += value;
			}
			remove
			{
				alarmCommObjectChangedEventHandlerDelegate -= value;
			}
		}
	}
}
