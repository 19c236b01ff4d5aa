namespace GARDETOR.Common.UI.V3
{
    partial class OdealejaugeRatio
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            gaugeControl = new DevExpress.XtraGauges.Win.GaugeControl();
            circularGauge = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            labelComponent1 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            labelComponent2 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            arcScaleRangeBarComponent = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            arcScaleComponent = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            gaugeControl4 = new DevExpress.XtraGauges.Win.GaugeControl();
            circularGauge4 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            labelDescriptif = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            ((System.ComponentModel.ISupportInitialize)circularGauge).BeginInit();
            ((System.ComponentModel.ISupportInitialize)labelComponent1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)labelComponent2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleRangeBarComponent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleComponent).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)circularGauge4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)labelDescriptif).BeginInit();
            SuspendLayout();
            // 
            // gaugeControl
            // 
            gaugeControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gaugeControl.ColorScheme.Color = System.Drawing.Color.FromArgb(255, 128, 0);
            gaugeControl.ColorScheme.TargetElements = DevExpress.XtraGauges.Core.Base.TargetElement.BackgroundLayers;
            gaugeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gaugeControl.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] { circularGauge });
            gaugeControl.Location = new System.Drawing.Point(3, 60);
            gaugeControl.Name = "gaugeControl";
            gaugeControl.Size = new System.Drawing.Size(287, 225);
            gaugeControl.TabIndex = 16;
            // 
            // circularGauge
            // 
            circularGauge.AutoSize = DevExpress.Utils.DefaultBoolean.True;
            circularGauge.Bounds = new System.Drawing.Rectangle(6, 6, 275, 213);
            circularGauge.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] { labelComponent1, labelComponent2 });
            circularGauge.Name = "circularGauge";
            circularGauge.RangeBars.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent[] { arcScaleRangeBarComponent });
            circularGauge.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] { arcScaleComponent });
            // 
            // labelComponent1
            // 
            labelComponent1.AppearanceText.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelComponent1.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Orange");
            labelComponent1.Name = "circularGauge3_Label1";
            labelComponent1.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(205F, 93F);
            labelComponent1.Size = new System.Drawing.SizeF(100F, 40F);
            labelComponent1.Text = "95";
            labelComponent1.ZOrder = -1001;
            // 
            // labelComponent2
            // 
            labelComponent2.AppearanceText.Font = new System.Drawing.Font("Tahoma", 55F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelComponent2.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Orange");
            labelComponent2.Name = "labelComponent1Copy0";
            labelComponent2.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(120F, 125F);
            labelComponent2.Size = new System.Drawing.SizeF(150F, 40F);
            labelComponent2.Text = "200";
            labelComponent2.ZOrder = -1001;
            // 
            // arcScaleRangeBarComponent
            // 
            arcScaleRangeBarComponent.AppearanceRangeBar.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#FF8000");
            arcScaleRangeBarComponent.ArcScale = arcScaleComponent;
            arcScaleRangeBarComponent.Name = "circularGauge3_RangeBar2";
            arcScaleRangeBarComponent.RoundedCaps = true;
            arcScaleRangeBarComponent.ShowBackground = true;
            arcScaleRangeBarComponent.StartOffset = 79F;
            arcScaleRangeBarComponent.ZOrder = -10;
            // 
            // arcScaleComponent
            // 
            arcScaleComponent.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            arcScaleComponent.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            arcScaleComponent.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            arcScaleComponent.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            arcScaleComponent.AppearanceTickmarkText.Font = new System.Drawing.Font("Tahoma", 8.5F);
            arcScaleComponent.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#484E5A");
            arcScaleComponent.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            arcScaleComponent.EndAngle = -45F;
            arcScaleComponent.MajorTickCount = 0;
            arcScaleComponent.MajorTickmark.FormatString = "{0:F0}";
            arcScaleComponent.MajorTickmark.ShapeOffset = -14F;
            arcScaleComponent.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.BarType7;
            arcScaleComponent.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.Auto;
            arcScaleComponent.MaxValue = 100F;
            arcScaleComponent.MinorTickCount = 0;
            arcScaleComponent.MinorTickmark.ShapeOffset = -7F;
            arcScaleComponent.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.BarType8;
            arcScaleComponent.Name = "scale1";
            arcScaleComponent.StartAngle = -270F;
            arcScaleComponent.Value = 40F;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(gaugeControl4, 0, 0);
            tableLayoutPanel1.Controls.Add(gaugeControl, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            tableLayoutPanel1.Size = new System.Drawing.Size(293, 288);
            tableLayoutPanel1.TabIndex = 17;
            // 
            // gaugeControl4
            // 
            gaugeControl4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            gaugeControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gaugeControl4.ColorScheme.Color = System.Drawing.Color.FromArgb(255, 128, 0);
            gaugeControl4.ColorScheme.TargetElements = DevExpress.XtraGauges.Core.Base.TargetElement.BackgroundLayers | DevExpress.XtraGauges.Core.Base.TargetElement.Tickmarks | DevExpress.XtraGauges.Core.Base.TargetElement.Ranges;
            gaugeControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            gaugeControl4.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] { circularGauge4 });
            gaugeControl4.Location = new System.Drawing.Point(3, 3);
            gaugeControl4.Name = "gaugeControl4";
            gaugeControl4.Size = new System.Drawing.Size(287, 51);
            gaugeControl4.TabIndex = 19;
            // 
            // circularGauge4
            // 
            circularGauge4.AutoSize = DevExpress.Utils.DefaultBoolean.True;
            circularGauge4.Bounds = new System.Drawing.Rectangle(6, 6, 275, 39);
            circularGauge4.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] { labelDescriptif });
            circularGauge4.Name = "circularGauge4";
            // 
            // labelDescriptif
            // 
            labelDescriptif.AppearanceText.Font = new System.Drawing.Font("Calibri", 22F, System.Drawing.FontStyle.Bold);
            labelDescriptif.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:#116CAD");
            labelDescriptif.Name = "circularGauge3_Label1";
            labelDescriptif.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(137F, 135F);
            labelDescriptif.Size = new System.Drawing.SizeF(450F, 50F);
            labelDescriptif.Text = "Nombre de salariés mobilisés";
            labelDescriptif.ZOrder = -100;
            // 
            // OdealejaugeRatio
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(tableLayoutPanel1);
            Name = "OdealejaugeRatio";
            Size = new System.Drawing.Size(293, 288);
            ((System.ComponentModel.ISupportInitialize)circularGauge).EndInit();
            ((System.ComponentModel.ISupportInitialize)labelComponent1).EndInit();
            ((System.ComponentModel.ISupportInitialize)labelComponent2).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleRangeBarComponent).EndInit();
            ((System.ComponentModel.ISupportInitialize)arcScaleComponent).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)circularGauge4).EndInit();
            ((System.ComponentModel.ISupportInitialize)labelDescriptif).EndInit();
            ResumeLayout(false);
        }

        #endregion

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
    }
}
