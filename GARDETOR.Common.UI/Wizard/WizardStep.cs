/*
 * Base control for one page of Wizard. Subclasses override the empty virtual hooks, which Wizard
 * calls as it moves between steps. Leaving forward calls ValidateUI and BindBO, leaving backward
 * calls BindBO when allowed, arriving calls BindUI, and InitStepsSuivants or InitStepPrecedent run
 * when DynamicLoadSteps is on. Description becomes the wizard title and ShortDescription becomes
 * the step's label in the list.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GARDETOR.Common.UI.Wizard
{
    public partial class WizardStep : UserControl
    {
        private bool mInitialisation;
        private Wizard _wizard;
        private string _description;
        private string _shortDescription;
        /// <summary>
        /// When false, Wizard calls neither BindUI nor BindBO for this step, though ValidateUI
        /// still runs on forward moves.
        /// </summary>
        private bool _autoBindOnMove = true;
        /// <summary>
        /// Affects only backward moves, and only when AutoBindOnMove is also true.
        /// </summary>
        private bool _BindBOPrecedentActivate = true;
        /// <summary>
        /// When false, the Previous button is hidden while this step is shown.
        /// </summary>
        private bool _previous = true;

        public WizardStep()
        {
            InitializeComponent();
        }

        protected bool Initialisation
        {
            get
            {
                return this.mInitialisation;
            }
            set
            {
                this.mInitialisation = value;
            }
        }

        public bool AutoBindOnMove
        {
            get
            {
                return _autoBindOnMove;
            }
            set
            {
                _autoBindOnMove = value;
            }
        }

        public bool BindBOPrecedentActivate
        {
            get
            {
                return _BindBOPrecedentActivate;
            }
            set
            {
                _BindBOPrecedentActivate = value;
            }
        }

        /// <summary>
        /// Set by Wizard.AddWizardStep.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Wizard Wizard
        {
            get
            {
                return _wizard;
            }
            set
            {
                _wizard = value;
            }
        }

        public virtual void BindBO()
        {

        }

        public virtual void BindUI()
        {
            // The flag is set and cleared at once, so it reads false after this base call.
            this.Initialisation = true;
            this.Initialisation = false;
        }

        public virtual void ValidateUI()
        {

        }

        public virtual void InitStepsSuivants()
        {

        }
        public virtual void InitStepPrecedent()
        {

        }

        /// <summary>
        /// Copied into the wizard's title bar each time this step is shown.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Read once per step by ShowStep to build the side label. GetNextStep and GetPrevStep also
        /// use it to match labels after steps were removed.
        /// </summary>
        public string ShortDescription
        {
            get
            {
                return _shortDescription;
            }
            set
            {
                _shortDescription = value;
            }
        }

        public bool Previous
        {
            get
            {
                return _previous;
            }
            set
            {
                _previous = value;
            }
        }
    }
}
