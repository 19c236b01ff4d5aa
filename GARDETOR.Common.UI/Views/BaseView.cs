/*
 * Base user control for views: it hosts a single fill-docked Janus panel holding a background
 * group box, a command manager with four edge rebars, and open/save dialogs for subclasses. The
 * Load event calls the virtual LoadView, and each command click calls the virtual CommandActivated
 * with the command's key, so subclasses override those two hooks. Subclasses report loading
 * progress by raising LoadingNextStep and LoadingFinished through the protected Do methods.
 */
using Janus.Windows.UI.CommandBars;

namespace GARDETOR.Common.UI.Views
{
    public class BaseView : System.Windows.Forms.UserControl
    {
        #region Fields

        // Attributes
        protected string mCaption;

        protected System.Drawing.Icon mIcon;


        private System.ComponentModel.IContainer components;
        protected Janus.Windows.EditControls.UIGroupBox uiGroupBoxBackground;
        protected System.Windows.Forms.SaveFileDialog saveFileDialog;
        protected System.Windows.Forms.OpenFileDialog openFileDialog;
        protected Janus.Windows.UI.Dock.UIPanelManager panelManager;
        protected Janus.Windows.UI.Dock.UIPanel uiPanelMain;
        protected Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelMainContainer;
        private UIRebar LeftRebar1;
        protected Janus.Windows.UI.CommandBars.UICommandManager commandManager;
        private UIRebar BottomRebar1;
        private UIRebar RightRebar1;
        private UIRebar TopRebar1;
        #endregion

        #region Constructors

        public BaseView() : base()
        {
            InitializeComponent();

        }

        #endregion

        /// <summary>
        /// Get the caption view
        /// </summary>
        public string Caption
        {
            get
            {
                return mCaption;
            }
            set
            {
                mCaption = value;
            }
        }

        /// <summary>
        /// Get the icon view
        /// </summary>
        public System.Drawing.Icon Icon
        {
            get
            {
                return mIcon;
            }
            set
            {
                mIcon = value;
            }
        }

        [System.CLSCompliant(false)]
        public Janus.Windows.UI.CommandBars.UICommandManager CommandManager
        {
            get { return commandManager; }
        }

        #region Methods

        /// <summary>
        /// Overrides this method to add your view bahavior when a command is activated
        /// </summary>
        /// <param name="commandKey"></param>
        /// <remarks></remarks>
        protected virtual void CommandActivated(string commandKey)
        {
        }

        /// <summary>
        /// Overrides this method to add your load code
        /// </summary>
        /// <remarks></remarks>
        protected virtual void LoadView()
        {
        }

        #endregion


        public event ProgressBarNewStepEventHandler LoadingNextStep;

        /// <summary>
        /// Shortcut that always reports step 1 of 2 with the given description.
        /// </summary>
        protected void DoLoadingNextStep(string stepDescription)
        {
            this.DoLoadingNextStep(1, 2, stepDescription);
        }

        protected void DoLoadingNextStep(int currentStep, int numberOfSteps, string stepDescription)
        {
            // With no subscribers, the step is not reported at all.
            if (LoadingNextStep != null)
            {
                LoadingNextStep(this, new ProgressBarNewStepEventArgs(currentStep, numberOfSteps, stepDescription));
            }
        }

        public event ProgressBarNewStepEventHandler LoadingFinished;

        /// <summary>
        /// Reports completion as step 1 of 1 with the default text "Chargement terminé".
        /// </summary>
        protected void DoLoadingFinished()
        {
            this.DoLoadingFinished("Chargement terminé");
        }

        protected void DoLoadingFinished(string stepDescription)
        {
            if (LoadingFinished != null)
            {
                LoadingFinished(this, new ProgressBarNewStepEventArgs(1, 1, stepDescription));
            }
        }

        /// <summary>
        /// Wired to commandManager.CommandClick in InitializeComponent; forwards only the clicked
        /// command's Key.
        /// </summary>
        private void commandManager_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            this.CommandActivated(e.Command.Key);
        }

