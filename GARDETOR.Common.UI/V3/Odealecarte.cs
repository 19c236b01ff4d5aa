/*
 * Shows a caption and a large value as text labels on a DevExpress gauge that fills the user
 * control, and exposes the text, brush and font of both labels as designer properties under
 * "Configuration". The gauge and its labels are created in InitializeComponent, which runs from
 * the Initialize override, and every property reads or writes those labels directly.
 */
namespace GARDETOR.Common.UI.V3
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public class Odealecarte : BravavelUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl4;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge5;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelTexte;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelValeur;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge1;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent1;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent2;

        public Odealecarte()
        {
        }

        public Odealecarte(System.ComponentModel.IContainer container) : base(container)
        {
        }

        /// <summary>
        /// The gauge and labels are created before the base class's Initialize runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// LabelText and LabelValeur pass straight through to the label text, so they need the
        /// labels that Initialize creates and would hit a null label if used before it.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Le texte du milieu à modifier.")]
        public string LabelText
        {
            get { return this.labelTexte.Text; }
            set { this.labelTexte.Text = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Le texte du milieu à modifier.")]
        public string LabelValeur
        {
            get { return this.labelValeur.Text; }
            set { this.labelValeur.Text = value; }
        }


        /// <summary>
        /// The getter casts the brush back to SolidBrushObject; the cast succeeds while the brush
        /// comes from InitializeComponent or this setter, both of which use SolidBrushObject, and
        /// any other brush type would throw InvalidCastException.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("La couleur de la valeur à modifier.")]
        public SolidBrushObject CouleurValeur
        {
            get { return (SolidBrushObject)this.labelValeur.AppearanceText.TextBrush; }
            set
            {
                this.labelValeur.AppearanceText.TextBrush = value;
            }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Le style de la valeur à modifier.")]
        public System.Drawing.Font StyleValeur
        {
            get { return this.labelValeur.AppearanceText.Font; }
            set
            {
                this.labelValeur.AppearanceText.Font = value;
            }
        }



        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("La couleur de la valeur à modifier.")]
        public SolidBrushObject CouleurTexte
        {
            get { return (SolidBrushObject)this.labelTexte.AppearanceText.TextBrush; }
            set
            {
                this.labelTexte.AppearanceText.TextBrush = value;
            }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Le style de la valeur à modifier.")]
        public System.Drawing.Font StyleTexte
        {
            get { return this.labelTexte.AppearanceText.Font; }
            set
            {
                this.labelTexte.AppearanceText.Font = value;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds gaugeControl4, docked to fill the control, and places labelTexte (16-pixel black
        /// caption) and labelValeur (40-pixel orange value) on circularGauge5; the
        /// BeginInit/EndInit pairs and SuspendLayout/ResumeLayout(false) hold back property updates
        /// and layout until every setting is in place.
        /// </summary>
        private void InitializeComponent()
        {
            this.gaugeControl4 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.circularGauge5 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            this.labelTexte = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelValeur = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.circularGauge1 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            this.labelComponent1 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelComponent2 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTexte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelValeur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).BeginInit();
            this.SuspendLayout();
            // 
            // gaugeControl4
            // 
            this.gaugeControl4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gaugeControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gaugeControl4.ColorScheme.Color = System.Drawing.Color.FromArgb(255, 128, 0);
            this.gaugeControl4.ColorScheme.TargetElements = ((DevExpress.XtraGauges.Core.Base.TargetElement)(((DevExpress.XtraGauges.Core.Base.TargetElement.ImageIndicator | DevExpress.XtraGauges.Core.Base.TargetElement.RangeBar) | DevExpress.XtraGauges.Core.Base.TargetElement.Label)));
            this.gaugeControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl4.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.circularGauge5});
            this.gaugeControl4.Location = new System.Drawing.Point(0, 0);
            this.gaugeControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gaugeControl4.Name = "gaugeControl4";
            this.gaugeControl4.Size = new System.Drawing.Size(579, 108);
            this.gaugeControl4.TabIndex = 17;
            // 
            // circularGauge5
            // 
            this.circularGauge5.AutoSize = DevExpress.Utils.DefaultBoolean.True;
            this.circularGauge5.Bounds = new System.Drawing.Rectangle(6, 6, 567, 96);
            this.circularGauge5.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            this.labelTexte,
            this.labelValeur});
            this.circularGauge5.Name = "circularGauge5";
            // 
            // labelTexte
            // 
            this.labelTexte.AppearanceText.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTexte.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
            this.labelTexte.Name = "circularGauge3_Label1";
            this.labelTexte.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(137F, 135F);
            this.labelTexte.Size = new System.Drawing.SizeF(300F, 40F);
            this.labelTexte.Text = "intervention prévue aujourd'hui";
            this.labelTexte.ZOrder = -100;
            // 
            // labelValeur
            // 
            this.labelValeur.AppearanceText.Font = new System.Drawing.Font("Calibri", 40F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelValeur.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Orange");
            this.labelValeur.Name = "labelComponent1Copy0";
            this.labelValeur.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(137.5F, 100F);
            this.labelValeur.Size = new System.Drawing.SizeF(600F, 100F);
            this.labelValeur.Text = "300 interventions / 111111 heures";
            this.labelValeur.ZOrder = -1001;
            // 
            // circularGauge1
            // 
            this.circularGauge1.AutoSize = DevExpress.Utils.DefaultBoolean.True;
            this.circularGauge1.Bounds = new System.Drawing.Rectangle(6, 6, 462, 180);
            this.circularGauge1.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            this.labelComponent1,
            this.labelComponent2});
            this.circularGauge1.Name = "circularGauge1";
            // 
            // labelComponent1
            // 
            this.labelComponent1.AppearanceText.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent1.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
            this.labelComponent1.Name = "circularGauge3_Label1";
            this.labelComponent1.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(137F, 135F);
            this.labelComponent1.Size = new System.Drawing.SizeF(280F, 40F);
            this.labelComponent1.Text = "intervention prévue aujourd'hui";
            this.labelComponent1.ZOrder = -100;
            // 
            // labelComponent2
            // 
            this.labelComponent2.AppearanceText.Font = new System.Drawing.Font("Calibri", 60F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelComponent2.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Orange");
            this.labelComponent2.Name = "labelComponent1Copy0";
            this.labelComponent2.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(137.5F, 100F);
            this.labelComponent2.Size = new System.Drawing.SizeF(150F, 40F);
            this.labelComponent2.Text = "200";
            this.labelComponent2.ZOrder = -1001;
            // 
            // Odealecarte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gaugeControl4);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Odealecarte";
            this.Size = new System.Drawing.Size(579, 108);
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTexte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelValeur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
