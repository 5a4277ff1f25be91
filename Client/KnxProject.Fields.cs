/*
 * Holds the state of the KnxProject editor form: its designer controls, the open project and
 * library data sets, page size, toolbox maps, and the copy, paste, mouse editing and undo state.
 * The constructor loads localized resources, builds the designer controls and sizes the arrays
 * indexed by control type. It then builds the page and control context menu, whose index fields
 * depend on the order of its items, loads the toolbox and opens the library. Main loads the
 * configuration and shows a splash before running the form.
 */
using System;
using System.Linq;

namespace Client
{
    public partial class KnxProject
    {
        /// <summary>
        /// Owner of contextMenu_CopyControl, which the constructor creates inside it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDBLibraryStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelectKnxfilesDefaultDir;
        private System.Windows.Forms.ToolStripMenuItem SelectKnxImagesDefaultDir;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eTSDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadEsfFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showGroupAddressesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x600ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x234ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x272ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x480ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x272x480ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x480x800ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x480IPhoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x768x1024IPadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x1024x768IPadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x1024x600QPadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instrumentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem togglePropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toggleControlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignControlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalBottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalTopIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalBottomIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalLeftIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticaRightIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compactDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllPagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllPagesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem selectAndPastePageToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem informazioniSuSentieroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageVerticalLeft;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageVerticalRight;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageHorizontalTop;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageHorizontalBottom;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageVerticalEquoSpacing;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageHorizontalEquoSpacing;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageVerticalFormAlign;
        private System.Windows.Forms.ToolStripMenuItem toolStripImageHorizontalFormAlign;
        private System.Windows.Forms.ToolStripMenuItem UndoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RedoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ShowSizetoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorPickerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decreaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem increaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HDecrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HIncrToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ResetVerticalDinstanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ResetHorizontalDinstanceToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Silver.UI.ToolBox toolBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button RenamePage;
        private System.Windows.Forms.Button AddPage;
        private System.Windows.Forms.Button RemovePage;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ComboBox comboBox_PropertyGrid;
        private System.Windows.Forms.PictureBox pictureBoxDownRight;
        private System.Windows.Forms.PictureBox pictureBoxUpRight;
        private System.Windows.Forms.PictureBox pictureBoxDownLeft;
        private System.Windows.Forms.PictureBox pictureBoxUpLeft;
        private System.Windows.Forms.PropertyGrid PropertyGrid1;
        /// <summary>
        /// The open project's data: new and copied controls are added to it, and copies built on a
        /// page only when it is the target.
        /// </summary>
        private Client.KnxDataSet knxDataSet;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageListOff;
        private System.Windows.Forms.ImageList imageListOn;
        private System.Windows.Forms.TextBox txtPageSize;

        // Context menu of pages and controls; its items are named by GetStringResource("Text_Context_...").
        private System.Windows.Forms.ContextMenuStrip contextMenu_CopyControl;

        // Project and library
        private const string KnxProjectTitle = "KnxProject";
        private const string KnxLibraryDBname = "KnxLibrary.sdf";
        private string DbName = "";
        /// <summary>
        /// Stays null until the library is opened; Page_DragDrop then skips library items.
        /// </summary>
        private KnxDataSet knxLibraryDataSet = null;

        // Page size
        private System.Drawing.Size currentPageSize = new System.Drawing.Size(800, 600);
        private System.Drawing.Size CurrentPageSize
        {
            get { return currentPageSize; }
            set
            {
                // Every page takes the size, and it is stored in DbProperties "Size".
                currentPageSize = value;
                foreach (System.Windows.Forms.TabPage tabPage in tabControl1.TabPages)
                {
                    // Sizes the first child of each page, so every page must already hold at least
                    // one control, or this throws.
                    tabPage.Controls[0].Size = value;
                    // Lets a page scroll when the tab is smaller than the page.
                    tabPage.AutoScrollMinSize = value;
                }
                // The stored value is compared with Size.ToString(), for example "{Width=800,
                // Height=600}". The size change is handled only when that row is missing or holds
                // a different text.
                KnxDataSet.DbPropertiesRow row = GetDbPropertiesRow("Size");
                if (row == null || row.Value != value.ToString())
                    tabControl1_SizeChanged(tabControl1, System.EventArgs.Empty);
            }
        }
        private bool m_IsIPhoneType = false;
        /// <summary>
        /// AddNewControl and CopyControl set this back to false after putting a control on a page.
        /// </summary>
        private bool TemporaryStopControlRefresh = false;

        // Constants
        private const int PwdMaxLength = 12;
        /// <summary>
        /// The GDI mix mode passed to SetROP2 for NOT-XOR drawing: drawing the same shape twice in
        /// this mode restores the pixels under it.
        /// </summary>
        private const int R2_NOTXORPEN = 10;
        /// <summary>
        /// Separates toolbox tags: tag 7 means library control 7, tag 100007 means project control
        /// 7 saved this session. Library control ids must stay below this value.
        /// </summary>
        private const int KnxLibraryNewControlsDisplacementId = 100000;
        private const int TabControl_YDisplacement = 16;
        private const string CryptPassphrase_Level1 = "KnxProject-Level1";
        private const string CryptPassphrase_Level2 = "KnxProject-Level2";

