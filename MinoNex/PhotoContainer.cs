/*
 * Shows one image as the background of an inner PictureBox set just inside the control, and can
 * draw an outline in a chosen color around it. Size and border changes recompute the inner box's
 * size from PBX_Displacement. Mouse-down, mouse-up, mouse-move and click on the inner box are
 * raised again on the control. The control implements ICustomTypeDescriptor to hide a fixed list
 * of inherited properties from the property grid. The Image property is edited through a file
 * dialog limited to JPEG and BMP files.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MinoNex
{
	public class PhotoContainer : System.Windows.Forms.UserControl, ICustomTypeDescriptor
	{
		/// <summary>
		/// The folder the image pickers open: KnxImages beside the program, or the default folder
		/// for images that the designer sets.
		/// </summary>
		public static string SENTIERO_IMAGES_FILES = Application.StartupPath + @"\KnxImages";

		/// <summary>
		/// Pixel inset used by the constructor, Size, PictureBoxSize and OnPaint; each of those
		/// places gives its own worked sizes.
		/// </summary>
		private const int PBX_Displacement = 2;

		/// <summary>
		/// Backing delegates for the three custom events; each stays null until a handler is added,
		/// so every raiser checks it first.
		/// </summary>
		private EventHandler freeSizeChangedEventHandlerDelegate;
		private EventHandler borderStyleChangedEventHandlerDelegate;
		private EventHandler imageChangedEventHandlerDelegate;

		private System.ComponentModel.IContainer components;
		private bool m_ShowSize = false;
		private System.Drawing.Color m_SizeBorderColor = System.Drawing.Color.Red;
		private System.Windows.Forms.PictureBox pictureBox1;
		private bool m_FreeSize = true;
	
		/// <summary>
		/// Runs after InitializeComponent, so its values win. With the control at (0,0) and
		/// 181x186, the inner box moves from (0,0) to (1,1) and shrinks from 181x183 to 179x184.
		/// The BackgroundImageLayout assignment goes through the hiding property below, so Stretch
		/// reaches the inner box.
		/// </summary>
		public PhotoContainer()
		{
			InitializeComponent();
			this.AutoSize = false;
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.AutoScaleMode = AutoScaleMode.None;
			this.DoubleBuffered = true;

			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pictureBox1.Location = new System.Drawing.Point(this.Left + PhotoContainer.PBX_Displacement - 1, this.Top + PhotoContainer.PBX_Displacement - 1);
			this.pictureBox1.Size = new System.Drawing.Size(this.Width - PhotoContainer.PBX_Displacement, this.Height - PhotoContainer.PBX_Displacement);
			this.pictureBox1.Click += new EventHandler(pictureBox1_Click);
			this.pictureBox1.MouseDown += new MouseEventHandler(pictureBox1_MouseDown);
			this.pictureBox1.MouseUp += new MouseEventHandler(pictureBox1_MouseUp);
			this.pictureBox1.MouseMove += new MouseEventHandler(pictureBox1_MouseMove);
		}

		#region Pros proxies for PictureBox events
		/// <summary>
		/// The inner box covers almost the whole control, so its mouse input is re-raised here. The
		/// args pass unchanged, so X and Y are relative to the inner box, not to this control.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}

		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

		/// <summary>
		/// Clicks on the inner box would otherwise never reach this control's Click handlers.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			this.OnClick(e);
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Hides the inherited layout and reads and writes the inner box's layout, where the image
		/// is drawn. Only Center and Stretch are stored; any other value is ignored, but the
		/// control still repaints.
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.ImageLayout BackgroundImageLayout
		{
			get { return this.pictureBox1.BackgroundImageLayout; }
			set
			{
				if (value == ImageLayout.Center || value == ImageLayout.Stretch)
				{
					this.pictureBox1.BackgroundImageLayout = value;

				}
				this.Refresh();
			}
		}

		[Browsable(true)]
		public new System.Windows.Forms.BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			// Repaints, raises BorderStyleChanged with null args, then forces Stretch again. It
			// does not resize the inner box; that happens on the next Size or PictureBoxSize set.
			set 
			{ 
				base.BorderStyle = value;
				this.Refresh();
				if (this.borderStyleChangedEventHandlerDelegate != null)
				{
					this.borderStyleChangedEventHandlerDelegate(this, null);
				}
				this.BackgroundImageLayout = ImageLayout.Stretch;
				this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			}
		}
		

        /// <summary>
        /// Write-only, and resizes only the inner box. With a border each axis is value minus 4,
        /// without one value minus 1: 181x186 gives 177x182 bordered or 180x185 borderless.
        /// </summary>
        [Browsable(true)]
		public Size PictureBoxSize
		{
			set 
			{
                this.BackgroundImageLayout = ImageLayout.Stretch;
                this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.pictureBox1.Size = new Size((value.Width - PhotoContainer.PBX_Displacement) - (base.BorderStyle == BorderStyle.None ? -1 : PhotoContainer.PBX_Displacement), (value.Height - PhotoContainer.PBX_Displacement) - (base.BorderStyle == BorderStyle.None ? -1 : PhotoContainer.PBX_Displacement));
			}
		}

		[Browsable(true),
		RefreshProperties(RefreshProperties.Repaint)]
		public new Size Size
		{
			get { return base.Size; }
			set 
			{ 
                this.BackgroundImageLayout = ImageLayout.Stretch;
                this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;

				// Skips work only when the size is unchanged and the inner box is exactly 2 pixels
				// smaller per axis. With a border this setter leaves it 4 smaller, so repeating
				// the same size runs again unless OnPaint with ShowSize has reset the box.
				if( base.Size == value && 
					pictureBox1.Width == this.Width - PhotoContainer.PBX_Displacement &&  
					pictureBox1.Height == this.Height - PhotoContainer.PBX_Displacement)
					return;

                base.Size = new Size(value.Width, value.Height);
                // Overwrites whatever size the inner box's four-side anchor gave it after the base
                // resize. For example, 200x150 bordered gives 196x146.
                this.pictureBox1.Size = new Size((value.Width - PhotoContainer.PBX_Displacement) - (base.BorderStyle == BorderStyle.None ? -1 : PhotoContainer.PBX_Displacement), (value.Height - PhotoContainer.PBX_Displacement) - (base.BorderStyle == BorderStyle.None ? -1 : PhotoContainer.PBX_Displacement));
                this.Invalidate();
			}
		}

		/// <summary>
		/// Stored as the inner box's BackgroundImage, so it follows the Center or Stretch layout.
		/// Every set raises ImageChanged with null args, even for the same image.
		/// </summary>
		[Editor(typeof(PhotoContainer.ImageSelector), typeof(UITypeEditor)),
		Browsable(true), Category("Appearance")]
		public Image Image
		{
			get { return this.pictureBox1.BackgroundImage; }
			set 
			{
				this.pictureBox1.BackgroundImage = value;
				
				if (this.imageChangedEventHandlerDelegate != null)
				{
					this.imageChangedEventHandlerDelegate(this, null);
				}
				this.Invalidate();
			}
		}

		[Category("KnxData"),
		Browsable(false)]
		public bool FreeSize
		{
			get { return this.m_FreeSize; }
			// Every set repaints and then raises FreeSizeChanged with null args, whether or not
			// the value changed.
			set 
			{ 
				this.m_FreeSize = value;
				this.Invalidate();
				if (this.freeSizeChangedEventHandlerDelegate != null)
				{
					this.freeSizeChangedEventHandlerDelegate(this, null);
				}
			}
		}

		/// <summary>
		/// Switches on the outline and the inner-box reset that OnPaint performs.
		/// </summary>
		[Browsable(true), Category("Project")]
		public bool ShowSize
		{
			get { return this.m_ShowSize; }
			set 
			{ 
				this.m_ShowSize = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Outline color for OnPaint; hidden from the grid but still settable from code.
		/// </summary>
		[Category("Project"),
		Browsable(false)]
		public Color SizeBorderColor
		{
			get { return this.m_SizeBorderColor; }
			set 
			{
				this.m_SizeBorderColor = value;
				this.Invalidate();
			}
		}
		#endregion

		#region Custom Events

		/// <summary>
		/// Handlers of these custom events receive null as EventArgs, so they must not read e.
		/// </summary>
		[Browsable(true)]
		public event EventHandler FreeSizeChanged
		{
			add { freeSizeChangedEventHandlerDelegate += value; }
			remove { freeSizeChangedEventHandlerDelegate -= value; }
		}

		[Browsable(true)]
		public event EventHandler ImageChanged
		{
			add { imageChangedEventHandlerDelegate += value; }
			remove { imageChangedEventHandlerDelegate -= value; }
		}

		[Browsable(true)]
		public new event EventHandler BorderStyleChanged
		{
			add { borderStyleChangedEventHandlerDelegate += value; }
			remove { borderStyleChangedEventHandlerDelegate -= value; }
		}
		#endregion

		#region Filter Behaviour
		/// <summary>
		/// Each ICustomTypeDescriptor member passes true as noCustomTypeDesc, so TypeDescriptor
		/// reads default metadata instead of calling back into this implementation and recursing.
		/// Only the two property queries differ, by going through FilterProperties.
		/// </summary>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>
		/// Every property descriptor acts on this control itself.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return FilterProperties(TypeDescriptor.GetProperties(this, attributes, true));
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return FilterProperties(TypeDescriptor.GetProperties(this, true));
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public String GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		/// <summary>
		/// Names are matched exactly and case-sensitively. A name listed here hides any property
		/// with that name, including ones this class declares.
		/// </summary>
		private static string[]PropertiesToRemove = new string[] 
		{ 
			"Anchor",
			"ApplicationSettings",
			"DataBindings",
			"Dock",
			"AccessibleDescription",
			"AccessibleName",
			"AccessibleRole",
			"AllowDrop",
			"AutoScroll",
			"AutoScrollMargin",
			"AutoScrollMinSize",
			"AutoSize",
			"AutoSizeMode",
			"AutoValidate",
			"BackgroundImage",
			"CausesValidation",
			"ContextMenuStrip",
			"Cursor",
			"Enabled",
			"Font",
			"ForeColor",
			"GenerateMember",
			"ImeMode",
			"Margin",
			"MaximumSize",
			"MinimumSize",
			"Modifiers",
			"Padding",
			"RightToLeft",
			"RightToLeftLayout",
			"TabIndex",
			"TabStop",
			"Tag",
			"Text",
			"UseWaitCursor",
			"Value",
			"Visible"
		};

		/// <summary>
		/// Copies, in order, each descriptor whose name is not listed into a new collection; an
		/// empty input gives an empty collection. The list is rebuilt as an ArrayList on each call
		/// and searched linearly.
		/// </summary>
		private static PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection propertyDescriptorCollection)
		{
			PropertyDescriptorCollection newPropertyDescriptorCollection = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			ArrayList propertiesToRemove = new ArrayList(PropertiesToRemove);
			foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection)
			{
				if (!propertiesToRemove.Contains(propertyDescriptor.Name))
				{
					newPropertyDescriptorCollection.Add(propertyDescriptor);
				}
			}
			return newPropertyDescriptorCollection;
		}
		#endregion
    
		#region OnPaint
		/// <summary>
		/// With ShowSize on, every paint resets the inner box to 2 pixels smaller per axis,
		/// replacing the 4-smaller result that the Size setter gives with a border. With ShowSize
		/// off, nothing is drawn beyond the base paint.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pea)
		{
			base.OnPaint(pea);

			Graphics g = pea.Graphics;

			if (this.m_ShowSize)
			{
				Pen pen = new Pen(this.m_SizeBorderColor, 1);
				this.pictureBox1.Size = 
					new Size(	this.Width - PhotoContainer.PBX_Displacement, 
								this.Height - PhotoContainer.PBX_Displacement);

				// The outline follows the control's edges, also on a partial repaint. On a 181x186
				// control it is 180x185 from (0,0), and the 1px pen's last column lands at x=180,
				// inside the control.
				g.DrawRectangle(pen, 0, 0, this.ClientSize.Width - PhotoContainer.PBX_Displacement + 1, this.ClientSize.Height - PhotoContainer.PBX_Displacement + 1);
			}
		}
		#endregion
	
		#region Dispose
		/// <summary>
		/// Only explicit disposal releases the designer components. The inner box goes with the
		/// base Controls collection.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	
		#region Component Designer
		/// <summary>
		/// Modal property-grid editor for Image. It returns the loaded image, null to clear it, or
		/// the old value to keep it.
		/// </summary>
		class ImageSelector: UITypeEditor 
		{ 
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
			{ 
				return UITypeEditorEditStyle.Modal; 
			}			

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
			{ 
				// Without the editor service, no dialog opens and the value comes back unchanged.
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null) 
				{
					OpenFileDialog ofd = new OpenFileDialog();
					ofd.Filter = "(*.jpg)|*.jpg|(*.bmp)|*.bmp"; 
					ofd.FilterIndex = 1; 
					ofd.RestoreDirectory = true; 

					// The image folder is created first so the dialog can open in it.
					if(!Directory.Exists(PhotoContainer.SENTIERO_IMAGES_FILES))
					{
						Directory.CreateDirectory(PhotoContainer.SENTIERO_IMAGES_FILES);
					}
					// Directory.CreateDirectory throws on failure rather than returning, so here
					// the folder exists, RestoreDirectory ends false and InitialDirectory is set.
					ofd.RestoreDirectory = Directory.Exists(PhotoContainer.SENTIERO_IMAGES_FILES) ? false : true; 
					if(!ofd.RestoreDirectory) 
					{ 
						ofd.RestoreDirectory = false; 
						ofd.InitialDirectory = PhotoContainer.SENTIERO_IMAGES_FILES; 
					} 
					DialogResult result = ofd.ShowDialog();
					// Cancel asks again: Yes returns null, which clears the image, and No keeps
					// the current one.
					if (result == DialogResult.Cancel) 
					{
						if (MessageBox.Show("Confirm Cancellation ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							return null;
						}
						return value;
					}
					else
					{
						try 
						{
							// A name containing .bmp or .jpg after its first character is loaded
							// with Image.FromFile. That call keeps the file open while the image
							// lives, and any exception returns null.
							if(ofd.FileName.ToLower().LastIndexOf(".bmp")>0 || ofd.FileName.ToLower().LastIndexOf(".jpg")>0)
							{
								return Image.FromFile(ofd.FileName);
							}
						}
						catch(Exception) 
						{ 
							return null;
						} 
					
					}
				}
				// Reached without the editor service, or when the chosen name matched neither
				// extension.
				return value; 
			} 
		} 
        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Places the inner box at 181x183, anchored to all four sides, in a 181x186 control; the
		/// constructor then moves and resizes it.
		/// </summary>
		private void InitializeComponent()
		{
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(181, 183);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // PhotoContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBox1);
            this.Name = "PhotoContainer";
            this.Size = new System.Drawing.Size(181, 186);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

    }
}
