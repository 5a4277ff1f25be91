using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using System.Data.SqlServerCe;
using System.Management;
using System.Diagnostics.Eventing.Reader;
using System.IO.Compression;
using System.Resources;

namespace Client
{
    // =======================================================================
    // Form
    // =======================================================================
    public partial class KnxProject : Form
    {
        
        /// <summary>
        /// Layout stays suspended until every control is added. Text, images and sizes come from
        /// the resources, so set them there. The enable and increase/decrease items use differently
        /// named handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxProject));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDBLibraryStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectKnxfilesDefaultDir = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectKnxImagesDefaultDir = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eTSDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadEsfFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGroupAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x600ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x234ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x272ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x480ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x272x480ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x480x800ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x480IPhoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x768x1024IPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x1024x768IPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x1024x600QPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instrumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.togglePropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalTopIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalBottomIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalLeftIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticaRightIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compactDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllPagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllPagesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAndPastePageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.informazioniSuSentieroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageVerticalLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageVerticalRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageHorizontalTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageHorizontalBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageVerticalEquoSpacing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageHorizontalEquoSpacing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageVerticalFormAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripImageHorizontalFormAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.UndoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowSizetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorPickerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.decreaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.increaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HDecrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HIncrToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetVerticalDinstanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetHorizontalDinstanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolBox1 = new Silver.UI.ToolBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RenamePage = new System.Windows.Forms.Button();
            this.AddPage = new System.Windows.Forms.Button();
            this.RemovePage = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.comboBox_PropertyGrid = new System.Windows.Forms.ComboBox();
            this.pictureBoxDownRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxUpRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxDownLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxUpLeft = new System.Windows.Forms.PictureBox();
            this.PropertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.knxDataSet = new Client.KnxDataSet();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageListOff = new System.Windows.Forms.ImageList(this.components);
            this.imageListOn = new System.Windows.Forms.ImageList(this.components);
            this.txtPageSize = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.knxDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.eTSDataToolStripMenuItem,
            this.formatoToolStripMenuItem,
            this.instrumentsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripImageVerticalLeft,
            this.toolStripImageVerticalRight,
            this.toolStripImageHorizontalTop,
            this.toolStripImageHorizontalBottom,
            this.toolStripImageVerticalEquoSpacing,
            this.toolStripImageHorizontalEquoSpacing,
            this.toolStripImageVerticalFormAlign,
            this.toolStripImageHorizontalFormAlign,
            this.UndoToolStripMenuItem,
            this.RedoToolStripMenuItem,
            this.ShowSizetoolStripMenuItem,
            this.decreaseToolStripMenuItem,
            this.increaseToolStripMenuItem,
            this.HDecrToolStripMenuItem,
            this.HIncrToolStripMenuItem1,
            this.ResetVerticalDinstanceToolStripMenuItem,
            this.ResetHorizontalDinstanceToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Click += new System.EventHandler(this.menuStrip1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.openDBLibraryStripMenuItem,
            this.SelectKnxfilesDefaultDir,
            this.SelectKnxImagesDefaultDir,
            this.exitToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // openDBLibraryStripMenuItem
            // 
            this.openDBLibraryStripMenuItem.Name = "openDBLibraryStripMenuItem";
            resources.ApplyResources(this.openDBLibraryStripMenuItem, "openDBLibraryStripMenuItem");
            this.openDBLibraryStripMenuItem.Click += new System.EventHandler(this.openDBLibraryStripMenuItem_Click);
            // 
            // SelectKnxfilesDefaultDir
            // 
            this.SelectKnxfilesDefaultDir.Name = "SelectKnxfilesDefaultDir";
            resources.ApplyResources(this.SelectKnxfilesDefaultDir, "SelectKnxfilesDefaultDir");
            this.SelectKnxfilesDefaultDir.Click += new System.EventHandler(this.SelectKnxfilesDefaultDir_Click);
            // 
            // SelectKnxImagesDefaultDir
            // 
            this.SelectKnxImagesDefaultDir.Name = "SelectKnxImagesDefaultDir";
            resources.ApplyResources(this.SelectKnxImagesDefaultDir, "SelectKnxImagesDefaultDir");
            this.SelectKnxImagesDefaultDir.Click += new System.EventHandler(this.SelectKnxImagesDefaultDir_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // eTSDataToolStripMenuItem
            // 
            this.eTSDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadEsfFileToolStripMenuItem,
            this.showGroupAddressesToolStripMenuItem});
            this.eTSDataToolStripMenuItem.Name = "eTSDataToolStripMenuItem";
            resources.ApplyResources(this.eTSDataToolStripMenuItem, "eTSDataToolStripMenuItem");
            // 
            // loadEsfFileToolStripMenuItem
            // 
            this.loadEsfFileToolStripMenuItem.Name = "loadEsfFileToolStripMenuItem";
            resources.ApplyResources(this.loadEsfFileToolStripMenuItem, "loadEsfFileToolStripMenuItem");
            this.loadEsfFileToolStripMenuItem.Click += new System.EventHandler(this.loadEsfFileToolStripMenuItem_Click);
            // 
            // showGroupAddressesToolStripMenuItem
            // 
            this.showGroupAddressesToolStripMenuItem.Name = "showGroupAddressesToolStripMenuItem";
            resources.ApplyResources(this.showGroupAddressesToolStripMenuItem, "showGroupAddressesToolStripMenuItem");
            this.showGroupAddressesToolStripMenuItem.Click += new System.EventHandler(this.showGroupAddressesToolStripMenuItem_Click);
            // 
            // formatoToolStripMenuItem
            // 
            this.formatoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.x600ToolStripMenuItem,
            this.x234ToolStripMenuItem,
            this.x272ToolStripMenuItem,
            this.x480ToolStripMenuItem,
            this.x272x480ToolStripMenuItem,
            this.x480x800ToolStripMenuItem,
            this.x480IPhoneToolStripMenuItem,
            this.x768x1024IPadToolStripMenuItem,
            this.x1024x768IPadToolStripMenuItem,
            this.x1024x600QPadToolStripMenuItem,
            this.customSizeToolStripMenuItem});
            this.formatoToolStripMenuItem.Name = "formatoToolStripMenuItem";
            resources.ApplyResources(this.formatoToolStripMenuItem, "formatoToolStripMenuItem");
            // 
            // x600ToolStripMenuItem
            // 
            this.x600ToolStripMenuItem.Checked = true;
            this.x600ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.x600ToolStripMenuItem.Name = "x600ToolStripMenuItem";
            resources.ApplyResources(this.x600ToolStripMenuItem, "x600ToolStripMenuItem");
            this.x600ToolStripMenuItem.Click += new System.EventHandler(this.x600ToolStripMenuItem_Click);
            // 
            // x234ToolStripMenuItem
            // 
            this.x234ToolStripMenuItem.Name = "x234ToolStripMenuItem";
            resources.ApplyResources(this.x234ToolStripMenuItem, "x234ToolStripMenuItem");
            this.x234ToolStripMenuItem.Click += new System.EventHandler(this.x234ToolStripMenuItem_Click);
            // 
            // x272ToolStripMenuItem
            // 
            this.x272ToolStripMenuItem.Name = "x272ToolStripMenuItem";
            resources.ApplyResources(this.x272ToolStripMenuItem, "x272ToolStripMenuItem");
            this.x272ToolStripMenuItem.Click += new System.EventHandler(this.x272ToolStripMenuItem_Click);
            // 
            // x480ToolStripMenuItem
            // 
            this.x480ToolStripMenuItem.Name = "x480ToolStripMenuItem";
            resources.ApplyResources(this.x480ToolStripMenuItem, "x480ToolStripMenuItem");
            this.x480ToolStripMenuItem.Click += new System.EventHandler(this.x480ToolStripMenuItem_Click);
            // 
            // x272x480ToolStripMenuItem
            // 
            this.x272x480ToolStripMenuItem.Name = "x272x480ToolStripMenuItem";
            resources.ApplyResources(this.x272x480ToolStripMenuItem, "x272x480ToolStripMenuItem");
            this.x272x480ToolStripMenuItem.Click += new System.EventHandler(this.x272x480ToolStripMenuItem_Click);
            // 
            // x480x800ToolStripMenuItem
            // 
            this.x480x800ToolStripMenuItem.Name = "x480x800ToolStripMenuItem";
            resources.ApplyResources(this.x480x800ToolStripMenuItem, "x480x800ToolStripMenuItem");
            this.x480x800ToolStripMenuItem.Click += new System.EventHandler(this.x480x800ToolStripMenuItem_Click);
            // 
            // x480IPhoneToolStripMenuItem
            // 
            this.x480IPhoneToolStripMenuItem.Name = "x480IPhoneToolStripMenuItem";
            resources.ApplyResources(this.x480IPhoneToolStripMenuItem, "x480IPhoneToolStripMenuItem");
            this.x480IPhoneToolStripMenuItem.Click += new System.EventHandler(this.x480IPhoneToolStripMenuItem_Click);
            // 
            // x768x1024IPadToolStripMenuItem
            // 
            this.x768x1024IPadToolStripMenuItem.Name = "x768x1024IPadToolStripMenuItem";
            resources.ApplyResources(this.x768x1024IPadToolStripMenuItem, "x768x1024IPadToolStripMenuItem");
            this.x768x1024IPadToolStripMenuItem.Click += new System.EventHandler(this.x768x1024IPadToolStripMenuItem_Click);
            // 
            // x1024x768IPadToolStripMenuItem
            // 
            this.x1024x768IPadToolStripMenuItem.Name = "x1024x768IPadToolStripMenuItem";
            resources.ApplyResources(this.x1024x768IPadToolStripMenuItem, "x1024x768IPadToolStripMenuItem");
            this.x1024x768IPadToolStripMenuItem.Click += new System.EventHandler(this.x1024x768IPadToolStripMenuItem_Click);
            // 
            // x1024x600QPadToolStripMenuItem
            // 
            this.x1024x600QPadToolStripMenuItem.Name = "x1024x600QPadToolStripMenuItem";
            resources.ApplyResources(this.x1024x600QPadToolStripMenuItem, "x1024x600QPadToolStripMenuItem");
            this.x1024x600QPadToolStripMenuItem.Click += new System.EventHandler(this.x1024x600QPadToolStripMenuItem_Click);
            // 
            // customSizeToolStripMenuItem
            // 
            this.customSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setSizeToolStripMenuItem});
            this.customSizeToolStripMenuItem.Name = "customSizeToolStripMenuItem";
            resources.ApplyResources(this.customSizeToolStripMenuItem, "customSizeToolStripMenuItem");
            // 
            // setSizeToolStripMenuItem
            // 
            this.setSizeToolStripMenuItem.Name = "setSizeToolStripMenuItem";
            resources.ApplyResources(this.setSizeToolStripMenuItem, "setSizeToolStripMenuItem");
            this.setSizeToolStripMenuItem.Click += new System.EventHandler(this.setSizeToolStripMenuItem_Click);
            // 
            // instrumentsToolStripMenuItem
            // 
            this.instrumentsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.togglePropertiesToolStripMenuItem,
            this.toggleControlsToolStripMenuItem,
            this.alignControlsToolStripMenuItem,
            this.compactDatabaseToolStripMenuItem,
            this.copyAllPagesToolStripMenuItem});
            this.instrumentsToolStripMenuItem.Name = "instrumentsToolStripMenuItem";
            resources.ApplyResources(this.instrumentsToolStripMenuItem, "instrumentsToolStripMenuItem");
            // 
            // togglePropertiesToolStripMenuItem
            // 
            this.togglePropertiesToolStripMenuItem.Checked = true;
            this.togglePropertiesToolStripMenuItem.CheckOnClick = true;
            this.togglePropertiesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.togglePropertiesToolStripMenuItem.Name = "togglePropertiesToolStripMenuItem";
            resources.ApplyResources(this.togglePropertiesToolStripMenuItem, "togglePropertiesToolStripMenuItem");
            this.togglePropertiesToolStripMenuItem.Click += new System.EventHandler(this.togglePropertiesToolStripMenuItem_Click);
            // 
            // toggleControlsToolStripMenuItem
            // 
            this.toggleControlsToolStripMenuItem.Checked = true;
            this.toggleControlsToolStripMenuItem.CheckOnClick = true;
            this.toggleControlsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toggleControlsToolStripMenuItem.Name = "toggleControlsToolStripMenuItem";
            resources.ApplyResources(this.toggleControlsToolStripMenuItem, "toggleControlsToolStripMenuItem");
            this.toggleControlsToolStripMenuItem.Click += new System.EventHandler(this.toggleControlsToolStripMenuItem_Click);
            // 
            // alignControlsToolStripMenuItem
            // 
            this.alignControlsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.horizontalTopToolStripMenuItem,
            this.horizontalBottomToolStripMenuItem,
            this.horizontalTopIconToolStripMenuItem,
            this.horizontalBottomIconToolStripMenuItem,
            this.verticalLeftToolStripMenuItem,
            this.verticalRightToolStripMenuItem,
            this.verticalLeftIconToolStripMenuItem,
            this.verticaRightIconToolStripMenuItem});
            this.alignControlsToolStripMenuItem.Name = "alignControlsToolStripMenuItem";
            resources.ApplyResources(this.alignControlsToolStripMenuItem, "alignControlsToolStripMenuItem");
            // 
            // horizontalTopToolStripMenuItem
            // 
            this.horizontalTopToolStripMenuItem.Name = "horizontalTopToolStripMenuItem";
            resources.ApplyResources(this.horizontalTopToolStripMenuItem, "horizontalTopToolStripMenuItem");
            this.horizontalTopToolStripMenuItem.Click += new System.EventHandler(this.horizontalTopToolStripMenuItem_Click);
            // 
            // horizontalBottomToolStripMenuItem
            // 
            this.horizontalBottomToolStripMenuItem.Name = "horizontalBottomToolStripMenuItem";
            resources.ApplyResources(this.horizontalBottomToolStripMenuItem, "horizontalBottomToolStripMenuItem");
            this.horizontalBottomToolStripMenuItem.Click += new System.EventHandler(this.horizontalBottomToolStripMenuItem_Click);
            // 
            // horizontalTopIconToolStripMenuItem
            // 
            this.horizontalTopIconToolStripMenuItem.Name = "horizontalTopIconToolStripMenuItem";
            resources.ApplyResources(this.horizontalTopIconToolStripMenuItem, "horizontalTopIconToolStripMenuItem");
            this.horizontalTopIconToolStripMenuItem.Click += new System.EventHandler(this.horizontalTopIconToolStripMenuItem_Click);
            // 
            // horizontalBottomIconToolStripMenuItem
            // 
            this.horizontalBottomIconToolStripMenuItem.Name = "horizontalBottomIconToolStripMenuItem";
            resources.ApplyResources(this.horizontalBottomIconToolStripMenuItem, "horizontalBottomIconToolStripMenuItem");
            this.horizontalBottomIconToolStripMenuItem.Click += new System.EventHandler(this.horizontalBottomIconToolStripMenuItem_Click);
            // 
            // verticalLeftToolStripMenuItem
            // 
            this.verticalLeftToolStripMenuItem.Name = "verticalLeftToolStripMenuItem";
            resources.ApplyResources(this.verticalLeftToolStripMenuItem, "verticalLeftToolStripMenuItem");
            this.verticalLeftToolStripMenuItem.Click += new System.EventHandler(this.verticalLeftToolStripMenuItem_Click);
            // 
            // verticalRightToolStripMenuItem
            // 
            this.verticalRightToolStripMenuItem.Name = "verticalRightToolStripMenuItem";
            resources.ApplyResources(this.verticalRightToolStripMenuItem, "verticalRightToolStripMenuItem");
            this.verticalRightToolStripMenuItem.Click += new System.EventHandler(this.verticalRightToolStripMenuItem_Click);
            // 
            // verticalLeftIconToolStripMenuItem
            // 
            this.verticalLeftIconToolStripMenuItem.Name = "verticalLeftIconToolStripMenuItem";
            resources.ApplyResources(this.verticalLeftIconToolStripMenuItem, "verticalLeftIconToolStripMenuItem");
            this.verticalLeftIconToolStripMenuItem.Click += new System.EventHandler(this.verticalLeftIconToolStripMenuItem_Click);
            // 
            // verticaRightIconToolStripMenuItem
            // 
            this.verticaRightIconToolStripMenuItem.Name = "verticaRightIconToolStripMenuItem";
            resources.ApplyResources(this.verticaRightIconToolStripMenuItem, "verticaRightIconToolStripMenuItem");
            this.verticaRightIconToolStripMenuItem.Click += new System.EventHandler(this.verticaRightIconToolStripMenuItem_Click);
            // 
            // compactDatabaseToolStripMenuItem
            // 
            this.compactDatabaseToolStripMenuItem.Name = "compactDatabaseToolStripMenuItem";
            resources.ApplyResources(this.compactDatabaseToolStripMenuItem, "compactDatabaseToolStripMenuItem");
            this.compactDatabaseToolStripMenuItem.Click += new System.EventHandler(this.compactDatabaseToolStripMenuItem_Click);
            // 
            // copyAllPagesToolStripMenuItem
            // 
            this.copyAllPagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyAllPagesToolStripMenuItem1,
            this.selectAndPastePageToolStripMenuItem1});
            this.copyAllPagesToolStripMenuItem.Name = "copyAllPagesToolStripMenuItem";
            resources.ApplyResources(this.copyAllPagesToolStripMenuItem, "copyAllPagesToolStripMenuItem");
            // 
            // copyAllPagesToolStripMenuItem1
            // 
            this.copyAllPagesToolStripMenuItem1.Name = "copyAllPagesToolStripMenuItem1";
            resources.ApplyResources(this.copyAllPagesToolStripMenuItem1, "copyAllPagesToolStripMenuItem1");
            this.copyAllPagesToolStripMenuItem1.Click += new System.EventHandler(this.copyAllPagesToolStripMenuItem1_Click);
            // 
            // selectAndPastePageToolStripMenuItem1
            // 
            this.selectAndPastePageToolStripMenuItem1.Name = "selectAndPastePageToolStripMenuItem1";
            resources.ApplyResources(this.selectAndPastePageToolStripMenuItem1, "selectAndPastePageToolStripMenuItem1");
            this.selectAndPastePageToolStripMenuItem1.Click += new System.EventHandler(this.selectAndPastePageToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.informazioniSuSentieroToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // informazioniSuSentieroToolStripMenuItem
            // 
            this.informazioniSuSentieroToolStripMenuItem.Name = "informazioniSuSentieroToolStripMenuItem";
            resources.ApplyResources(this.informazioniSuSentieroToolStripMenuItem, "informazioniSuSentieroToolStripMenuItem");
            this.informazioniSuSentieroToolStripMenuItem.Click += new System.EventHandler(this.informazioniSuSentieroToolStripMenuItem_Click);
            // 
            // toolStripImageVerticalLeft
            // 
            this.toolStripImageVerticalLeft.AutoToolTip = true;
            resources.ApplyResources(this.toolStripImageVerticalLeft, "toolStripImageVerticalLeft");
            this.toolStripImageVerticalLeft.Name = "toolStripImageVerticalLeft";
            this.toolStripImageVerticalLeft.Click += new System.EventHandler(this.toolStripImageVerticalLeft_Click);
            // 
            // toolStripImageVerticalRight
            // 
            this.toolStripImageVerticalRight.AutoToolTip = true;
            resources.ApplyResources(this.toolStripImageVerticalRight, "toolStripImageVerticalRight");
            this.toolStripImageVerticalRight.Name = "toolStripImageVerticalRight";
            this.toolStripImageVerticalRight.Click += new System.EventHandler(this.toolStripImageVerticalRight_Click);
            // 
            // toolStripImageHorizontalTop
            // 
            this.toolStripImageHorizontalTop.AutoToolTip = true;
            resources.ApplyResources(this.toolStripImageHorizontalTop, "toolStripImageHorizontalTop");
            this.toolStripImageHorizontalTop.Name = "toolStripImageHorizontalTop";
            this.toolStripImageHorizontalTop.Click += new System.EventHandler(this.toolStripImageHorizontalTop_Click);
            // 
            // toolStripImageHorizontalBottom
            // 
            this.toolStripImageHorizontalBottom.AutoToolTip = true;
            resources.ApplyResources(this.toolStripImageHorizontalBottom, "toolStripImageHorizontalBottom");
            this.toolStripImageHorizontalBottom.Name = "toolStripImageHorizontalBottom";
            this.toolStripImageHorizontalBottom.Click += new System.EventHandler(this.toolStripImageHorizontalBottom_Click);
            // 
            // toolStripImageVerticalEquoSpacing
            // 
            this.toolStripImageVerticalEquoSpacing.AutoToolTip = true;
            resources.ApplyResources(this.toolStripImageVerticalEquoSpacing, "toolStripImageVerticalEquoSpacing");
            this.toolStripImageVerticalEquoSpacing.Name = "toolStripImageVerticalEquoSpacing";
            this.toolStripImageVerticalEquoSpacing.Click += new System.EventHandler(this.toolStripImageVerticalEquoSpacing_Click);
            // 
            // toolStripImageHorizontalEquoSpacing
            // 
            this.toolStripImageHorizontalEquoSpacing.AutoToolTip = true;
            resources.ApplyResources(this.toolStripImageHorizontalEquoSpacing, "toolStripImageHorizontalEquoSpacing");
            this.toolStripImageHorizontalEquoSpacing.Name = "toolStripImageHorizontalEquoSpacing";
            this.toolStripImageHorizontalEquoSpacing.Click += new System.EventHandler(this.toolStripImageHorizontalEquoSpacing_Click);
            // 
            // toolStripImageVerticalFormAlign
            // 
            this.toolStripImageVerticalFormAlign.AutoToolTip = true;
            this.toolStripImageVerticalFormAlign.Image = global::Client.Properties.Resources.VerticalFormAlign;
            this.toolStripImageVerticalFormAlign.Name = "toolStripImageVerticalFormAlign";
            resources.ApplyResources(this.toolStripImageVerticalFormAlign, "toolStripImageVerticalFormAlign");
            this.toolStripImageVerticalFormAlign.Click += new System.EventHandler(this.toolStripImageVerticalFormAlign_Click);
            // 
            // toolStripImageHorizontalFormAlign
            // 
            this.toolStripImageHorizontalFormAlign.AutoToolTip = true;
            this.toolStripImageHorizontalFormAlign.Image = global::Client.Properties.Resources.HorizontalFormAlign;
            this.toolStripImageHorizontalFormAlign.Name = "toolStripImageHorizontalFormAlign";
            resources.ApplyResources(this.toolStripImageHorizontalFormAlign, "toolStripImageHorizontalFormAlign");
            this.toolStripImageHorizontalFormAlign.Click += new System.EventHandler(this.toolStripImageHorizontalFormAlign_Click);
            // 
            // UndoToolStripMenuItem
            // 
            this.UndoToolStripMenuItem.AutoToolTip = true;
            this.UndoToolStripMenuItem.Image = global::Client.Properties.Resources.UnDo;
            this.UndoToolStripMenuItem.Name = "UndoToolStripMenuItem";
            resources.ApplyResources(this.UndoToolStripMenuItem, "UndoToolStripMenuItem");
            this.UndoToolStripMenuItem.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // RedoToolStripMenuItem
            // 
            this.RedoToolStripMenuItem.AutoToolTip = true;
            this.RedoToolStripMenuItem.Image = global::Client.Properties.Resources.ReDo;
            this.RedoToolStripMenuItem.Name = "RedoToolStripMenuItem";
            resources.ApplyResources(this.RedoToolStripMenuItem, "RedoToolStripMenuItem");
            this.RedoToolStripMenuItem.Click += new System.EventHandler(this.RedoToolStripMenuItem_Click);
            // 
            // ShowSizetoolStripMenuItem
            // 
            this.ShowSizetoolStripMenuItem.AutoToolTip = true;
            this.ShowSizetoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableToolStripMenuItem,
            this.colorPickerToolStripMenuItem});
            resources.ApplyResources(this.ShowSizetoolStripMenuItem, "ShowSizetoolStripMenuItem");
            this.ShowSizetoolStripMenuItem.Name = "ShowSizetoolStripMenuItem";
            // 
            // enableToolStripMenuItem
            // 
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            resources.ApplyResources(this.enableToolStripMenuItem, "enableToolStripMenuItem");
            this.enableToolStripMenuItem.Click += new System.EventHandler(this.ShowSizetoolStripMenuItem_Click);
            // 
            // colorPickerToolStripMenuItem
            // 
            this.colorPickerToolStripMenuItem.Name = "colorPickerToolStripMenuItem";
            resources.ApplyResources(this.colorPickerToolStripMenuItem, "colorPickerToolStripMenuItem");
            this.colorPickerToolStripMenuItem.Click += new System.EventHandler(this.colorPickerToolStripMenuItem_Click);
            // 
            // decreaseToolStripMenuItem
            // 
            resources.ApplyResources(this.decreaseToolStripMenuItem, "decreaseToolStripMenuItem");
            this.decreaseToolStripMenuItem.Name = "decreaseToolStripMenuItem";
            this.decreaseToolStripMenuItem.Click += new System.EventHandler(this.VDecrToolStripMenuItem_Click);
            // 
            // increaseToolStripMenuItem
            // 
            resources.ApplyResources(this.increaseToolStripMenuItem, "increaseToolStripMenuItem");
            this.increaseToolStripMenuItem.Name = "increaseToolStripMenuItem";
            this.increaseToolStripMenuItem.Click += new System.EventHandler(this.VIncrToolStripMenuItem_Click);
            // 
            // HDecrToolStripMenuItem
            // 
            resources.ApplyResources(this.HDecrToolStripMenuItem, "HDecrToolStripMenuItem");
            this.HDecrToolStripMenuItem.Name = "HDecrToolStripMenuItem";
            this.HDecrToolStripMenuItem.Click += new System.EventHandler(this.HDecrToolStripMenuItem_Click);
            // 
            // HIncrToolStripMenuItem1
            // 
            resources.ApplyResources(this.HIncrToolStripMenuItem1, "HIncrToolStripMenuItem1");
            this.HIncrToolStripMenuItem1.Name = "HIncrToolStripMenuItem1";
            this.HIncrToolStripMenuItem1.Click += new System.EventHandler(this.HIncrToolStripMenuItem_Click);
            // 
            // ResetVerticalDinstanceToolStripMenuItem
            // 
            resources.ApplyResources(this.ResetVerticalDinstanceToolStripMenuItem, "ResetVerticalDinstanceToolStripMenuItem");
            this.ResetVerticalDinstanceToolStripMenuItem.Name = "ResetVerticalDinstanceToolStripMenuItem";
            this.ResetVerticalDinstanceToolStripMenuItem.Click += new System.EventHandler(this.ResetVerticalDinstanceToolStripMenuItem_Click);
            // 
            // ResetHorizontalDinstanceToolStripMenuItem
            // 
            resources.ApplyResources(this.ResetHorizontalDinstanceToolStripMenuItem, "ResetHorizontalDinstanceToolStripMenuItem");
            this.ResetHorizontalDinstanceToolStripMenuItem.Name = "ResetHorizontalDinstanceToolStripMenuItem";
            this.ResetHorizontalDinstanceToolStripMenuItem.Click += new System.EventHandler(this.ResetHorizontalDinstanceToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.toolBox1);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // toolBox1
            // 
            this.toolBox1.AllowDrop = true;
            this.toolBox1.AllowSwappingByDragDrop = true;
            resources.ApplyResources(this.toolBox1, "toolBox1");
            this.toolBox1.InitialScrollDelay = 500;
            this.toolBox1.ItemBackgroundColor = System.Drawing.Color.Empty;
            this.toolBox1.ItemBorderColor = System.Drawing.Color.Empty;
            this.toolBox1.ItemHeight = 20;
            this.toolBox1.ItemHoverColor = System.Drawing.SystemColors.Control;
            this.toolBox1.ItemHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.toolBox1.ItemNormalColor = System.Drawing.SystemColors.Control;
            this.toolBox1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.toolBox1.ItemSelectedColor = System.Drawing.Color.White;
            this.toolBox1.ItemSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.toolBox1.ItemSpacing = 2;
            this.toolBox1.LargeItemSize = new System.Drawing.Size(64, 64);
            this.toolBox1.LayoutDelay = 10;
            this.toolBox1.Name = "toolBox1";
            this.toolBox1.ScrollDelay = 60;
            this.toolBox1.SelectAllTextWhileRenaming = true;
            this.toolBox1.SelectedTabIndex = -1;
            this.toolBox1.ShowOnlyOneItemPerRow = false;
            this.toolBox1.SmallItemSize = new System.Drawing.Size(32, 32);
            this.toolBox1.TabHeight = 18;
            this.toolBox1.TabHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.toolBox1.TabNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.toolBox1.TabSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.toolBox1.TabSpacing = 1;
            this.toolBox1.UseItemColorInRename = false;
            // 
            // panel2
            // 
            this.panel2.AllowDrop = true;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.panel2_DragDrop);
            this.panel2.DragEnter += new System.Windows.Forms.DragEventHandler(this.panel2_DragEnter);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RenamePage);
            this.panel1.Controls.Add(this.AddPage);
            this.panel1.Controls.Add(this.RemovePage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // RenamePage
            // 
            resources.ApplyResources(this.RenamePage, "RenamePage");
            this.RenamePage.Name = "RenamePage";
            this.RenamePage.UseVisualStyleBackColor = true;
            this.RenamePage.Click += new System.EventHandler(this.RenamePage_Click);
            // 
            // AddPage
            // 
            resources.ApplyResources(this.AddPage, "AddPage");
            this.AddPage.Name = "AddPage";
            this.AddPage.UseVisualStyleBackColor = true;
            this.AddPage.Click += new System.EventHandler(this.AddPage_Click);
            // 
            // RemovePage
            // 
            resources.ApplyResources(this.RemovePage, "RemovePage");
            this.RemovePage.Name = "RemovePage";
            this.RemovePage.UseVisualStyleBackColor = true;
            this.RemovePage.Click += new System.EventHandler(this.RemovePage_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer2.Panel1.Click += new System.EventHandler(this.splitContainer2_Panel1_Click);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.comboBox_PropertyGrid);
            this.splitContainer2.Panel2.Controls.Add(this.pictureBoxDownRight);
            this.splitContainer2.Panel2.Controls.Add(this.pictureBoxUpRight);
            this.splitContainer2.Panel2.Controls.Add(this.pictureBoxDownLeft);
            this.splitContainer2.Panel2.Controls.Add(this.pictureBoxUpLeft);
            this.splitContainer2.Panel2.Controls.Add(this.PropertyGrid1);
            this.splitContainer2.SizeChanged += new System.EventHandler(this.splitContainer2_SizeChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            this.tabControl1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabControl1_PageAdded);
            this.tabControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseClick);
            // 
            // comboBox_PropertyGrid
            // 
            resources.ApplyResources(this.comboBox_PropertyGrid, "comboBox_PropertyGrid");
            this.comboBox_PropertyGrid.FormattingEnabled = true;
            this.comboBox_PropertyGrid.Name = "comboBox_PropertyGrid";
            this.comboBox_PropertyGrid.SelectedIndexChanged += new System.EventHandler(this.comboBox_PropertyGrid_SelectedIndexChanged);
            // 
            // pictureBoxDownRight
            // 
            resources.ApplyResources(this.pictureBoxDownRight, "pictureBoxDownRight");
            this.pictureBoxDownRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDownRight.MaximumSize = new System.Drawing.Size(128, 128);
            this.pictureBoxDownRight.Name = "pictureBoxDownRight";
            this.pictureBoxDownRight.TabStop = false;
            // 
            // pictureBoxUpRight
            // 
            resources.ApplyResources(this.pictureBoxUpRight, "pictureBoxUpRight");
            this.pictureBoxUpRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxUpRight.MaximumSize = new System.Drawing.Size(128, 128);
            this.pictureBoxUpRight.Name = "pictureBoxUpRight";
            this.pictureBoxUpRight.TabStop = false;
            // 
            // pictureBoxDownLeft
            // 
            resources.ApplyResources(this.pictureBoxDownLeft, "pictureBoxDownLeft");
            this.pictureBoxDownLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDownLeft.MaximumSize = new System.Drawing.Size(128, 128);
            this.pictureBoxDownLeft.Name = "pictureBoxDownLeft";
            this.pictureBoxDownLeft.TabStop = false;
            // 
            // pictureBoxUpLeft
            // 
            resources.ApplyResources(this.pictureBoxUpLeft, "pictureBoxUpLeft");
            this.pictureBoxUpLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxUpLeft.MaximumSize = new System.Drawing.Size(128, 128);
            this.pictureBoxUpLeft.Name = "pictureBoxUpLeft";
            this.pictureBoxUpLeft.TabStop = false;
            // 
            // PropertyGrid1
            // 
            this.PropertyGrid1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.PropertyGrid1, "PropertyGrid1");
            this.PropertyGrid1.Name = "PropertyGrid1";
            this.PropertyGrid1.SizeChanged += new System.EventHandler(this.PropertyGrid1_SizeChanged);
            // 
            // knxDataSet
            // 
            this.knxDataSet.DataSetName = "KnxDataSet";
            this.knxDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // imageListOff
            // 
            this.imageListOff.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListOff, "imageListOff");
            this.imageListOff.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListOn
            // 
            this.imageListOn.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListOn, "imageListOn");
            this.imageListOn.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // txtPageSize
            // 
            resources.ApplyResources(this.txtPageSize, "txtPageSize");
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageSize_KeyPress);
            // 
            // KnxProject
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPageSize);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "KnxProject";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.KnxProject_Load);
            this.SizeChanged += new System.EventHandler(this.KnxProject_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KnxProject_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.knxDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