        private void TemplateView_Load(object sender, System.EventArgs e)
        {
            LoadView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: components are created, put into BeginInit and SuspendLayout,
        /// configured, then ended and resumed. uiPanelMain's Id must equal the Guid passed to
        /// AddDockPanelInfo and AddFloatingPanelInfo, since that Guid is what ties the dock and
        /// floating info to the panel. The rebars and commandManager reference each other, and the
        /// Load and CommandClick handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseView));
            uiGroupBoxBackground = new Janus.Windows.EditControls.UIGroupBox();
            saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            panelManager = new Janus.Windows.UI.Dock.UIPanelManager(components);
            uiPanelMain = new Janus.Windows.UI.Dock.UIPanel();
            uiPanelMainContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            BottomRebar1 = new UIRebar();
            RightRebar1 = new UIRebar();
            LeftRebar1 = new UIRebar();
            TopRebar1 = new UIRebar();
            commandManager = new UICommandManager(components);
            ((System.ComponentModel.ISupportInitialize)(uiGroupBoxBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(uiPanelMain)).BeginInit();
            uiPanelMain.SuspendLayout();
            uiPanelMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(TopRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(commandManager)).BeginInit();
            SuspendLayout();
            // 
            // uiGroupBoxBackground
            // 
            uiGroupBoxBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.PanelInherit;
            uiGroupBoxBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            uiGroupBoxBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            uiGroupBoxBackground.Location = new System.Drawing.Point(0, 0);
            uiGroupBoxBackground.Name = "uiGroupBoxBackground";
            uiGroupBoxBackground.Padding = new System.Windows.Forms.Padding(4);
            uiGroupBoxBackground.Size = new System.Drawing.Size(392, 197);
            uiGroupBoxBackground.TabIndex = 5;
            uiGroupBoxBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.MediumKit;
            // 
            // saveFileDialog
            // 
            saveFileDialog.Title = "Enregistrer ...";
            // 
            // openFileDialog
            // 
            openFileDialog.Title = "Ouvrir ...";
            // 
            // panelManager
            // 
            panelManager.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(196, 218, 250);
            panelManager.ContainerControl = this;
            panelManager.DefaultPanelSettings.AutoHideButtonVisible = false;
            panelManager.DefaultPanelSettings.BorderPanel = false;
            panelManager.DefaultPanelSettings.CaptionVisible = false;
            panelManager.DefaultPanelSettings.CloseButtonVisible = false;
            panelManager.Tag = null;
            uiPanelMain.Id = new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a");
            panelManager.Panels.Add(uiPanelMain);
            // Dock panels
            panelManager.BeginPanelInfo();
            panelManager.AddDockPanelInfo(new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(392, 197), true);
            // Floating panels
            panelManager.AddFloatingPanelInfo(new System.Guid("5b98fc70-1307-45f2-8edc-a750c963761a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            panelManager.EndPanelInfo();
            // 
            // uiPanelMain
            // 
            uiPanelMain.InnerContainer = uiPanelMainContainer;
            uiPanelMain.Location = new System.Drawing.Point(3, 3);
            uiPanelMain.Name = "uiPanelMain";
            uiPanelMain.Size = new System.Drawing.Size(392, 197);
            uiPanelMain.TabIndex = 4;
            // 
            // uiPanelMainContainer
            // 
            uiPanelMainContainer.Controls.Add(uiGroupBoxBackground);
            uiPanelMainContainer.Location = new System.Drawing.Point(0, 0);
            uiPanelMainContainer.Name = "uiPanelMainContainer";
            uiPanelMainContainer.Size = new System.Drawing.Size(392, 197);
            uiPanelMainContainer.TabIndex = 0;
            // 
            // BottomRebar1
            // 
            BottomRebar1.CommandManager = commandManager;
            BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            BottomRebar1.Location = new System.Drawing.Point(0, 203);
            BottomRebar1.Name = "BottomRebar1";
            BottomRebar1.Size = new System.Drawing.Size(398, 0);
            // 
            // RightRebar1
            // 
            RightRebar1.CommandManager = commandManager;
            RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            RightRebar1.Location = new System.Drawing.Point(398, 0);
            RightRebar1.Name = "RightRebar1";
            RightRebar1.Size = new System.Drawing.Size(0, 203);
            // 
            // LeftRebar1
            // 
            LeftRebar1.CommandManager = commandManager;
            LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            LeftRebar1.Location = new System.Drawing.Point(0, 0);
            LeftRebar1.Name = "LeftRebar1";
            LeftRebar1.Size = new System.Drawing.Size(0, 203);
            // 
            // TopRebar1
            // 
            TopRebar1.CommandManager = commandManager;
            TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            TopRebar1.Location = new System.Drawing.Point(0, 0);
            TopRebar1.Name = "TopRebar1";
            TopRebar1.Size = new System.Drawing.Size(398, 0);
            // 
            // commandManager
            // 
            commandManager.BottomRebar = BottomRebar1;
            commandManager.BuiltInTextsData = resources.GetString("commandManager.BuiltInTextsData");
            commandManager.ContainerControl = this;
            commandManager.Id = new System.Guid("1cb08f88-7e99-4e17-a01f-d1b671a72c64");
            commandManager.LeftRebar = LeftRebar1;
            commandManager.RightRebar = RightRebar1;
            commandManager.Tag = null;
            commandManager.TopRebar = TopRebar1;
            commandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(commandManager_CommandClick);
            // 
            // BaseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(uiPanelMain);
            this.Controls.Add(LeftRebar1);
            this.Controls.Add(RightRebar1);
            this.Controls.Add(TopRebar1);
            this.Controls.Add(BottomRebar1);
            this.Name = "BaseView";
            this.Size = new System.Drawing.Size(398, 203);
            Load += new System.EventHandler(this.TemplateView_Load);
            ((System.ComponentModel.ISupportInitialize)(uiGroupBoxBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(uiPanelMain)).EndInit();
            uiPanelMain.ResumeLayout(false);
            uiPanelMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(TopRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(commandManager)).EndInit();
            ResumeLayout(false);
        }
    }
}