        // Toolbox
        private int TabCounter = 0;
        /// <summary>
        /// One toolbox tab per control type, indexed by the KnxControlType value.
        /// </summary>
        private int[] KnxControType2ToolBox;
        /// <summary>
        /// Sized to the largest value of KnxCommElementType or KnxObject.eControlType, plus one, so
        /// either enum's value can index it; a largest value of 40 gives 41 entries.
        /// </summary>
        private int[] KnxControType2ImagesLists;
        private System.Collections.Generic.Dictionary<string, int> controlType = new System.Collections.Generic.Dictionary<string, int>();

        // Copy and paste
        private System.Windows.Forms.Control SourceControlCopy = null;
        private System.Windows.Forms.Control LastControlCopy = null;
        private RTS_TabPage SourcePageCopy = null;
        private RTS_TabPage LastPageCopy = null;
        private System.Drawing.Color PasteColor = System.Drawing.Color.Empty;
        private System.Drawing.Point PageClickPasteLocation;
        private System.Drawing.Point ControlClickPasteLocation;
        private RTS_TabPage[] PagesToCopy = null;

        // Mouse editing, alignment, undo and redo
        private System.Collections.ArrayList UndoCollection;
        private System.Collections.ArrayList RedoCollection;
        private System.Collections.ArrayList ControlsInRectCollection;
        private System.Drawing.Rectangle MouseRect;
        private bool AlignRectReady = false;
        private bool MouseMoving_CreateRect = false;
        private bool IsControlSizeMoving = false;
        private int RectXStartPos, RectYStartPos;
        private int LastXMousePos, LastYMousePos;
        private int distX, distY;
        /// <summary>
        /// Grab offset added to the drop point when a control is dropped on its page.
        /// </summary>
        private System.Drawing.Point OffsetPosition;
        private enumControlsAlignment current_ControlsAlignment;
        private System.Drawing.Color ColorShowSize = System.Drawing.Color.Red;

        /// <summary>
        /// GDI calls for drawing a rectangle straight onto a device context.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int SetROP2(System.IntPtr hdc, int fnDrawMode);
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool Rectangle(System.IntPtr hdc, int left, int top, int right, int bottom);

        public KnxProject()
        {
            // Runs before InitializeComponent and before the GetStringResource calls below.
            LoadCultureInfoResource();
            InitializeComponent();
            splitContainer1.SplitterDistance = 200;
            // Gives the right panel about 260 pixels, but never leaves the left one under 100
            // pixels.
            splitContainer2.SplitterDistance = System.Math.Max(100, splitContainer2.Width - 260);
            splitContainer2.Panel2.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);

            KnxControType2ToolBox = new int[(int)KnxControlType.KnxControTypesCount];
            KnxControType2ImagesLists = new int[System.Math.Max(Enum.GetValues(typeof(KnxCommElementType)).Cast<int>().Max(),
                                                                 Enum.GetValues(typeof(KnxObject.eControlType)).Cast<int>().Max()) + 1];
            UndoCollection = new System.Collections.ArrayList();
            RedoCollection = new System.Collections.ArrayList();
            ControlsInRectCollection = new System.Collections.ArrayList();

            contextMenu_CopyControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            // The order of these items fixes the indexes set below: align at 0, save at 1.
            foreach (string name in new string[] {
                GetStringResource("Text_Context_AlignControl", "Align All Control"),
                GetStringResource("Text_Context_SaveControl", "Save Control"),
                GetStringResource("Text_Context_Copy", "Copy"),
                GetStringResource("Text_Context_Paste", "Paste"),
                GetStringResource("Text_Context_PastePage", "Paste Page"),
                GetStringResource("Text_Context_CopyColor", "Copy Color"),
                GetStringResource("Text_Context_PasteColor", "Paste Color") })
            {
                System.Windows.Forms.ToolStripItem item = contextMenu_CopyControl.Items.Add(name);
                // Each item's Name is its localized caption, so items are found by the text of the
                // current culture.
                item.Name = name;
            }
            ControlsAlignLibraryProjectMenuIndex = 0;
            SaveLibraryProjectMenuIndex = 1;
            // The align item is visible only when the library database is the one being edited.
            contextMenu_CopyControl.Items[ControlsAlignLibraryProjectMenuIndex].Visible = WorkingOnDBLibrary;
            contextMenu_CopyControl.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(CM_ItemClicked);

            Text = KnxProjectTitle;
            ReloadFormElement(this, toolTip1);
            // The toolbox is filled before the library opens.
            LoadToolBox();
            OpenLibraryDBDataSet();
        }

        [System.STAThread]
        static void Main()
        {
            // Must run before any form is created, so the splash and the main form both get visual
            // styles.
            System.Windows.Forms.Application.EnableVisualStyles();
            Load_ConfigData();
            // The splash appears before the KnxProject constructor starts its loading.
            CSparpSplash.Splash.ShowSplash(global::Client.Properties.Resources.NuovoSplash);
            System.Windows.Forms.Application.Run(new KnxProject());
        }
    }
}
