/*
 * Wraps a designer-built gauge layout: a short upper gauge showing only a descriptive label, and a
 * larger lower circular gauge with an arc scale, a range bar bound to that scale, and two text
 * labels. Each public property reads or writes one of those inner components directly, with no
 * checks of its own. The inner fields stay null until InitializeComponent runs from Initialize, so
 * property access before that would reach null fields.
 */
using System.Drawing;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Win.Gauges.Circular;

namespace GARDETOR.Common.UI.V3
{
    public partial class OdealejaugeRatio : BravavelUserControl
    {
        /// <summary>
        /// Adds no setup of its own; the child components are only created when Initialize runs.
        /// </summary>
        public OdealejaugeRatio()
        {
        }

        /// <summary>
        /// Passes the container to the base class and, like the parameterless overload, builds
        /// nothing itself.
        /// </summary>
        public OdealejaugeRatio(System.ComponentModel.IContainer container) : base(container)
        {
        }

        protected override void Initialize()
        {
            // Builds the child components before base.Initialize, so they already exist when the
            // base initialization runs.
            InitializeComponent();
            base.Initialize();
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie la couleur d'arrière plan du composant.")]
        public override Color BackColor
        {
            // Only the lower gaugeControl changes; the upper gaugeControl4 and the control's own
            // base BackColor are left as they are.
            get { return gaugeControl.BackColor; }
            set { gaugeControl.BackColor = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Retourne le ColorScheme du composant.")]
        public DevExpress.XtraGauges.Core.Base.ColorScheme ColorScheme
        {
            // Returns the lower gauge's live scheme, so changes apply at once; gaugeControl4 keeps
            // its own scheme, which also targets tickmarks and ranges.
            get { return gaugeControl.ColorScheme; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie le label descriptif de la jauge")]
        public string LabelDescription
        {
            get { return labelDescriptif.Text; }
            set { labelDescriptif.Text = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie l'emplacement du composants")]
        public Rectangle BoundsGauge
        {
            // The designer sets (6, 6, 275, 213) inside a 287 x 225 host, with AutoSize enabled on
            // the gauge.
            get { return circularGauge.Bounds; }
            set { circularGauge.Bounds = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie la valeur courante de la jauge.")]
        public float ScaleValue
        {
            // The range bar is tied to arcScaleComponent, so its fill follows this value; the text
            // labels do not follow it. The designer sets 40 on a scale whose maximum is 100.
            get { return arcScaleComponent.Value; }
            set { arcScaleComponent.Value = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Active ou désactive l'animation.")]
        public bool ScaleEnableAnimation
        {
            get { return arcScaleComponent.EnableAnimation; }
            set { arcScaleComponent.EnableAnimation = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie la valeur minimum de la jauge.")]
        public float ScaleMinValue
        {
            // Minimum and maximum are set separately, and nothing here checks that the minimum
            // stays below the maximum.
            get {return arcScaleComponent.MinValue;}
            set{arcScaleComponent.MinValue = value;}
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie la valeur maximum de la jauge.")]
        public float ScaleMaxValue
        {
            get{return arcScaleComponent.MaxValue;}
            set{arcScaleComponent.MaxValue = value;}
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie l'angle de départ de la jauge.")]
        public float ScaleStartAngle
        {
            // With the designer values of -270 for the start and -45 for the end, the arc spans
            // 225 degrees.
            get{return arcScaleComponent.StartAngle;}
            set{arcScaleComponent.StartAngle = value;}
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie l'angle d'arrivée de la jauge.")]
        public float ScaleEndAngle
        {
            get{return arcScaleComponent.EndAngle;}
            set{arcScaleComponent.EndAngle = value;}
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Modifie la couleur de la jauge")]
        public BrushObject ScaleContentBrush
        {
            get
            {
                // This is the range bar's fill, #FF8000 in the designer, not the color of the
                // scale's tickmarks.
                return arcScaleRangeBarComponent.AppearanceRangeBar.ContentBrush;
            }
            set
            {
                arcScaleRangeBarComponent.AppearanceRangeBar.ContentBrush = value;
            }

        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Change le texte du milieu.")]
        public string LabelMilieuText
        {
            // The middle label is labelComponent2, the larger 55 px text; its text must be set by
            // the caller, since ScaleValue does not update it.
            get { return labelComponent2.Text; }
            set { labelComponent2.Text = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Change la couleur du label milieu.")]
        public SolidBrushObject CouleurLabelMilieu
        {
            // The cast throws InvalidCastException if the label holds a BrushObject that is not a
            // SolidBrushObject.
            get { return (SolidBrushObject)labelComponent2.AppearanceText.TextBrush; }
            set { labelComponent2.AppearanceText.TextBrush = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Change le style du label milieu.")]
        public System.Drawing.Font StyleLabelMilieu
        {
            get { return labelComponent2.AppearanceText.Font; }
            set { labelComponent2.AppearanceText.Font = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Change la couleur du label haut.")]
        public SolidBrushObject CouleurLabelHaut
        {
            // The top label is labelComponent1, the 24 px text; the same cast rule applies to its
            // brush.
            get { return (SolidBrushObject)labelComponent1.AppearanceText.TextBrush; }
            set { labelComponent1.AppearanceText.TextBrush = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Change le style du label haut.")]
        public System.Drawing.Font StyleLabelHaut
        {
            get { return labelComponent1.AppearanceText.Font; }
            set { labelComponent1.AppearanceText.Font = value; }
        }

        [System.ComponentModel.Category("Configuration")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Change le texte du haut.")]
        public string LabelHautText
        {
            // Set separately from LabelMilieuText; neither label is derived from the other or from
            // the scale.
            get { return labelComponent1.Text; }
            set { labelComponent1.Text = value; }
        }
    }
}
