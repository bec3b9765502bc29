/*
 * Builds the main ribbon window for a logo editor and hands it to a presenter. The constructor
 * reads four appSettings values and sets the UI culture from one of them. It then builds the
 * controls and creates ViewMainPresenter with this form, the command-line args, the settings and
 * the shared Common object. The form exposes its ribbon buttons, edit items, repository items,
 * image list and preview controls through IViewMain getters, so behaviour is attached from outside
 * the form rather than by handlers written here.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Threading;

using Logo.Presenter;
using Logo.Common;
using System.Configuration;

namespace Logo.View
{
    /// <summary>
    /// The window is fixed-size (FixedDialog, no maximize box) and has KeyPreview on, so the form
    /// sees key presses before the focused control does.
    /// </summary>
    public class ViewMain : DevExpress.XtraBars.Ribbon.RibbonForm, IViewMain
    {
        /// <summary>
        /// Created once in the constructor and kept for the lifetime of the form, which only holds
        /// the reference.
        /// </summary>
        private ViewMainPresenter presenter;
        public ViewMain(string[] args, Logo.Common.Common common)
        {
            string company = "";
            string culture = "";
            string copyright = "";
            string locale = "";

            // AppSettings.Get returns null for a missing key, so any of these four may end up null
            // despite the "" initializers. Only culture is checked here; the other three reach the
            // presenter as they are.
            company = ConfigurationManager.AppSettings.Get("Company");
            culture = ConfigurationManager.AppSettings.Get("Culture");
            copyright = ConfigurationManager.AppSettings.Get("Copyright");
            locale = ConfigurationManager.AppSettings.Get("Locale");
            if (culture != null)
            {
                // Setting this before InitializeComponent matters because ComponentResourceManager
                // picks localized captions, fonts and image indexes by the current UI culture. Set
                // afterwards, the ribbon would keep the neutral resources. An unknown culture name
                // makes the CultureInfo constructor throw, and the form is never built.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            }
            InitializeComponent();

            // InitializeComponent has already run at this point, so every getter the presenter can
            // reach returns a constructed control.
            presenter = new ViewMainPresenter(this, args,company,culture,locale,copyright, common);

        }

        #region IViewMain Members

        /// <summary>
        /// The getters return the live designer objects, not copies, so caption, enabled or checked
        /// changes the presenter makes appear on the ribbon at once.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem GettsbNew
        {
            get { return bbiNew; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbOpen
        {
            get { return bbiOpen; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbSave
        {
            get { return bbiSave; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbCut
        {
            get { return bbiCut; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbCopy
        {
            get { return bbiCopy; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbPaste
        {
            get { return bbiPaste; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbUndo
        {
            get { return bbiUndo; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbRedo
        {
            get { return bbiRedo; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbTransfer
        {
            get { return bbiTransferImage; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbSelect
        {
            get { return bbiSelection; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbPen
        {
            get { return bbiPen; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbLine
        {
            get { return bbiLine; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbPaint
        {
            get { return bbiPaint; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbRect
        {
            get { return bbiRectangle; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbEllipse
        {
            get { return bbiEllipse; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbText
        {
            get { return bbiText; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbFlipHorizontal
        {
            get { return bbiHorizFlip; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbFlipVertical
        {
            get { return bbiVertFlip; }
        }

        public DevExpress.XtraBars.BarButtonItem GettsbInvert
        {
            get { return bbiNegative; }
        }

        public DevExpress.XtraBars.BarButtonItem GettmiSelectAll
        {
            get { return bbiSelectAll; }
        }

        public DevExpress.XtraBars.BarEditItem GettmiPort
        {
            get { return beiPort; }
        }

        public DevExpress.XtraBars.BarEditItem GettmiPasscode
        {
            get { return beiPasscode; }
        }

        /// <summary>
        /// This is a repository item, so its settings apply to every editor bound to it. Those
        /// settings are: a maximum length of 8, a numeric display and edit format, a mask loaded
        /// from resources, and no null input.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemTextEdit L3CodeEditItem
        {
            get
            {
                return riPassCode;
            }
        }

        public DevExpress.XtraBars.BarButtonItem GettmiSaveAs
        {
            get { return bbiSaveAs; }
        }

        public DevExpress.XtraBars.BarButtonItem GettmiExit
        {
            get { return bbiExit; }
        }

        public DevExpress.XtraBars.BarButtonItem GetbbiBGScheme
        {
            get { return bbiBGScheme; }
        }

        public DevExpress.XtraBars.BarButtonItem GetbbiBWScheme
        {
            get { return bbiBWScheme; }
        }

        public DevExpress.XtraBars.BarStaticItem GetlblTransfer
        {
            get { return bsiTransfer; }
        }

        /// <summary>
        /// The progress bar and the status label from GetlblTransfer both start with Visibility set
        /// to Never. A caller must change Visibility before either shows in the status bar.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem GetpbrTransfer
        {
            get { return beiTransferImage; }
        }

        public string CoordText
        {
            get { return bsiCoords.Caption; }
            set { bsiCoords.Caption = value; }
        }

        /// <summary>
        /// The item uses a read-only, unfocusable picture editor on a green background.
        /// AutoHideEdit is false, so the picture stays drawn instead of appearing only while the
        /// item is being edited.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem GetpicActual
        {
            get { return beiALogo; }
        }

        /// <summary>
        /// A plain WinForms PictureBox docked inside panelControl1 in the form body, not a ribbon
        /// item.
        /// </summary>
        public PictureBox GetpicZoomed
        {
            get { return this.pbxZLogo; }
        }

        /// <summary>
        /// This panel sits inside the popup container that the application menu shows as its right
        /// pane, under the mrufHeader label.
        /// </summary>
        public DevExpress.XtraEditors.PanelControl MrufPanel
        {
            get { return mrufPanel; }
        }

        /// <summary>
        /// Returns the same beiPort object as GettmiPort; the two names are interchangeable.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem ComPortEditItem
        {
            get
            {
                return beiPort;
            }
        }

        /// <summary>
        /// DisableTextEditor limits the combo to picking from its item list. No items are added
        /// here, so the list is empty until someone fills it.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComPortsCombo
        {
            get
            {
                return riComPortCombo;
            }
        }

        public DevExpress.XtraBars.BarButtonItem GettmiAbout
        {
            get { return bbiAbout; }
        }

        /// <summary>
        /// Ribbon items take ImageIndex values from resources that index into this list, so
        /// reordering its images changes which icon each button shows.
        /// </summary>
        public ImageList SmallImages
        {
            get { return ilImages16; }
        }

        public DevExpress.XtraBars.Ribbon.ApplicationMenu ApplicationMenu
        {
            get
            {
                return amAppMain;
            }
        }

        public DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar QuickAccessToolbar
        {
            get
            {
                // The quick access toolbar carries links to New, Open and Save, and its customize
                // button is hidden.
                return this.rcMain.Toolbar;
            }
        }

        #endregion



        int IViewMain.Width
        {
            get { return this.Width; }
        }

        int IViewMain.Height
        {
            get { return this.Height; }
        }

        public DevExpress.XtraBars.Ribbon.RibbonControl RibbonControl
        {
            get
            {
                return rcMain;
            }
        }

        /// <summary>
        /// Because this is an explicit interface implementation, this.Close() resolves to
        /// Form.Close rather than calling itself.
        /// </summary>
        void IViewMain.Close()
        {
            this.Close();
        }

        private void rcMain_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the objects created with this.components (application menu, popup container,
            // controller, image lists, look-and-feel) live in the container. The ribbon and the
            // other child controls are disposed through base.Dispose as members of Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// BeginInit and SuspendLayout come before any property is set, with EndInit and
        /// ResumeLayout after, so DevExpress items link up only once everything is configured.
        /// GroupIndex 1 is shared by the flip, negative and both colour-scheme buttons. The drawing
        /// tools, text and scheme buttons use the Check button style, so they keep a checked state.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewMain));
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.rcMain = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.amAppMain = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.bbiNew = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpen = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExit = new DevExpress.XtraBars.BarButtonItem();
            this.mrufPopupControlContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.mrufPanel = new DevExpress.XtraEditors.PanelControl();
            this.mrufHeader = new DevExpress.XtraEditors.LabelControl();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.ilImages16 = new System.Windows.Forms.ImageList(this.components);
            this.bbiCut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPaste = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUndo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRedo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSelection = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPen = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLine = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPaint = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRectangle = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEllipse = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHorizFlip = new DevExpress.XtraBars.BarButtonItem();
            this.bbiVertFlip = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNegative = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTransferImage = new DevExpress.XtraBars.BarButtonItem();
            this.beiPort = new DevExpress.XtraBars.BarEditItem();
            this.riComPortCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.beiPasscode = new DevExpress.XtraBars.BarEditItem();
            this.riPassCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.beiTransferImage = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.bsiHint = new DevExpress.XtraBars.BarStaticItem();
            this.bsiCoords = new DevExpress.XtraBars.BarStaticItem();
            this.bsiTransfer = new DevExpress.XtraBars.BarStaticItem();
            this.bbiText = new DevExpress.XtraBars.BarButtonItem();
            this.beiALogo = new DevExpress.XtraBars.BarEditItem();
            this.riALogo = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bbiAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBGScheme = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBWScheme = new DevExpress.XtraBars.BarButtonItem();
            this.ilImages32 = new System.Windows.Forms.ImageList(this.components);
            this.rpHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgEdit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgDrawing = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgCommunication = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPreview = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.sbrStatus = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pbxZLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.rcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amAppMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrufPopupControlContainer)).BeginInit();
            this.mrufPopupControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mrufPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riComPortCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPassCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riALogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxZLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "openFileDialog1";
            // 
            // rcMain
            // 
            this.rcMain.ApplicationButtonDropDownControl = this.amAppMain;
            this.rcMain.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("rcMain.ApplicationButtonImageOptions.Image")));
            this.rcMain.AutoSizeItems = true;
            this.rcMain.Controller = this.barAndDockingController1;
            this.rcMain.ExpandCollapseItem.Id = 0;
            this.rcMain.Images = this.ilImages16;
            this.rcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rcMain.SearchEditItem,
            this.rcMain.ExpandCollapseItem,
            this.bbiCut,
            this.bbiPaste,
            this.bbiCopy,
            this.bbiUndo,
            this.bbiRedo,
            this.bbiSelectAll,
            this.bbiSelection,
            this.bbiPen,
            this.bbiLine,
            this.bbiPaint,
            this.bbiRectangle,
            this.bbiEllipse,
            this.bbiHorizFlip,
            this.bbiVertFlip,
            this.bbiNegative,
            this.bbiTransferImage,
            this.beiPort,
            this.beiPasscode,
            this.bbiNew,
            this.bbiOpen,
            this.bbiSave,
            this.bbiSaveAs,
            this.bbiExit,
            this.beiTransferImage,
            this.bsiHint,
            this.bsiCoords,
            this.bsiTransfer,
            this.bbiText,
            this.beiALogo,
            this.bbiAbout,
            this.bbiBGScheme,
            this.bbiBWScheme});
            this.rcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Center;
            this.rcMain.LargeImages = this.ilImages32;
            resources.ApplyResources(this.rcMain, "rcMain");
            this.rcMain.MaxItemId = 1;
            this.rcMain.Name = "rcMain";
            this.rcMain.PageHeaderItemLinks.Add(this.bbiAbout);
            this.rcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpHome});
            this.rcMain.QuickToolbarItemLinks.Add(this.bbiNew);
            this.rcMain.QuickToolbarItemLinks.Add(this.bbiOpen);
            this.rcMain.QuickToolbarItemLinks.Add(this.bbiSave);
            this.rcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riComPortCombo,
            this.riPassCode,
            this.repositoryItemProgressBar1,
            this.riALogo});
            this.rcMain.ShowToolbarCustomizeItem = false;
            this.rcMain.StatusBar = this.sbrStatus;
            this.rcMain.Toolbar.ShowCustomizeItem = false;
            this.rcMain.TransparentEditorsMode = DevExpress.Utils.DefaultBoolean.True;
            this.rcMain.Click += new System.EventHandler(this.rcMain_Click);
            // 
            // amAppMain
            // 
            this.amAppMain.ItemLinks.Add(this.bbiNew);
            this.amAppMain.ItemLinks.Add(this.bbiOpen);
            this.amAppMain.ItemLinks.Add(this.bbiSave);
            this.amAppMain.ItemLinks.Add(this.bbiSaveAs);
            this.amAppMain.ItemLinks.Add(this.bbiExit, true);
            this.amAppMain.Name = "amAppMain";
            this.amAppMain.Ribbon = this.rcMain;
            this.amAppMain.RightPaneControlContainer = this.mrufPopupControlContainer;
            this.amAppMain.ShowRightPane = true;
            // 
            // bbiNew
            // 
            resources.ApplyResources(this.bbiNew, "bbiNew");
            this.bbiNew.Id = 18;
            this.bbiNew.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiNew.ImageOptions.ImageIndex")));
            this.bbiNew.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bbiNew.ImageOptions.LargeImageIndex")));
            this.bbiNew.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.bbiNew.Name = "bbiNew";
            // 
            // bbiOpen
            // 
            resources.ApplyResources(this.bbiOpen, "bbiOpen");
            this.bbiOpen.Id = 19;
            this.bbiOpen.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiOpen.ImageOptions.ImageIndex")));
            this.bbiOpen.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bbiOpen.ImageOptions.LargeImageIndex")));
            this.bbiOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.bbiOpen.Name = "bbiOpen";
            // 
            // bbiSave
            // 
            resources.ApplyResources(this.bbiSave, "bbiSave");
            this.bbiSave.Id = 20;
            this.bbiSave.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiSave.ImageOptions.ImageIndex")));
            this.bbiSave.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bbiSave.ImageOptions.LargeImageIndex")));
            this.bbiSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.bbiSave.Name = "bbiSave";
            // 
            // bbiSaveAs
            // 
            resources.ApplyResources(this.bbiSaveAs, "bbiSaveAs");
            this.bbiSaveAs.Id = 21;
            this.bbiSaveAs.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiSaveAs.ImageOptions.ImageIndex")));
            this.bbiSaveAs.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bbiSaveAs.ImageOptions.LargeImageIndex")));
            this.bbiSaveAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F12);
            this.bbiSaveAs.Name = "bbiSaveAs";
            // 
            // bbiExit
            // 
            resources.ApplyResources(this.bbiExit, "bbiExit");
            this.bbiExit.Id = 22;
            this.bbiExit.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiExit.ImageOptions.ImageIndex")));
            this.bbiExit.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bbiExit.ImageOptions.LargeImageIndex")));
            this.bbiExit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4));
            this.bbiExit.Name = "bbiExit";
            // 
            // mrufPopupControlContainer
            // 
            this.mrufPopupControlContainer.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(242)))));
            this.mrufPopupControlContainer.Appearance.Options.UseBackColor = true;
            this.mrufPopupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mrufPopupControlContainer.Controls.Add(this.mrufPanel);
            this.mrufPopupControlContainer.Controls.Add(this.mrufHeader);
            resources.ApplyResources(this.mrufPopupControlContainer, "mrufPopupControlContainer");
            this.mrufPopupControlContainer.Name = "mrufPopupControlContainer";
            this.mrufPopupControlContainer.Ribbon = this.rcMain;
            // 
            // mrufPanel
            // 
            this.mrufPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(73)))), ((int)(((byte)(88)))));
            this.mrufPanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.mrufPanel, "mrufPanel");
            this.mrufPanel.Name = "mrufPanel";
            // 
            // mrufHeader
            // 
            this.mrufHeader.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mrufHeader.Appearance.Font")));
            this.mrufHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.mrufHeader, "mrufHeader");
            this.mrufHeader.Name = "mrufHeader";
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // ilImages16
            // 
            this.ilImages16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilImages16.ImageStream")));
            this.ilImages16.TransparentColor = System.Drawing.Color.Fuchsia;
            this.ilImages16.Images.SetKeyName(0, "16 x 16 - Copy.ico");
            this.ilImages16.Images.SetKeyName(1, "16 x 16 - Cut.ico");
            this.ilImages16.Images.SetKeyName(2, "16 x 16 Transfer.ico");
            this.ilImages16.Images.SetKeyName(3, "16 x 16 - Ellipse.ico");
            this.ilImages16.Images.SetKeyName(4, "Fill.ico");
            this.ilImages16.Images.SetKeyName(5, "Flip horizontal.ico");
            this.ilImages16.Images.SetKeyName(6, "flip vertical.ico");
            this.ilImages16.Images.SetKeyName(7, "Line.ico");
            this.ilImages16.Images.SetKeyName(8, "16 x 16 - Negative.ico");
            this.ilImages16.Images.SetKeyName(9, "16 x 16 - Negative.ico");
            this.ilImages16.Images.SetKeyName(10, "16 x 16 - New.ico");
            this.ilImages16.Images.SetKeyName(11, "16 x 16 - Open.ico");
            this.ilImages16.Images.SetKeyName(12, "Paste.ico");
            this.ilImages16.Images.SetKeyName(13, "16 x 16 - Pencil.ico");
            this.ilImages16.Images.SetKeyName(14, "Rectangle.ico");
            this.ilImages16.Images.SetKeyName(15, "16 x 16 - Redo.ico");
            this.ilImages16.Images.SetKeyName(16, "16 x 16 - Save.ico");
            this.ilImages16.Images.SetKeyName(17, "16 x 16 - Select.ico");
            this.ilImages16.Images.SetKeyName(18, "16 x 16 - Select.ico");
            this.ilImages16.Images.SetKeyName(19, "16 x 16 - Text.ico");
            this.ilImages16.Images.SetKeyName(20, "16 x 16 Transfer.ico");
            this.ilImages16.Images.SetKeyName(21, "16 x 16 - Undo.ico");
            this.ilImages16.Images.SetKeyName(22, "Zoom.ico");
            this.ilImages16.Images.SetKeyName(23, "select all-2.bmp");
            this.ilImages16.Images.SetKeyName(24, "16 x 16 - Help.ico");
            this.ilImages16.Images.SetKeyName(25, "16 x 16 - BG Colour Scheme.ico");
            this.ilImages16.Images.SetKeyName(26, "16 x 16 - WB Colour Scheme.ico");
            this.ilImages16.Images.SetKeyName(27, "16 x 16 - Save As.ico");
            this.ilImages16.Images.SetKeyName(28, "16 x 16 - Quit.ico");
            this.ilImages16.Images.SetKeyName(29, "16 x 16 - Paste.ico");
            // 
            // bbiCut
            // 
            resources.ApplyResources(this.bbiCut, "bbiCut");
            this.bbiCut.Id = 0;
            this.bbiCut.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiCut.ImageOptions.ImageIndex")));
            this.bbiCut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
            this.bbiCut.Name = "bbiCut";
            this.bbiCut.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // bbiPaste
            // 
            resources.ApplyResources(this.bbiPaste, "bbiPaste");
            this.bbiPaste.Id = 1;
            this.bbiPaste.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiPaste.ImageOptions.ImageIndex")));
            this.bbiPaste.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bbiPaste.ImageOptions.LargeImageIndex")));
            this.bbiPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.bbiPaste.Name = "bbiPaste";
            // 
            // bbiCopy
            // 
            resources.ApplyResources(this.bbiCopy, "bbiCopy");
            this.bbiCopy.Id = 2;
            this.bbiCopy.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiCopy.ImageOptions.ImageIndex")));
            this.bbiCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.bbiCopy.Name = "bbiCopy";
            // 
            // bbiUndo
            // 
            resources.ApplyResources(this.bbiUndo, "bbiUndo");
            this.bbiUndo.Id = 3;
            this.bbiUndo.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiUndo.ImageOptions.ImageIndex")));
            this.bbiUndo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.bbiUndo.Name = "bbiUndo";
            // 
            // bbiRedo
            // 
            resources.ApplyResources(this.bbiRedo, "bbiRedo");
            this.bbiRedo.Id = 4;
            this.bbiRedo.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiRedo.ImageOptions.ImageIndex")));
            this.bbiRedo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.bbiRedo.Name = "bbiRedo";
            // 
            // bbiSelectAll
            // 
            resources.ApplyResources(this.bbiSelectAll, "bbiSelectAll");
            this.bbiSelectAll.Id = 5;
            this.bbiSelectAll.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiSelectAll.ImageOptions.ImageIndex")));
            this.bbiSelectAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
            this.bbiSelectAll.Name = "bbiSelectAll";
            // 
            // bbiSelection
            // 
            this.bbiSelection.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bbiSelection, "bbiSelection");
            this.bbiSelection.Id = 6;
            this.bbiSelection.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiSelection.ImageOptions.ImageIndex")));
            this.bbiSelection.Name = "bbiSelection";
            // 
            // bbiPen
            // 
            this.bbiPen.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bbiPen, "bbiPen");
            this.bbiPen.Id = 7;
            this.bbiPen.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiPen.ImageOptions.ImageIndex")));
            this.bbiPen.Name = "bbiPen";
            // 
            // bbiLine
            // 
            this.bbiLine.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bbiLine, "bbiLine");
            this.bbiLine.Id = 8;
            this.bbiLine.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiLine.ImageOptions.ImageIndex")));
            this.bbiLine.Name = "bbiLine";
            // 
            // bbiPaint
            // 
            this.bbiPaint.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bbiPaint, "bbiPaint");
            this.bbiPaint.Id = 9;
            this.bbiPaint.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiPaint.ImageOptions.ImageIndex")));
            this.bbiPaint.Name = "bbiPaint";
            // 
            // bbiRectangle
            // 
            this.bbiRectangle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bbiRectangle, "bbiRectangle");
            this.bbiRectangle.Id = 10;
            this.bbiRectangle.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiRectangle.ImageOptions.ImageIndex")));
            this.bbiRectangle.Name = "bbiRectangle";
            // 
            // bbiEllipse
            // 
            this.bbiEllipse.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bbiEllipse, "bbiEllipse");
            this.bbiEllipse.Id = 11;
            this.bbiEllipse.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiEllipse.ImageOptions.ImageIndex")));
            this.bbiEllipse.Name = "bbiEllipse";
            // 
            // bbiHorizFlip
            // 
            resources.ApplyResources(this.bbiHorizFlip, "bbiHorizFlip");
            this.bbiHorizFlip.GroupIndex = 1;
            this.bbiHorizFlip.Id = 12;
            this.bbiHorizFlip.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiHorizFlip.ImageOptions.ImageIndex")));
            this.bbiHorizFlip.Name = "bbiHorizFlip";
            // 
            // bbiVertFlip
            // 
            resources.ApplyResources(this.bbiVertFlip, "bbiVertFlip");
            this.bbiVertFlip.GroupIndex = 1;
            this.bbiVertFlip.Id = 13;
            this.bbiVertFlip.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiVertFlip.ImageOptions.ImageIndex")));
            this.bbiVertFlip.Name = "bbiVertFlip";
            // 
            // bbiNegative
            // 
            resources.ApplyResources(this.bbiNegative, "bbiNegative");
            this.bbiNegative.GroupIndex = 1;
            this.bbiNegative.Id = 14;
            this.bbiNegative.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiNegative.ImageOptions.ImageIndex")));
            this.bbiNegative.Name = "bbiNegative";
            // 
            // bbiTransferImage
            // 
            resources.ApplyResources(this.bbiTransferImage, "bbiTransferImage");
            this.bbiTransferImage.Id = 15;
            this.bbiTransferImage.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiTransferImage.ImageOptions.ImageIndex")));
            this.bbiTransferImage.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bbiTransferImage.ImageOptions.LargeImageIndex")));
            this.bbiTransferImage.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T));
            this.bbiTransferImage.Name = "bbiTransferImage";
            // 
            // beiPort
            // 
            resources.ApplyResources(this.beiPort, "beiPort");
            this.beiPort.Edit = this.riComPortCombo;
            this.beiPort.Id = 16;
            this.beiPort.Name = "beiPort";
            // 
            // riComPortCombo
            // 
            resources.ApplyResources(this.riComPortCombo, "riComPortCombo");
            this.riComPortCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riComPortCombo.Buttons"))))});
            this.riComPortCombo.MaxLength = 100;
            this.riComPortCombo.Name = "riComPortCombo";
            this.riComPortCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // beiPasscode
            // 
            resources.ApplyResources(this.beiPasscode, "beiPasscode");
            this.beiPasscode.Edit = this.riPassCode;
            this.beiPasscode.EditValue = "";
            this.beiPasscode.Id = 17;
            this.beiPasscode.Name = "beiPasscode";
            // 
            // riPassCode
            // 
            this.riPassCode.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.riPassCode, "riPassCode");
            this.riPassCode.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.riPassCode.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.riPassCode.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("riPassCode.Mask.AutoComplete")));
            this.riPassCode.Mask.EditMask = resources.GetString("riPassCode.Mask.EditMask");
            this.riPassCode.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("riPassCode.Mask.MaskType")));
            this.riPassCode.MaxLength = 8;
            this.riPassCode.Name = "riPassCode";
            // 
            // beiTransferImage
            // 
            this.beiTransferImage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.beiTransferImage.Edit = this.repositoryItemProgressBar1;
            resources.ApplyResources(this.beiTransferImage, "beiTransferImage");
            this.beiTransferImage.Id = 23;
            this.beiTransferImage.Name = "beiTransferImage";
            this.beiTransferImage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // bsiHint
            // 
            resources.ApplyResources(this.bsiHint, "bsiHint");
            this.bsiHint.Id = 24;
            this.bsiHint.Name = "bsiHint";
            this.bsiHint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bsiCoords
            // 
            this.bsiCoords.Id = 25;
            this.bsiCoords.Name = "bsiCoords";
            // 
            // bsiTransfer
            // 
            this.bsiTransfer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.bsiTransfer, "bsiTransfer");
            this.bsiTransfer.Id = 26;
            this.bsiTransfer.Name = "bsiTransfer";
            this.bsiTransfer.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbiText
            // 
            this.bbiText.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bbiText, "bbiText");
            this.bbiText.Id = 28;
            this.bbiText.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiText.ImageOptions.ImageIndex")));
            this.bbiText.Name = "bbiText";
            // 
            // beiALogo
            // 
            this.beiALogo.AutoHideEdit = false;
            this.beiALogo.Edit = this.riALogo;
            this.beiALogo.EditHeight = 33;
            resources.ApplyResources(this.beiALogo, "beiALogo");
            this.beiALogo.Id = 29;
            this.beiALogo.Name = "beiALogo";
            // 
            // riALogo
            // 
            this.riALogo.AllowFocused = false;
            this.riALogo.Appearance.BackColor = System.Drawing.Color.Green;
            this.riALogo.Appearance.Options.UseBackColor = true;
            this.riALogo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.riALogo.Name = "riALogo";
            this.riALogo.ReadOnly = true;
            this.riALogo.ShowMenu = false;
            // 
            // bbiAbout
            // 
            resources.ApplyResources(this.bbiAbout, "bbiAbout");
            this.bbiAbout.Id = 30;
            this.bbiAbout.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiAbout.ImageOptions.ImageIndex")));
            this.bbiAbout.Name = "bbiAbout";
            // 
            // bbiBGScheme
            // 
            this.bbiBGScheme.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiBGScheme.DropDownEnabled = false;
            this.bbiBGScheme.GroupIndex = 1;
            this.bbiBGScheme.Id = 33;
            this.bbiBGScheme.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiBGScheme.ImageOptions.ImageIndex")));
            this.bbiBGScheme.Name = "bbiBGScheme";
            // 
            // bbiBWScheme
            // 
            this.bbiBWScheme.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiBWScheme.DropDownEnabled = false;
            this.bbiBWScheme.GroupIndex = 1;
            this.bbiBWScheme.Id = 35;
            this.bbiBWScheme.ImageOptions.ImageIndex = ((int)(resources.GetObject("bbiBWScheme.ImageOptions.ImageIndex")));
            this.bbiBWScheme.Name = "bbiBWScheme";
            // 
            // ilImages32
            // 
            this.ilImages32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilImages32.ImageStream")));
            this.ilImages32.TransparentColor = System.Drawing.Color.Transparent;
            this.ilImages32.Images.SetKeyName(0, "Copy.ico");
            this.ilImages32.Images.SetKeyName(1, "Cut.ico");
            this.ilImages32.Images.SetKeyName(2, "Transfer.ico");
            this.ilImages32.Images.SetKeyName(3, "Ellipse.ico");
            this.ilImages32.Images.SetKeyName(4, "Fill.ico");
            this.ilImages32.Images.SetKeyName(5, "Flip horizontal.ico");
            this.ilImages32.Images.SetKeyName(6, "flip vertical.ico");
            this.ilImages32.Images.SetKeyName(7, "Line.ico");
            this.ilImages32.Images.SetKeyName(8, "Neg1.ico");
            this.ilImages32.Images.SetKeyName(9, "Neg2.ico");
            this.ilImages32.Images.SetKeyName(10, "New.ico");
            this.ilImages32.Images.SetKeyName(11, "32 x 32 - Open.ico");
            this.ilImages32.Images.SetKeyName(12, "Paste.ico");
            this.ilImages32.Images.SetKeyName(13, "Pencil.ico");
            this.ilImages32.Images.SetKeyName(14, "Rectangle.ico");
            this.ilImages32.Images.SetKeyName(15, "Redo.ico");
            this.ilImages32.Images.SetKeyName(16, "32 x 32 - Save It.ico");
            this.ilImages32.Images.SetKeyName(17, "Select.ico");
            this.ilImages32.Images.SetKeyName(18, "selection.ico");
            this.ilImages32.Images.SetKeyName(19, "Text.ico");
            this.ilImages32.Images.SetKeyName(20, "Transfer Logo.ico");
            this.ilImages32.Images.SetKeyName(21, "Undo.ico");
            this.ilImages32.Images.SetKeyName(22, "Zoom.ico");
            this.ilImages32.Images.SetKeyName(23, "select all-2.bmp");
            this.ilImages32.Images.SetKeyName(24, "32 x 32 - Save As.ico");
            this.ilImages32.Images.SetKeyName(25, "32 x 32 - Quit.ico");
            // 
            // rpHome
            // 
            this.rpHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgEdit,
            this.rpgDrawing,
            this.rpgCommunication,
            this.rpgPreview});
            this.rpHome.Name = "rpHome";
            resources.ApplyResources(this.rpHome, "rpHome");
            // 
            // rpgEdit
            // 
            this.rpgEdit.ItemLinks.Add(this.bbiPaste);
            this.rpgEdit.ItemLinks.Add(this.bbiCut);
            this.rpgEdit.ItemLinks.Add(this.bbiCopy);
            this.rpgEdit.ItemLinks.Add(this.bbiSelectAll);
            this.rpgEdit.ItemLinks.Add(this.bbiUndo, true);
            this.rpgEdit.ItemLinks.Add(this.bbiRedo);
            this.rpgEdit.Name = "rpgEdit";
            this.rpgEdit.ShowCaptionButton = false;
            this.rpgEdit.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.rpgEdit, "rpgEdit");
            // 
            // rpgDrawing
            // 
            this.rpgDrawing.ItemLinks.Add(this.bbiSelection);
            this.rpgDrawing.ItemLinks.Add(this.bbiPen);
            this.rpgDrawing.ItemLinks.Add(this.bbiLine);
            this.rpgDrawing.ItemLinks.Add(this.bbiPaint);
            this.rpgDrawing.ItemLinks.Add(this.bbiRectangle);
            this.rpgDrawing.ItemLinks.Add(this.bbiEllipse);
            this.rpgDrawing.ItemLinks.Add(this.bbiText);
            this.rpgDrawing.ItemLinks.Add(this.bbiHorizFlip, true);
            this.rpgDrawing.ItemLinks.Add(this.bbiVertFlip);
            this.rpgDrawing.ItemLinks.Add(this.bbiNegative);
            this.rpgDrawing.Name = "rpgDrawing";
            this.rpgDrawing.ShowCaptionButton = false;
            this.rpgDrawing.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.rpgDrawing, "rpgDrawing");
            // 
            // rpgCommunication
            // 
            this.rpgCommunication.ItemLinks.Add(this.bbiTransferImage);
            this.rpgCommunication.ItemLinks.Add(this.beiPasscode);
            this.rpgCommunication.ItemLinks.Add(this.beiPort);
            this.rpgCommunication.Name = "rpgCommunication";
            this.rpgCommunication.ShowCaptionButton = false;
            this.rpgCommunication.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.rpgCommunication, "rpgCommunication");
            // 
            // rpgPreview
            // 
            this.rpgPreview.ItemLinks.Add(this.beiALogo);
            this.rpgPreview.ItemLinks.Add(this.bbiBGScheme, true);
            this.rpgPreview.ItemLinks.Add(this.bbiBWScheme);
            this.rpgPreview.Name = "rpgPreview";
            this.rpgPreview.ShowCaptionButton = false;
            this.rpgPreview.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.rpgPreview, "rpgPreview");
            // 
            // sbrStatus
            // 
            this.sbrStatus.ItemLinks.Add(this.bsiHint);
            this.sbrStatus.ItemLinks.Add(this.bsiCoords);
            this.sbrStatus.ItemLinks.Add(this.bsiTransfer);
            this.sbrStatus.ItemLinks.Add(this.beiTransferImage);
            resources.ApplyResources(this.sbrStatus, "sbrStatus");
            this.sbrStatus.Name = "sbrStatus";
            this.sbrStatus.Ribbon = this.rcMain;
            this.sbrStatus.ShowSizeGrip = false;
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 33;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Sharp";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.pbxZLogo);
            this.panelControl1.Name = "panelControl1";
            // 
            // pbxZLogo
            // 
            resources.ApplyResources(this.pbxZLogo, "pbxZLogo");
            this.pbxZLogo.BackColor = System.Drawing.Color.YellowGreen;
            this.pbxZLogo.Name = "pbxZLogo";
            this.pbxZLogo.TabStop = false;
            // 
            // ViewMain
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ViewMain.Appearance.BackColor2")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.mrufPopupControlContainer);
            this.Controls.Add(this.sbrStatus);
            this.Controls.Add(this.rcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ViewMain";
            this.Ribbon = this.rcMain;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StatusBar = this.sbrStatus;
            ((System.ComponentModel.ISupportInitialize)(this.rcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amAppMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mrufPopupControlContainer)).EndInit();
            this.mrufPopupControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mrufPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riComPortCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPassCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riALogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxZLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Owner of the non-control components disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private DevExpress.XtraBars.Ribbon.RibbonControl rcMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEdit;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarButtonItem bbiCut;
        private DevExpress.XtraBars.BarButtonItem bbiPaste;
        private DevExpress.XtraBars.BarButtonItem bbiCopy;
        private DevExpress.XtraBars.BarButtonItem bbiUndo;
        private DevExpress.XtraBars.BarButtonItem bbiRedo;
        private DevExpress.XtraBars.BarButtonItem bbiSelectAll;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDrawing;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCommunication;
        private DevExpress.XtraBars.BarButtonItem bbiSelection;
        private DevExpress.XtraBars.BarButtonItem bbiPen;
        private DevExpress.XtraBars.BarButtonItem bbiLine;
        private DevExpress.XtraBars.BarButtonItem bbiPaint;
        private DevExpress.XtraBars.BarButtonItem bbiRectangle;
        private DevExpress.XtraBars.BarButtonItem bbiEllipse;
        private DevExpress.XtraBars.BarButtonItem bbiHorizFlip;
        private DevExpress.XtraBars.BarButtonItem bbiVertFlip;
        private DevExpress.XtraBars.BarButtonItem bbiNegative;
        private DevExpress.XtraBars.BarButtonItem bbiTransferImage;
        private DevExpress.XtraBars.BarEditItem beiPort;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riComPortCombo;
        private DevExpress.XtraBars.BarEditItem beiPasscode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riPassCode;
        private DevExpress.XtraBars.BarButtonItem bbiNew;
        private DevExpress.XtraBars.BarButtonItem bbiOpen;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu amAppMain;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPreview;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAs;
        private DevExpress.XtraBars.BarButtonItem bbiExit;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar sbrStatus;
        private DevExpress.XtraBars.BarEditItem beiTransferImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarStaticItem bsiHint;
        private DevExpress.XtraBars.BarStaticItem bsiCoords;
        private DevExpress.XtraBars.BarStaticItem bsiTransfer;
        private DevExpress.XtraBars.BarButtonItem bbiText;
        private DevExpress.XtraBars.BarEditItem beiALogo;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit riALogo;
        private DevExpress.XtraBars.PopupControlContainer mrufPopupControlContainer;
        private DevExpress.XtraEditors.LabelControl mrufHeader;
        private DevExpress.XtraEditors.PanelControl mrufPanel;
        /// <summary>
        /// Assigned as the ribbon's LargeImages; items with a LargeImageIndex draw their large icon
        /// from this list.
        /// </summary>
        private System.Windows.Forms.ImageList ilImages32;
        /// <summary>
        /// Assigned as the ribbon's Images, with Fuchsia treated as transparent when icons are
        /// drawn.
        /// </summary>
        private System.Windows.Forms.ImageList ilImages16;
        private DevExpress.XtraBars.BarButtonItem bbiAbout;
        private DevExpress.XtraBars.BarButtonItem bbiBGScheme;
        private DevExpress.XtraBars.BarButtonItem bbiBWScheme;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        /// <summary>
        /// Sets the "Sharp" skin as the default look for DevExpress controls that do not set their
        /// own.
        /// </summary>
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.PictureBox pbxZLogo;
    }
}
