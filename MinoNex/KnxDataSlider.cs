using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using FormsUtils;


namespace MinoNex
{
	/// <summary>
	/// Slider control with step buttons that shows its current value.
	/// </summary>
	public class KnxDataSlider : UserControl
	{
        private const Int32 BoxSize = 30;
        private const Int32 MarginSize = 5;
        /// <summary>
        /// 2 * 5 + 30 = 40 is the fixed thickness of the control: one button plus a margin on each
        /// side.
        /// </summary>
        private const Int32 LowerDimension = 2 * MarginSize + BoxSize;
        /// <summary>
        /// The long side is never laid out shorter than this, and at 220 the track keeps 60 pixels
        /// between the button pairs.
        /// </summary>
        private const Int32 MinGreaterDimension = 220;


		#region Private members

		private System.ComponentModel.IContainer components;

        private PictureBox FarSecond;
        private PictureBox Second;
        private PictureBox FarFirst;
        private PictureBox First;
        private TrackBar trackBar1;

        private EventHandler ValueChangedEventHandlerDelegate;

        private EventHandler MinimumChangedEventHandlerDelegate;

        private EventHandler MaximumChangedEventHandlerDelegate;

        private EventHandler OrientationChangedEventHandlerDelegate;

        private EventHandler ResizeEventHandlerDelegate;

        private MouseEventHandler MouseDownEventHandlerDelegate;

		/// <summary>
		/// Support commobject property changed
		/// </summary>
        private EventHandler commObjectChangedEventHandlerDelegate;

        private Timer ValueChangedEventTimer;

        // The box where is drawn the value 
        private Rectangle ValueDrawBox;

        private String m_CommObject;

