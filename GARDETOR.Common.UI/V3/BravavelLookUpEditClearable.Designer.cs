namespace GARDETOR.Common.UI.V3
{
    partial class BravavelLookUpEditClearable
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lookUpEditClearable = new DevExpress.XtraEditors.LookUpEdit();
            this.pictureEditClearLookUpEdit = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditClearable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditClearLookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEditClearable
            // 
            this.lookUpEditClearable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookUpEditClearable.Location = new System.Drawing.Point(0, 0);
            this.lookUpEditClearable.Name = "lookUpEditClearable";
            this.lookUpEditClearable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditClearable.Size = new System.Drawing.Size(435, 20);
            this.lookUpEditClearable.TabIndex = 0;
            // 
            // pictureEditClearLookUpEdit
            // 
            this.pictureEditClearLookUpEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureEditClearLookUpEdit.Location = new System.Drawing.Point(435, 0);
            this.pictureEditClearLookUpEdit.Name = "pictureEditClearLookUpEdit";
            this.pictureEditClearLookUpEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEditClearLookUpEdit.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditClearLookUpEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditClearLookUpEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEditClearLookUpEdit.Size = new System.Drawing.Size(22, 22);
            this.pictureEditClearLookUpEdit.TabIndex = 72;
            this.pictureEditClearLookUpEdit.Click += new System.EventHandler(this.pictureEditClearLookUpEdit_Click);
            this.pictureEditClearLookUpEdit.DoubleClick += new System.EventHandler(this.pictureEditClearLookUpEdit_Click);
            // 
            // BravavelLookUpEditClearable
            // 
            this.Controls.Add(this.lookUpEditClearable);
            this.Controls.Add(this.pictureEditClearLookUpEdit);
            this.Name = "BravavelLookUpEditClearable";
            this.Size = new System.Drawing.Size(457, 22);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditClearable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditClearLookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent1;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent2;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl4;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge4;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelDescriptif;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public DevExpress.XtraEditors.LookUpEdit lookUpEditClearable;
        public DevExpress.XtraEditors.PictureEdit pictureEditClearLookUpEdit;
    }
}
