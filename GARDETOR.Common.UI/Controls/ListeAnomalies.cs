/*
 * Shows a list of anomalies in a grid with an icon column and a message column, and decides
 * whether the user may go on. The constructor that takes anomalies copies them, can sort them,
 * binds them to the grid, and disables Continue once any anomaly reaches the given criticity
 * threshold. ConfigurationGrid builds the columns after InitializeComponent.
 * CustomUnboundColumnData then fills the icon column from the image list on demand. Continue and
 * Cancel close the dialog with OK and Cancel, while Print and Export hand off to the grid view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using VirtualDiscount.DesktopInterface.Utils;
using Janus.Windows.GridEX.Export;
using System.Drawing;
using GARDETOR.Common.UI.V3.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.DXErrorProvider;

namespace GARDETOR.Common.UI.Controls
{
    public class ListeAnomalies : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraEditors.SimpleButton uiButtonAnnuler;
        private DevExpress.XtraEditors.SimpleButton uiButtonContinuer;
        private DevExpress.XtraEditors.GroupControl uiGroupBox1;
        private SimpleButton uiButtonPrint;
        private Janus.Windows.GridEX.GridEXPrintDocument gridEXPrintDocument;
        private Janus.Windows.GridEX.Export.GridEXExporter gridEXExporter;
        private XtraSaveFileDialog saveFileDialog;
        private SimpleButton uiButtonExporter;
        private BravavelGridControl bravavelGridControl;
        private BravavelGridView bravavelGridView;

        /// <summary>
        /// The grid gets no data source here, and the message keeps its designer text.
        /// </summary>
        public ListeAnomalies()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates bravavelGridView.
            ConfigurationGrid();
        }

        /// <summary>
        /// Cancel returns DialogResult.Cancel when clicked, so hiding it removes that way out of
        /// the dialog.
        /// </summary>
        public bool DisplayButtonCancel
        {
            get { return this.uiButtonAnnuler.Visible; }
            set { this.uiButtonAnnuler.Visible = value; }
        }

        /// <summary>
        /// Only the caption changes, and the button still returns DialogResult.OK.
        /// </summary>
        public string ButtonOKText
        {
            get { return this.uiButtonContinuer.Text; }
            set { this.uiButtonContinuer.Text = value; }
        }

        /// <summary>
        /// bTri defaults to true, so callers get a sorted list unless they pass false. A null
        /// threshold skips the blocking check entirely.
        /// </summary>
        public ListeAnomalies(IEnumerable<Anomaly> anomalies, Anomaly.eCriticity? continueThreshLevel, bool bTri= true)
        {
            InitializeComponent();
            ConfigurationGrid();

            // The input is copied, so sorting never reorders the caller's collection.
            List<Anomaly> listAnomaly = new List<Anomaly>(anomalies);
            if (bTri)
            {
                // The order comes from Anomaly's own comparison. With bTri false, the input order
                // is kept.
                listAnomaly.Sort();
            }
            // The grid shows the copy, so rows appear in the sorted order when bTri is true.
            this.bravavelGridControl.DataSource = listAnomaly;
            // This replaces the designer's label text, and the blocking branch below may replace
            // it again.
            this.labelMsg.Text = "Les anomalies suivantes ont été trouvées :";
            // With no threshold, Continue always stays enabled, whatever the anomalies.
            if (continueThreshLevel.HasValue && anomalies != null)
            {
                // This scans the caller's sequence rather than the sorted copy. The result is the
                // same, because order does not matter for the threshold test.
                foreach (Anomaly anomaly in anomalies)
                {
                    // Criticity is compared by enum value, so the declaration order of eCriticity
                    // decides which levels block. The first match is enough, which is why the loop
                    // stops there.
                    if (anomaly.Criticity >= continueThreshLevel.Value)
                    {
                        // With Continue disabled, the user has no OK button to click, so only
                        // Cancel or closing the window remain.
                        this.uiButtonContinuer.Enabled = false;
                        this.labelMsg.Text = "Des anomalies bloquantes ont été trouvées (l'opération ne peut pas se poursuivre) :";
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// DefaultConfig runs first so the settings below take effect over whatever it applies.
        /// </summary>
        private void ConfigurationGrid()
        {
            bravavelGridView.DefaultConfig();
            // Without auto width, the 400-pixel minimum on Message scrolls horizontally instead of
            // being squeezed.
            bravavelGridView.OptionsView.ColumnAutoWidth = false;
            bravavelGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;

            // Criticite is unbound and gets its image from CustomUnboundColumnData. Message is
            // bound to Description.
            bravavelGridView.AddColumnImage("Criticité", "Criticite", DevExpress.Data.UnboundColumnType.Object , true, true).MinWidth = 50;
            bravavelGridView.AddColumn("Message", "Description", DevExpress.Data.UnboundColumnType.Bound, true, true).MinWidth = 400;
        }

        /// <summary>
        /// The grid raises this for each cell of an unbound column. Only Criticite is handled here,
        /// and the image chosen depends solely on the row's Criticity.
        /// </summary>
        private void bravavelGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "Criticite")
            {
                // Each row is an Anomaly from the list bound in the constructor.
                Anomaly anomaly = e.Row as Anomaly;
                switch (anomaly.Criticity)
                {
                    // These indices follow the SetKeyName order in InitializeComponent: 0 Info1, 1
                    // Warning, 2 Critical, 3 Error, 4 none. Reordering the image list changes
                    // every icon.
                    case Anomaly.eCriticity.Debug: e.Value = imageList.Images[4]; break;
                    case Anomaly.eCriticity.Info: e.Value = imageList.Images[0]; break;

                    // Warning, Notice and Blocking share the Warning icon. A level not listed here
                    // leaves the cell empty.
                    case Anomaly.eCriticity.Warning: e.Value = imageList.Images[1]; break;
                    case Anomaly.eCriticity.Notice: e.Value = imageList.Images[1]; break;
                    case Anomaly.eCriticity.Blocking: e.Value = imageList.Images[1]; break;

                    case Anomaly.eCriticity.Critical: e.Value = imageList.Images[2]; break;
                    case Anomaly.eCriticity.Error: e.Value = imageList.Images[3]; break;
                }
            }
        }

        /// <summary>
        /// Permet d'afficher le la boite à dialogue pour l'impression.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiButtonPrint_Click(object sender, EventArgs e)
        {
            // Printing is handled by the grid view's own PrintDialog.
            this.bravavelGridView.PrintDialog();
        }

        private void uiButtonExporter_Click(object sender, EventArgs e)
        {
            // Export is handled entirely by the grid view's ExportExcel, called with both flags
            // false.
            bravavelGridView.ExportExcel(false, false);
        }

        /// <summary>
        /// Méthode de Dispose 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list, save dialog and exporter that were created with it.
            // The child controls are disposed through base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le concepteur de Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeAnomalies));
            this.labelMsg = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.uiButtonAnnuler = new DevExpress.XtraEditors.SimpleButton();
            this.uiButtonContinuer = new DevExpress.XtraEditors.SimpleButton();
            this.uiGroupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.bravavelGridControl = new GARDETOR.Common.UI.V3.Grid.BravavelGridControl();
            this.bravavelGridView = new GARDETOR.Common.UI.V3.Grid.BravavelGridView();
            this.uiButtonExporter = new DevExpress.XtraEditors.SimpleButton();
            this.uiButtonPrint = new DevExpress.XtraEditors.SimpleButton();
            this.saveFileDialog = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
            this.gridEXPrintDocument = new Janus.Windows.GridEX.GridEXPrintDocument();
            this.gridEXExporter = new Janus.Windows.GridEX.Export.GridEXExporter(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bravavelGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bravavelGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            this.labelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMsg.BackColor = System.Drawing.Color.Transparent;
            this.labelMsg.Location = new System.Drawing.Point(12, 9);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(582, 22);
            this.labelMsg.TabIndex = 0;
            this.labelMsg.Text = "Les anomalies suivantes ont été identifiées :";
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Info1.ico");
            this.imageList.Images.SetKeyName(1, "Warning.ico");
            this.imageList.Images.SetKeyName(2, "Critical.ico");
            this.imageList.Images.SetKeyName(3, "Error.ico");
            this.imageList.Images.SetKeyName(4, "none.bmp");
            // 
            // uiButtonAnnuler
            // 
            this.uiButtonAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uiButtonAnnuler.Location = new System.Drawing.Point(430, 345);
            this.uiButtonAnnuler.Name = "uiButtonAnnuler";
            this.uiButtonAnnuler.Size = new System.Drawing.Size(79, 23);
            this.uiButtonAnnuler.TabIndex = 1;
            this.uiButtonAnnuler.Text = "Annuler";
            // 
            // uiButtonContinuer
            // 
            this.uiButtonContinuer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonContinuer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.uiButtonContinuer.Location = new System.Drawing.Point(515, 345);
            this.uiButtonContinuer.Name = "uiButtonContinuer";
            this.uiButtonContinuer.Size = new System.Drawing.Size(79, 23);
            this.uiButtonContinuer.TabIndex = 2;
            this.uiButtonContinuer.Text = "Continuer";
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.bravavelGridControl);
            this.uiGroupBox1.Controls.Add(this.uiButtonExporter);
            this.uiGroupBox1.Controls.Add(this.uiButtonPrint);
            this.uiGroupBox1.Controls.Add(this.labelMsg);
            this.uiGroupBox1.Controls.Add(this.uiButtonAnnuler);
            this.uiGroupBox1.Controls.Add(this.uiButtonContinuer);
            this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Padding = new System.Windows.Forms.Padding(8);
            this.uiGroupBox1.ShowCaption = false;
            this.uiGroupBox1.Size = new System.Drawing.Size(606, 378);
            this.uiGroupBox1.TabIndex = 3;
            // 
            // bravavelGridControl
            // 
            this.bravavelGridControl.Location = new System.Drawing.Point(11, 43);
            this.bravavelGridControl.MainView = this.bravavelGridView;
            this.bravavelGridControl.Name = "bravavelGridControl";
            this.bravavelGridControl.Size = new System.Drawing.Size(583, 283);
            this.bravavelGridControl.TabIndex = 5;
            this.bravavelGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bravavelGridView});
            // 
            // bravavelGridView
            // 
            this.bravavelGridView.GridControl = this.bravavelGridControl;
            this.bravavelGridView.Name = "bravavelGridView";
            this.bravavelGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.bravavelGridView_CustomUnboundColumnData);
            // 
            // uiButtonExporter
            // 
            this.uiButtonExporter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiButtonExporter.Location = new System.Drawing.Point(96, 345);
            this.uiButtonExporter.Name = "uiButtonExporter";
            this.uiButtonExporter.Size = new System.Drawing.Size(183, 23);
            this.uiButtonExporter.TabIndex = 4;
            this.uiButtonExporter.Text = "Exporter la liste des anomalies";
            this.uiButtonExporter.Click += new System.EventHandler(this.uiButtonExporter_Click);
            // 
            // uiButtonPrint
            // 
            this.uiButtonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiButtonPrint.Location = new System.Drawing.Point(11, 345);
            this.uiButtonPrint.Name = "uiButtonPrint";
            this.uiButtonPrint.Size = new System.Drawing.Size(79, 23);
            this.uiButtonPrint.TabIndex = 3;
            this.uiButtonPrint.Text = "Imprimer";
            this.uiButtonPrint.Click += new System.EventHandler(this.uiButtonPrint_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "anomalies.xls";
            this.saveFileDialog.Title = "Enregistrer sous ...";
            // 
            // gridEXPrintDocument
            // 
            this.gridEXPrintDocument.DocumentName = "Liste des anomalies";
            // 
            // gridEXExporter
            // 
            this.gridEXExporter.SheetName = "Anomalies";
            // 
            // ListeAnomalies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 378);
            this.Controls.Add(this.uiGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ListeAnomalies";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Anomalies";
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bravavelGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bravavelGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