        /// <summary>
        /// Read by the CommObject drop-down at design time, which needs DatapointType and Name
        /// columns.
        /// </summary>
        [Browsable(false)]
        public DataTable dataTable;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.FarSecond = new System.Windows.Forms.PictureBox();
            this.Second = new System.Windows.Forms.PictureBox();
            this.FarFirst = new System.Windows.Forms.PictureBox();
            this.First = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarSecond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Second)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.First)).BeginInit();
            this.SuspendLayout();
            //
            // trackBar1
            //
            this.trackBar1.Location = new System.Drawing.Point(MarginSize, 95);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(45, 190);
            this.trackBar1.TabIndex = 8;
            this.trackBar1.TickFrequency = 5;
            this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            //
            // FarSecond
            //
            this.FarSecond.Image = global::MinoNex.Properties.Resources.FarUp;
            this.FarSecond.Location = new System.Drawing.Point(MarginSize, MarginSize);
            this.FarSecond.Name = "FarSecond";
            this.FarSecond.Size = new System.Drawing.Size(BoxSize, BoxSize);
            this.FarSecond.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.FarSecond.TabIndex = 9;
            this.FarSecond.TabStop = false;
            this.FarSecond.Click += new System.EventHandler(this.FarSecond_Click);
            this.FarSecond.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FarSecond_MouseDown);
            //
            // Second
            //
            this.Second.Image = global::MinoNex.Properties.Resources.Up;
            this.Second.Location = new System.Drawing.Point(MarginSize, MarginSize+BoxSize);
            this.Second.Name = "Second";
            this.Second.Size = new System.Drawing.Size(BoxSize, BoxSize);
            this.Second.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Second.TabIndex = 10;
            this.Second.TabStop = false;
            this.Second.Click += new System.EventHandler(this.Second_Click);
            this.Second.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Second_MouseDown);
            //
            // FarFirst
            //
            this.FarFirst.Image = global::MinoNex.Properties.Resources.FarDown;
            this.FarFirst.Location = new System.Drawing.Point(MarginSize, 315);
            this.FarFirst.Name = "FarFirst";
            this.FarFirst.Size = new System.Drawing.Size(BoxSize, BoxSize);
            this.FarFirst.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.FarFirst.TabIndex = 11;
            this.FarFirst.TabStop = false;
            this.FarFirst.Click += new System.EventHandler(this.FarFirst_Click);
            this.FarFirst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FarFirst_MouseDown);
            //
            // First
            //
            this.First.Image = global::MinoNex.Properties.Resources.Down;
            this.First.Location = new System.Drawing.Point(MarginSize, 285);
            this.First.Name = "First";
            this.First.Size = new System.Drawing.Size(BoxSize, BoxSize);
            this.First.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.First.TabIndex = 12;
            this.First.TabStop = false;
            this.First.Click += new System.EventHandler(this.First_Click);
            this.First.MouseDown += new System.Windows.Forms.MouseEventHandler(this.First_MouseDown);
            //
            // KnxDataSlider
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.FarSecond);
            this.Controls.Add(this.Second);
            this.Controls.Add(this.FarFirst);
            this.Controls.Add(this.First);
            this.Controls.Add(this.trackBar1);
            this.Name = "KnxDataSlider";
            this.Size = new System.Drawing.Size(LowerDimension, 350);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.KnxDataSlider_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarSecond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Second)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.First)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



		/// <summary>
		/// The orientation of the slider
		/// </summary>
		private Orientation m_Orientation = Orientation.Vertical;

		#endregion



		#region Constructors and disposer

		/// <summary>
		/// Initializes a new instance of the <see cref="KnxDataSlider"/> class.
		/// </summary>
		public KnxDataSlider()
		{
			InitializeComponent();

            // The value box starts under Second at x 5, y 35 + 30 = 65, the same place
            // VerticalArrange computes.
            this.ValueDrawBox = new Rectangle(new Point(MarginSize, Second.Location.Y + Second.Height), new Size(BoxSize, BoxSize));

            // This subscribes through base because this class hides MouseDown with its own event.
            // The handler forwards presses on the control's own surface.
            base.MouseDown += new System.Windows.Forms.MouseEventHandler(this.KnxDataSlider_MouseDown);

            this.ValueChangedEventTimer = new Timer();
            this.ValueChangedEventTimer.Tick += new EventHandler(this.ValueChangedEventTimerProcessor);
			// This is the delay between the last value change and the ValueChanged notification.
			this.ValueChangedEventTimer.Interval = 300;

		    // The whole control repaints on every value change, and double buffering avoids
		    // flicker.
		    DoubleBuffered = true;
		}

		#endregion



		#region Properties not to be exposed on this control

		/// <summary>
		/// Gets or sets the accessible description.
		/// </summary>
		/// <value>The accessible description.</value>
		[Browsable(false)]
		public new String AccessibleDescription
		{
			get { return (base.AccessibleDescription); }
			set { base.AccessibleDescription = value; }
		}


		/// <summary>
		/// Gets or sets the accessible name.
		/// </summary>
		/// <value>The name of the accessible.</value>
		[Browsable(false)]
		public new String AccessibleName
		{
			get { return (base.AccessibleName); }
			set { base.AccessibleName = value; }
		}


		/// <summary>
		/// Gets or sets the accessible role.
		/// </summary>
		/// <value>The accessible role.</value>
		[Browsable(false)]
		public new AccessibleRole AccessibleRole
		{
			get { return (base.AccessibleRole); }
			set { base.AccessibleRole = value; }
		}


		/// <summary>
		/// Gets or sets the background image.
		/// </summary>
		/// <value>The background image.</value>
		[Browsable(false)]
		public new Image BackgroundImage
		{
			get { return (base.BackgroundImage); }
			set { base.BackgroundImage = value; }
		}


		/// <summary>
		/// Gets or sets the background image layout.
		/// </summary>
		/// <value>The background image layout.</value>
		[Browsable(false)]
		public new ImageLayout BackgroundImageLayout
		{
			get { return (base.BackgroundImageLayout); }
			set { base.BackgroundImageLayout = value; }
		}


		/// <summary>
		/// Gets or sets the border style.
		/// </summary>
		/// <value>The border style.</value>
		[Browsable(false)]
		public new BorderStyle BorderStyle
		{
			get { return (base.BorderStyle); }
			set { base.BorderStyle = value; }
		}


		/// <summary>
		/// Gets or sets the cursor.
		/// </summary>
		/// <value>The cursor.</value>
		[Browsable(false)]
		public new Cursor Cursor
		{
			get { return (base.Cursor); }
			set { base.Cursor = value; }
		}


		/// <summary>
		/// Gets or sets the font.
		/// </summary>
		/// <value>The font.</value>
		[Browsable(false)]
		public new Font Font
		{
			get { return (base.Font); }
			set { base.Font = value; }
		}


		/// <summary>
		/// Gets or sets the color of the fore.
		/// </summary>
		/// <value>The color of the fore.</value>
		[Browsable(false)]
		public new Color ForeColor
		{
			get { return (base.ForeColor); }
			set { base.ForeColor = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether [right to left].
		/// </summary>
		/// <value><c>true</c> if [right to left]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new RightToLeft RightToLeft
		{
			get { return (base.RightToLeft); }
			set { base.RightToLeft = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether [use wait cursor].
		/// </summary>
		/// <value><c>true</c> if [use wait cursor]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean UseWaitCursor
		{
			get { return (base.UseWaitCursor); }
			set { base.UseWaitCursor = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="KnxDataSlider"/> is AllowDrop.
		/// </summary>
		/// <value><c>true</c> if AllowDrop; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean AllowDrop
		{
			get { return (base.AllowDrop); }
			set { base.AllowDrop = value; }
		}


		/// <summary>
		/// Gets or sets the auto validate.
		/// </summary>
		/// <value>The auto validate.</value>
		[Browsable(false)]
		public new AutoValidate AutoValidate
		{
			get { return (base.AutoValidate); }
			set { base.AutoValidate = value; }
		}


		/// <summary>
		/// Gets or sets the context menu strip.
		/// </summary>
		/// <value>The context menu strip.</value>
		[Browsable(false)]
		public new ContextMenuStrip ContextMenuStrip
		{
			get { return (base.ContextMenuStrip); }
			set { base.ContextMenuStrip = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="KnxDataSlider"/> is enabled.
		/// </summary>
		/// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean Enabled
		{
			get { return (base.Enabled); }
			set { base.Enabled = value; }
		}


		/// <summary>
		/// Gets or sets the ime mode.
		/// </summary>
		/// <value>The ime mode.</value>
		[Browsable(false)]
		public new ImeMode ImeMode
		{
			get { return (base.ImeMode); }
			set { base.ImeMode = value; }
		}


		/// <summary>
		/// Gets or sets the index of the tab.
		/// </summary>
		/// <value>The index of the tab.</value>
		[Browsable(false)]
		public new Int32 TabIndex
		{
			get { return (base.TabIndex); }
			set { base.TabIndex = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether [tab stop].
		/// </summary>
		/// <value><c>true</c> if [tab stop]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean TabStop
		{
			get { return (base.TabStop); }
			set { base.TabStop = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="KnxDataSlider"/> is visible.
		/// </summary>
		/// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean Visible
		{
			get { return (base.Visible); }
			set { base.Visible = value; }
		}


		/// <summary>
		/// Gets the data bindings.
		/// </summary>
		/// <value>The data bindings.</value>
		[Browsable(false)]
		public new ControlBindingsCollection DataBindings
		{
			get { return (base.DataBindings); }
		}


		/// <summary>
		/// Gets or sets the tag.
		/// </summary>
		/// <value>The tag.</value>
		[Browsable(false)]
		public new Object Tag
		{
			get { return (base.Tag); }
			set { base.Tag = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether [causes validation].
		/// </summary>
		/// <value><c>true</c> if [causes validation]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean CausesValidation
		{
			get { return (base.CausesValidation); }
			set { base.CausesValidation = value; }
		}


		/// <summary>
		/// Gets or sets the anchor.
		/// </summary>
		/// <value>The anchor.</value>
		[Browsable(false)]
		public new AnchorStyles Anchor
		{
			get { return (base.Anchor); }
			set { base.Anchor = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether [auto scroll].
		/// </summary>
		/// <value><c>true</c> if [auto scroll]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean AutoScroll
		{
			get { return (base.AutoScroll); }
			set { base.AutoScroll = value; }
		}


		/// <summary>
		/// Gets or sets the size of the auto scroll margin.
		/// </summary>
		/// <value>The size of the auto scroll margin.</value>
		[Browsable(false)]
		public new Size AutoScrollMargin
		{
			get { return (base.AutoScrollMargin); }
			set { base.AutoScrollMargin = value; }
		}


		/// <summary>
		/// Gets or sets the size of the auto scroll min.
		/// </summary>
		/// <value>The size of the auto scroll min.</value>
		[Browsable(false)]
		public new Size AutoScrollMinSize
		{
			get { return (base.AutoScrollMinSize); }
			set { base.AutoScrollMinSize = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether [auto size].
		/// </summary>
		/// <value><c>true</c> if [auto size]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public new Boolean AutoSize
		{
			get { return (base.AutoSize); }
			set { base.AutoSize = value; }
		}

		/// <summary>
		/// Gets or sets the size of the auto size mode.
		/// </summary>
		/// <value>The size of the auto size mode.</value>
		[Browsable(false)]
		public new AutoSizeMode AutoSizeMode
		{
			get { return (base.AutoSizeMode); }
			set { base.AutoSizeMode = value; }
		}


		/// <summary>
		/// Gets or sets the dock.
		/// </summary>
		/// <value>The dock.</value>
		[Browsable(false)]
		public new DockStyle Dock
		{
			get { return (base.Dock); }
			set { base.Dock = value; }
		}


		/// <summary>
		/// Gets or sets the margin.
		/// </summary>
		/// <value>The margin.</value>
		[Browsable(false)]
		public new Padding Margin
		{
			get { return (base.Margin); }
			set { base.Margin = value; }
		}


		/// <summary>
		/// Gets or sets the maximum size.
		/// </summary>
		/// <value>The maximum size.</value>
		[Browsable(false)]
		public new Size MaximumSize
		{
			get { return (base.MaximumSize); }
			set { base.MaximumSize = value; }
		}


		/// <summary>
		/// Gets or sets the minimum size.
		/// </summary>
		/// <value>The minimum size.</value>
		[Browsable(false)]
		public new Size MinimumSize
		{
			get { return (base.MinimumSize); }
			set { base.MinimumSize = value; }
		}


		/// <summary>
		/// Gets or sets the padding.
		/// </summary>
		/// <value>The padding.</value>
		[Browsable(false)]
		public new Padding Padding
		{
			get { return (base.Padding); }
			set { base.Padding = value; }
		}

		#endregion



		#region Properties to be exposed on this control

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		[Browsable(true),
			Category("KnxData")]
		public Int32 Value
		{
			get
			{
				// This reflects the TrackBar at once, even while the ValueChanged notification is
				// still pending.
				return (trackBar1.Value);
			}
			set
			{
				// The set goes through UpdateSlider, which marshals to the UI thread and
				// suppresses the delayed ValueChanged.
				UpdateSlider(value);
			}
		}

		/// <summary>
		/// Raised with null EventArgs 300 ms after the last user change. Changes made through Value
		/// do not raise it.
		/// </summary>
		public event EventHandler ValueChanged
		{
			add
			{
				ValueChangedEventHandlerDelegate += value;
			}
			remove
			{
				ValueChangedEventHandlerDelegate -= value;
			}
		}

		/// <summary>
		/// Gets or sets the minimum.
		/// </summary>
		/// <value>The minimum.</value>
		public Int32 Minimum
		{
			get
			{
				return (trackBar1.Minimum);
			}
			set
			{
                trackBar1.Minimum = value;

				// Raised with null EventArgs on every set, even when the value is unchanged.
				if (MinimumChangedEventHandlerDelegate != null)
				{
					MinimumChangedEventHandlerDelegate(this, null);
				}
			}
		}


		/// <summary>
		/// Occurs when [minimum changed].
		/// </summary>
		public event EventHandler MinimumChanged
		{
			add
			{
				MinimumChangedEventHandlerDelegate += value;
			}
			remove
			{
				MinimumChangedEventHandlerDelegate -= value;
			}
		}


		/// <summary>
		/// Gets or sets the maximum.
		/// </summary>
		/// <value>The maximum.</value>
		public Int32 Maximum
		{
			get
			{
				return (trackBar1.Maximum);
			}
			set
			{
                trackBar1.Maximum = value;

				if (MaximumChangedEventHandlerDelegate != null)
				{
					MaximumChangedEventHandlerDelegate(this, null);
				}
			}
		}

		/// <summary>
		/// Occurs when [maximum changed].
		/// </summary>
		public event EventHandler MaximumChanged
		{
			add
			{
				MaximumChangedEventHandlerDelegate += value;
			}
			remove
			{
				MaximumChangedEventHandlerDelegate -= value;
			}
		}


		/// <summary>
		/// Gets or sets the orientation.
		/// </summary>
		/// <value>The orientation.</value>
		public Orientation Orientation
		{
			get
			{
				return (m_Orientation);
			}
			set
			{
				// Unlike Minimum and Maximum, no event is raised when the value is unchanged.
				if (m_Orientation == value)
					return;

				// This only stores and notifies. The children are not rearranged until the next
				// bounds change, which recomputes the orientation from the shape.
				m_Orientation = value;

				if (OrientationChangedEventHandlerDelegate != null)
				{
					OrientationChangedEventHandlerDelegate(this, null);
				}
			}
		}


		/// <summary>
		/// Occurs when [orientation changed].
		/// </summary>
		public event EventHandler OrientationChanged
		{
			add
			{
				OrientationChangedEventHandlerDelegate += value;
			}
			remove
			{
				OrientationChangedEventHandlerDelegate -= value;
			}
		}


		/// <summary>
		/// Occurs when [mouse down].
		/// </summary>
		public new event MouseEventHandler MouseDown
		{
			// This replaces the base event. It is raised for presses on the track, the four
			// buttons and the control surface, always with coordinates relative to this control.
			add
			{
				MouseDownEventHandlerDelegate += value;
			}
			remove
			{
				MouseDownEventHandlerDelegate -= value;
			}
		}


		/// <summary>
		/// Occurs when [resize].
		/// </summary>
		public new event EventHandler Resize
		{
			add
			{
				ResizeEventHandlerDelegate += value;
			}
			remove
			{
				ResizeEventHandlerDelegate -= value;
			}
		}

		[Description("The CommObject linked."),
		Browsable(true),
		Editor(typeof(CommObjectSelector), typeof(UITypeEditor)),
		Category("KnxData")]
		public String CommObject
		{
			get
			{
				return m_CommObject;
			}
			set
			{
				// CommObjectChanged is raised on every set, including an equal value or null.
				m_CommObject = value;

				if (commObjectChangedEventHandlerDelegate != null)
				{
					commObjectChangedEventHandlerDelegate(this, null);
				}
			}
		}

		/// <summary>
		/// Occurs when [comm object changed].
		/// </summary>
		public event EventHandler CommObjectChanged
		{
			add
			{
				commObjectChangedEventHandlerDelegate += value;
			}
			remove
			{
				commObjectChangedEventHandlerDelegate -= value;
			}
		}

		/// <summary>
		/// Drop-down editor to choose the linked CommObject.
		/// </summary>
		private class CommObjectSelector : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.DropDown;
			}

			public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
			{
				// Acces to the IWindowsFormsEditorService to show the drop-down list.
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// Without the editor service the property keeps its current value.
				if (svc != null)
				{
					// Create the ListBox.
					ListBox box = new ListBox();

					// To have acces to the dataTable of the edited control, and bind the ListBox.
					DataView dataView = new DataView(((KnxDataSlider)context.Instance).dataTable, "DatapointType=5", String.Empty, DataViewRowState.CurrentRows);
					// Lists only rows of the edited control's dataTable whose DatapointType is 5,
					// shown by their Name column. The edited instance must be a single
					// KnxDataSlider with dataTable set.
					box.DataSource = dataView;

					box.DisplayMember = "Name";

					// Allow user to choose the comm object
					svc.DropDownControl(box);

					// Set the value according to the user's choice
					return (box.Text);
				}

				// No value change
				return (value);
			}
		}


		#endregion

        private delegate void UpdateSliderCallback(Int32 Value);


        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // PerformLayout() with no arguments passes a null affected control, so the calls in
            // VerticalArrange and HorizontalArrange return here instead of recursing. Only bounds
            // changes rearrange the children.
            if (e.AffectedControl == null || e.AffectedProperty == null) return;
            if (e.AffectedProperty != "Bounds") return;

            // The shape decides the orientation: taller than wide is vertical, square or wider is
            // horizontal. The field is written directly, so OrientationChanged is not raised, and
            // a value set through the Orientation property is overwritten on the next bounds
            // change.
            this.m_Orientation = (Height > Width) ? Orientation.Vertical : Orientation.Horizontal;

            if (this.m_Orientation == Orientation.Vertical)
            {
                // 1è situation: Height > Width AutoSize=false
                Height = Math.Max(Height, MinGreaterDimension);
                // Resizing to 100x300 gives 40x300, and 200x100 gives 220x40 in the other branch.
                // Writing Height and Width re-enters OnLayout, but the nested pass computes the
                // same sizes, so it settles.
                Width = LowerDimension;

                ValueDrawBox = new Rectangle(new Point(5, this.Second.Location.Y + this.Second.Height), new Size(BoxSize, BoxSize));

                VerticalArrange();
            }
            else
            {
                // 2è situation: Width >= Height AutoSize=false
                Width = Math.Max(Width, MinGreaterDimension);
                Height = LowerDimension;

                ValueDrawBox = new Rectangle(new Point(Second.Location.X + this.Second.Width, 5), new Size(BoxSize, BoxSize));

                HorizontalArrange();
            }

            // The value box may have moved, so the number is redrawn at its new place.
            Invalidate();
        }


        private void KnxDataSlider_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The text is drawn from the box's top-left corner and is not clipped to the box.
            g.DrawString(trackBar1.Value.ToString(), new System.Drawing.Font("Arial", 10, FontStyle.Bold), new SolidBrush(Color.Blue), ValueDrawBox.X, ValueDrawBox.Y);
        }


        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            Invalidate();
            // The repaint above still happens while disabled, so the shown number stays current
            // and only the delayed notification is skipped. The check is made at change time, so a
            // countdown already running still fires after the control is disabled.
            if (!Enabled)
                return;

			// Stopping and restarting resets the 300 ms countdown, so a burst of changes
			// (dragging, repeated clicks) yields one ValueChanged, 300 ms after the last change.
			ValueChangedEventTimer.Enabled = false;
			ValueChangedEventTimer.Enabled = true;
        }

        /// <summary>
        /// The First buttons sit at the bottom when vertical and at the right when horizontal. A
        /// vertical TrackBar has its minimum at the bottom and a horizontal one its maximum at the
        /// right, so each button moves the thumb toward its own side.
        /// </summary>
        private void FarFirst_Click(object sender, EventArgs e)
        {
            switch (Orientation)
            {
                case Orientation.Vertical:
                    // Jumps go through the TrackBar's ValueChanged, so they are reported with the
                    // same 300 ms delay as single steps.
                    trackBar1.Value = trackBar1.Minimum;
                    break;

                case Orientation.Horizontal:
                    trackBar1.Value = trackBar1.Maximum;
                    break;
            }
        }

        private void First_Click(object sender, EventArgs e)
        {
            switch (Orientation)
            {
                case Orientation.Vertical:
                    // The bound check keeps a click at the end from setting an out-of-range value,
                    // which the TrackBar would reject with an exception.
                    if (trackBar1.Value > trackBar1.Minimum)
                        trackBar1.Value -= 1;
                    break;

                case Orientation.Horizontal:
                    if (trackBar1.Value < trackBar1.Maximum)
                        trackBar1.Value += 1;
                    break;
            }
        }

        private void Second_Click(object sender, EventArgs e)
        {
            switch (Orientation)
            {
                case Orientation.Vertical:
                    if (trackBar1.Value < trackBar1.Maximum)
                        trackBar1.Value += 1;
                    break;

                case Orientation.Horizontal:
                    if (trackBar1.Value > trackBar1.Minimum)
                        trackBar1.Value -= 1;
                    break;
            }
        }

        private void FarSecond_Click(object sender, EventArgs e)
        {
            switch (Orientation)
            {
                case Orientation.Vertical:
                    trackBar1.Value = trackBar1.Maximum;
                    break;

                case Orientation.Horizontal:
                    trackBar1.Value = trackBar1.Minimum;
                    break;
            }
        }

		private void ValueChangedEventTimerProcessor(Object myObject, EventArgs myEventArgs)
		{
			// The timer is stopped before raising, so the event fires once per burst. The Windows
			// Forms timer ticks on the UI thread, so subscribers may touch controls directly.
			this.ValueChangedEventTimer.Enabled = false;

			if (this.ValueChangedEventHandlerDelegate != null)
			{
				this.ValueChangedEventHandlerDelegate(this, null);
			}
		}


        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownEventHandlerDelegate != null)
            {
                // The point is converted from the child's client coordinates to this control's, so
                // subscribers get one coordinate space whichever part was pressed. A press at (10,
                // 10) on Second at (5, 35) is reported as (15, 45).
                Point transformedpoint = PointToClient(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
                MouseDownEventHandlerDelegate(this, new MouseEventArgs(e.Button, e.Clicks, transformedpoint.X, transformedpoint.Y, e.Delta));
            }
        }

        private void FarSecond_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownEventHandlerDelegate != null)
            {
                Point transformedpoint = PointToClient(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
                MouseDownEventHandlerDelegate(this, new MouseEventArgs(e.Button, e.Clicks, transformedpoint.X, transformedpoint.Y, e.Delta));
            }
        }

        private void Second_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownEventHandlerDelegate != null)
            {
                Point transformedpoint = PointToClient(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
                MouseDownEventHandlerDelegate(this, new MouseEventArgs(e.Button, e.Clicks, transformedpoint.X, transformedpoint.Y, e.Delta));
            }
        }

        private void First_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownEventHandlerDelegate != null)
            {
                Point transformedpoint = PointToClient(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
                MouseDownEventHandlerDelegate(this, new MouseEventArgs(e.Button, e.Clicks, transformedpoint.X, transformedpoint.Y, e.Delta));
            }
        }

        private void FarFirst_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownEventHandlerDelegate != null)
            {
                Point transformedpoint = PointToClient(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
                MouseDownEventHandlerDelegate(this, new MouseEventArgs(e.Button, e.Clicks, transformedpoint.X, transformedpoint.Y, e.Delta));
            }
        }

        private void KnxDataSlider_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownEventHandlerDelegate != null)
            {
                // The point is already in this control's coordinates, so it is passed through
                // unchanged.
                MouseDownEventHandlerDelegate(this, e);
            }
        }

        /// <summary>
        /// Top to bottom: FarSecond, Second, value box, track, First, FarFirst. With Height 350,
        /// FarSecond sits at y 5, Second at 35, the value box at 65, the track from 95 to First at
        /// 285 (length 190) and FarFirst at 315. At the minimum height of 220 the track is 60 long.
        /// </summary>
        private void VerticalArrange()
        {
            // Layout is suspended while the children move, so they are laid out once at the end.
            this.SuspendLayout();

            // Images are reassigned on every arrangement so each arrow points toward the end its
            // button moves the thumb to.
            this.FarSecond.Image = global::MinoNex.Properties.Resources.FarUp;
            this.FarSecond.Location = new Point((Width - FarSecond.Width) / 2, 5);

            this.Second.Image = global::MinoNex.Properties.Resources.Up;
            this.Second.Location = new Point((this.Width - this.Second.Width) / 2, this.FarSecond.Location.Y + this.FarSecond.Height);

            // Put the value drawing box under the Second
            this.ValueDrawBox = new Rectangle(new Point(MarginSize, this.Second.Location.Y + this.Second.Height), new Size(BoxSize, BoxSize));

            this.FarFirst.Image = global::MinoNex.Properties.Resources.FarDown;
            this.FarFirst.Location = new System.Drawing.Point((this.Width - this.FarFirst.Width) / 2, this.Height - MarginSize - this.FarFirst.Height);

            this.First.Image = global::MinoNex.Properties.Resources.Down;
            this.First.Location = new System.Drawing.Point((this.Width - this.First.Width) / 2, this.FarFirst.Location.Y - this.First.Height);

            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // The track fills the gap from the bottom of the value box to the top of First, and x
            // = (40 - 30) / 2 = 5 centers it.
            this.trackBar1.Location = new Point((Width - BoxSize) / 2, ValueDrawBox.Y + ValueDrawBox.Height);
            this.trackBar1.Size = new Size(BoxSize, First.Location.Y - this.ValueDrawBox.Y - this.ValueDrawBox.Height);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Left to right, mirroring VerticalArrange. With Width 220, FarSecond sits at x 5, Second
        /// at 35, the value box at 65, the track from 95 to First at 155 (length 60) and FarFirst
        /// at 185.
        /// </summary>
        private void HorizontalArrange()
        {
            this.SuspendLayout();

            this.FarSecond.Image = global::MinoNex.Properties.Resources.FarLeft;
            this.FarSecond.Location = new Point(MarginSize, (this.Height - this.FarSecond.Height) / 2);

            this.Second.Image = global::MinoNex.Properties.Resources.Left;
            this.Second.Location = new Point(this.FarSecond.Location.X + this.FarSecond.Width, (this.Height - this.Second.Height) / 2);

            // Put the value drawing box next to the Second
            this.ValueDrawBox = new Rectangle(new Point(this.Second.Location.X + this.Second.Width, MarginSize), new Size(BoxSize, BoxSize));

            this.FarFirst.Image = global::MinoNex.Properties.Resources.FarRight;
            this.FarFirst.Location = new System.Drawing.Point(this.Width - MarginSize - this.FarFirst.Width, (this.Height - this.FarFirst.Height) / 2);

            this.First.Image = global::MinoNex.Properties.Resources.Right;
            this.First.Location = new System.Drawing.Point(this.FarFirst.Location.X - this.First.Width, (this.Height - this.First.Height) / 2);

            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.trackBar1.Location = new Point(ValueDrawBox.X + ValueDrawBox.Width, (this.Height - BoxSize) / 2);
            this.trackBar1.Size = new Size(First.Location.X - ValueDrawBox.X - ValueDrawBox.Width, BoxSize);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateSlider(Int32 Value)
        {
            // Calls from another thread are marshalled to the UI thread. Invoke blocks until the
            // value is applied there, and an exception thrown on the UI thread reaches the caller.
            if (trackBar1.InvokeRequired)
            {
                UpdateSliderCallback d = new UpdateSliderCallback(UpdateSlider);
                this.Invoke(d, new object[] { Value });
            }
            else
            {
                try
                {

                    trackBar1.Value = Value;
                    // This runs after the value is set because the TrackBar raises ValueChanged
                    // synchronously during the set, and that restarts the timer. Stopping the
                    // timer here means a value set from code never raises this control's
                    // ValueChanged. It also drops any user change still waiting out its 300 ms.
                    ValueChangedEventTimer.Enabled = false;
                }
                catch (ArgumentException e)
                {
                    // A value outside Minimum..Maximum makes the TrackBar throw, and the caller
                    // gets an ArgumentException with the same message.
                    throw new ArgumentException(e.Message);
                }
            }
        }


	}
}
