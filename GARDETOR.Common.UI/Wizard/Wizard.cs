/*
 * Runs a form that pages through a list of WizardStep controls, showing one at a time inside
 * PanelStage beside a list of step labels built once on load. Wizard_Load builds the labels and
 * shows the first step. The Next and Previous buttons call LoadStep, which validates and binds the
 * step being left, moves CurrentStep through GetNextStep or GetPrevStep while skipping disabled
 * steps, then binds and shows the new step. CurrentStep indexes both _stages and the labels in
 * panelSteps. Exceptions from step hooks are shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GARDETOR.Common.UI.Wizard
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// When true, leaving a step also calls that step's InitStepsSuivants or InitStepPrecedent.
        /// </summary>
        bool _dynamicLoadSteps = false;
        protected object mEntity;
        protected object mEntity2;
        WizardStep mCurrentStage;
        /// <summary>
        /// Both fonts are created in ShowStep and stay null until the form has loaded.
        /// </summary>
        Font funbold, fbold;
        /// <summary>
        /// Index into both _stages and panelSteps.Controls. It starts at 0 and is set by LoadStep.
        /// </summary>
        int mcurrentstep;

        // Déclaration du mode du Wizard
        private enum eModeWizard
        {
            Initial,      // Initialisation du Wizard
            Suivant,      // Validation de l'étape saisie et incrémente le pointeur sur l'étape attendue
            Precedent,    // Validation de l'étape saisie et décrémente le pointeur sur l'étape attendue
            Fin,          // On passe en mode Fin
        }

        public Wizard()
        {
            InitializeComponent();
        }

        public Wizard(int width, int height)
            : this()
        {
            // The designer's MaximumSize of 800x475 still applies, so larger values are clamped by
            // the form.
            this.Size = new System.Drawing.Size(width, height);
        }

        public bool DynamicLoadSteps
        {
            get { return _dynamicLoadSteps; }
            set { _dynamicLoadSteps = value; }
        }

        public object Entity
        {
            get { return mEntity; }
            set { this.mEntity = value; }
        }

        public object Entity2
        {
            get { return this.mEntity2; }
            set { this.mEntity2 = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private WizardStep CurrentStage
        {
            get { return this.mCurrentStage; }
            set { this.mCurrentStage = value; }
        }

        private System.Collections.Generic.List<WizardStep> _stages = new System.Collections.Generic.List<WizardStep>();
        /// <summary>
        /// Steps assigned through this setter do not get their Wizard back-reference; AddWizardStep
        /// sets it.
        /// </summary>
        public System.Collections.Generic.List<WizardStep> Stages
        {
            get
            {
                if (_stages == null)
                    _stages = new System.Collections.Generic.List<WizardStep>();

                return _stages;
            }
            set
            {
                _stages = value;
            }
        }
        public void AddWizardStep(WizardStep step)
        {
            if (step == null)
                throw new Exception("Impossible d'ajouter une étape de wizard à null");

            step.Wizard = this;
            _stages.Add(step);
        }

        /// <summary>
        /// An index at or beyond Count is ignored. The matching label in panelSteps is not removed,
        /// so the label list can grow longer than _stages.
        /// </summary>
        public void RemoveWizardStep(int i)
        {
            if (i < _stages.Count)
            {
                _stages.RemoveAt(i);
            }
        }
        /// <summary>
        /// Removes every step after the current one, always at the same index because the list
        /// shifts down. Example: 5 steps with CurrentStep 1 gives three removals at index 2,
        /// leaving steps 0 and 1.
        /// </summary>
        public void ReInitSteps()
        {
            int currentIndex = CurrentStep + 1;
            int cpt = _stages.Count;
            for (int i = currentIndex; i < cpt; i++)
            {
                RemoveWizardStep(currentIndex);
            }
        }

        /// <summary>
        /// Adds one label per step, 30 pixels apart, in step order, so label i matches step i. The
        /// fonts are copied from the first label, and with no steps Controls[0] throws.
        /// </summary>
        private void ShowStep()
        {
            for (int i = 0; i < _stages.Count; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(6, i * 30);
                label.Name = "label" + i.ToString();
                label.Size = new System.Drawing.Size(35, 13);
                label.Text = "- " + _stages[i].ShortDescription;
                panelSteps.Controls.Add(label);
            }
            funbold = new Font(panelSteps.Controls[0].Font, FontStyle.Regular);
            fbold = new Font(panelSteps.Controls[0].Font, FontStyle.Bold);
        }

        private int CurrentStep
        {
            get
            {
                return mcurrentstep;
            }
            set
            {
                mcurrentstep = value;
            }
        }

        /// <summary>
        /// Moves CurrentStep forward past disabled steps and updates the labels. Example with 4
        /// steps, CurrentStep 0, step 1 disabled and step 2 enabled: step 1's label is disabled,
        /// step 2's label is enabled and bolded, and CurrentStep ends at 2. When the next step is
        /// the last one, it is taken without checking its Enabled flag.
        /// </summary>
        public void GetNextStep()
        {
            panelSteps.Controls[CurrentStep].Font = funbold;
            int x = CurrentStep + 1;

            if (x == _stages.Count - 1)//si l'étape suivante est la dernière, on incrémente CurrentStep
                CurrentStep = x;

            int LastStep = x;
            while (x < _stages.Count - 1 && CurrentStep < _stages.Count - 1)
            {
                CurrentStep += 1;
                if (_stages[CurrentStep].Enabled == true)
                {
                    panelSteps.Controls[CurrentStep].Enabled = true;
                    panelSteps.Controls[CurrentStep].Font = fbold;
                    x = _stages.Count - 1;
                }
                else
                    panelSteps.Controls[CurrentStep].Enabled = false;
            }
            // More labels than steps means steps were removed after load. It un-bolds the labels
            // after CurrentStep and bolds the last one whose text contains the current step's
            // ShortDescription. If none matches, it bolds label CurrentStep+1 as computed before
            // the loop.
            if (panelSteps.Controls.Count > _stages.Count)
            {
                x = CurrentStep;
                while (x < panelSteps.Controls.Count - 1)
                {
                    panelSteps.Controls[x].Font = funbold;
                    x++;

                    if (panelSteps.Controls[x].Text.Contains(_stages[CurrentStep].ShortDescription))
                    {
                        LastStep = x;
                    }
                }
                panelSteps.Controls[LastStep].Enabled = true;
                panelSteps.Controls[LastStep].Font = fbold;
            }
            else
            {
                // The label is bolded here only when the last step was reached. Otherwise the loop
                // above has already bolded the new step's label.
                if (CurrentStep + 1 == _stages.Count)
                {
                    panelSteps.Controls[_stages.Count - 1].Enabled = true;
                    panelSteps.Controls[_stages.Count - 1].Font = fbold;
                }
            }
        }

        /// <summary>
        /// Mirror of GetNextStep. It walks CurrentStep back until it reaches an enabled step and
        /// disables the labels of skipped steps. With one step back to index 0, CurrentStep becomes
        /// 0 directly.
        /// </summary>
        public void GetPrevStep()
        {
            panelSteps.Controls[CurrentStep].Font = funbold;
            int x = CurrentStep - 1;
            int LastStep = x;
            if (x == 0) CurrentStep = 0;
            while (x > 0)
            {
                CurrentStep -= 1;
                if (_stages[CurrentStep].Enabled == true)
                {
                    panelSteps.Controls[CurrentStep].Enabled = true;
                    x = 0;
                }
                else
                    panelSteps.Controls[CurrentStep].Enabled = false;
            }
            // Unlike the forward case, this scan starts at CurrentStep itself and checks each
            // label before un-bolding it.
            if (panelSteps.Controls.Count > _stages.Count)
            {
                x = CurrentStep;
                while (x <= panelSteps.Controls.Count - 1)
                {
                    if (panelSteps.Controls[x].Text.Contains(_stages[CurrentStep].ShortDescription))
                    {
                        LastStep = x;
                    }
                    panelSteps.Controls[x].Font = funbold;
                    x++;
                }

                panelSteps.Controls[LastStep].Enabled = true;
                panelSteps.Controls[LastStep].Font = fbold;
            }
            else
            {
                panelSteps.Controls[CurrentStep].Font = fbold;
            }
        }

        /// <summary>
        /// Works in two phases. The first switch acts on the step being left, and the second moves
        /// CurrentStep. Then the newly current step is bound and shown.
        /// </summary>
        private void LoadStep(Wizard.eModeWizard mode)
        {
            switch (mode)
            {
                case eModeWizard.Precedent:
                    // Going back skips ValidateUI. It binds only when both flags of the step allow
                    // it.
                    if (CurrentStage.AutoBindOnMove & CurrentStage.BindBOPrecedentActivate)
                        CurrentStage.BindBO();

                    // En cas de chargement dynamique, on charge les étapes suivantes si il y en a.
                    if (_dynamicLoadSteps)
                        CurrentStage.InitStepPrecedent();

                    // Resets the label because Next may read "Terminer" when the user goes back
                    // from the last step.
                    this.UiButtonNext.Text = "Suivant";
                    break;
                case eModeWizard.Suivant:
                    // If ValidateUI throws, LoadStep stops here, so nothing is bound and
                    // CurrentStep does not move.
                    CurrentStage.ValidateUI();// Valide l'étape en cours
                    if (CurrentStage.AutoBindOnMove)
                        CurrentStage.BindBO();


                    // En cas de chargement dynamique, on charge les étapes suivantes si il y en a.
                    if (_dynamicLoadSteps)
                        CurrentStage.InitStepsSuivants();

                    break;
                case eModeWizard.Fin:
                    // C'est un cas particulier de l'étape Suivant qui ne fait que valider et binder l'étape en cours.
                    if (CurrentStage != null)
                    {
                        CurrentStage.ValidateUI();
                        if (CurrentStage.AutoBindOnMove) 
                            CurrentStage.BindBO();


                        // En cas de chargement dynamique, on charge les étapes suivantes si il y en a.
                        if (_dynamicLoadSteps)
                            CurrentStage.InitStepsSuivants();
                    }
                    break;
            }

            switch (mode)
            {
                case eModeWizard.Initial:
                    if (_stages.Count == 0)
                        throw new Exception("L'étape demandée n'est pas valide");

                    CurrentStep = 0;
                    // Relies on ShowStep having created the labels and fonts first.
                    panelSteps.Controls[CurrentStep].Font = fbold;
                    break;
                case eModeWizard.Precedent:
                    if (_stages.Count < CurrentStep - 1)
                        throw new Exception("L'étape demandée n'est pas valide");

                    this.GetPrevStep();
                    break;
                case eModeWizard.Suivant:
                    if (_stages.Count < CurrentStep + 1)
                        throw new Exception("L'étape demandée n'est pas valide");
                    this.GetNextStep();
                    break;
                case eModeWizard.Fin:
                    if (_stages.Count < CurrentStep + 1)
                        throw new Exception("L'étape demandée n'est pas valide");
                    else this.GetNextStep();
                    break;
            }

            this.CurrentStage = null;
            this.CurrentStage = this._stages[CurrentStep];
            if (CurrentStage.AutoBindOnMove)
                this.CurrentStage.BindUI();

            // Only one step control is hosted at a time, docked to fill the stage panel.
            this.PanelStage.Controls.Clear();
            this.PanelStage.Controls.Add(CurrentStage);
            this.PanelStage.Controls[0].Dock = DockStyle.Fill;
            this.Text = CurrentStage.Description;
            // Previous stays hidden on the first step and on any step whose Previous flag is
            // false.
            this.UiButtonPrevious.Visible = CurrentStep != 0 && CurrentStage.Previous;
        }

        private void UiButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Example with 4 steps. At index 2, Next moves to the last step through Fin and
                // shows "Terminer". At index 3, it finishes.
                if (CurrentStep == _stages.Count - 2)
                {
                    LoadStep(eModeWizard.Fin);
                    this.UiButtonNext.Text = "Terminer";

                }
                else
                {
                    if (CurrentStep == _stages.Count - 1)
                    {
                        // On the final click BindBO runs before ValidateUI, the reverse of the
                        // order in LoadStep.
                        if (CurrentStage.AutoBindOnMove) 
                            this.CurrentStage.BindBO();

                        this._stages[CurrentStep].ValidateUI();
                        // Setting DialogResult closes the form when it was opened with ShowDialog.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                        LoadStep(eModeWizard.Suivant);
                }
            }

            catch (Exception ex)
            {
                // Any exception from validation or binding is reported through GIBox.Error, and
                // the form stays open.
                GIBox.Error(ex.Message);
            }
        }

        private void UiButtonPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                LoadStep(eModeWizard.Precedent);
            }
            catch (Exception ex)
            {
                GIBox.Error(ex.Message);
            }
        }

        private void Wizard_Load(object sender, EventArgs e)
        {
            // The labels must exist before LoadStep bolds them.
            ShowStep();
            if (_stages.Count == 1)
            {
                // With a single step, the Fin path is used so that the only button reads
                // "Terminer".
                LoadStep(eModeWizard.Fin);
                this.UiButtonNext.Text = "Terminer";
            }
            else LoadStep(eModeWizard.Initial);
        }
    }
}
