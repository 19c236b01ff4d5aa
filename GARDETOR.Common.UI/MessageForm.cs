/*
 * Configures a modal message dialog: an icon chosen by severity, a read-only message text, a
 * title, and one to three buttons whose labels, positions and DialogResult values depend on a
 * button-set choice. A timer enabled at construction ticks once per second and counts down
 * _counter. While that count is above zero, the primary button of the Ok, OkCancel and YesNo sets
 * is disabled and shows the seconds left. TypeButtons should be set before Counter, because the
 * countdown reads _typeButtons to find which button to hold and what base label to show.
 */
using System;
using System.Windows.Forms;
using System.Text;
using GARDETOR.Common;

namespace GARDETOR.Common.UI
{
	public partial class MessageForm : Form
	{
    	/// <summary>
    	/// Kept so the getter returns the chosen severity, while the setter swaps the image shown
    	/// behind the message.
    	/// </summary>
    	private eCriticity _criticity = eCriticity.Information;
        /// <summary>
        /// Seconds left before the primary button unlocks. It is changed by the Counter setter and
        /// by each timer tick, and it may drop to -1 when no delay was set.
        /// </summary>
        private int _counter = 0;
        /// <summary>
        /// Starts as Ok, so a Counter set before TypeButtons makes the countdown label uiButton1 as
        /// "Ok".
        /// </summary>
        private eTypeButtons _typeButtons = eTypeButtons.Ok;

		public MessageForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

        public int Counter
        {
            get
            {
                return _counter;
            }
            set
            {
                // Negative delays are clamped to 0, so the button is enabled at once.
                if (value < 0)
                {
                    _counter = 0;
                }
                else
                {
                    _counter = value;
                }
                // Refreshes the button right away instead of waiting up to one second for the
                // first tick.
                DelayEnableButton();
            }
        }

        /// <summary>
        /// Runs every 1000 ms, as configured in InitializeComponent. If no Counter was set, the
        /// first tick takes _counter from 0 to -1, leaves the button enabled and stops the timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            _counter--;
            // Updates the label on each tick, e.g. 3 gives "Oui (3 sec.)", then "Oui (2 sec.)",
            // "Oui (1 sec.)", and finally "Oui" with the button enabled.
            DelayEnableButton();
            if (_counter <= 0)
            {
                // Stops further ticks, so _counter does not keep going down once the button is
                // unlocked.
                this.timer.Enabled = false;
            }

        }

        /// <summary>
        /// Permet d'activer le bouton (Ok, Yes ou No) uniquement si le compteur est à 0
        /// </summary>
        private void DelayEnableButton()
        {
            Janus.Windows.EditControls.UIButton uiButton = null;
            string strAffiche = string.Empty;
            // Recherche du bouton à activer
            // en fonction du type de boutons affiché
            switch (_typeButtons)
            {
                // In every handled set the delayed button is uiButton1, whose label TypeButtons
                // assigns. In YesNo, the "Non" button is not delayed.
                case eTypeButtons.Ok:
                    uiButton = this.uiButton1;
                    strAffiche = "Ok";
                    break;
                case eTypeButtons.OkCancel:
                    uiButton = this.uiButton1;
                    strAffiche = "Ok";
                    break;
                case eTypeButtons.YesNo:
                    uiButton = this.uiButton1;
                    strAffiche = "Oui";
                    break;
                // Ok2, YesNoCancel and RDVSerieCancel have no countdown, so their buttons stay as
                // TypeButtons left them.
                default:
                    return;
            }
            //Activation du bouton trouver
            if (_counter <= 0)
            {
                uiButton.Text = strAffiche;
                uiButton.Enabled = true;
            }
            else
            {
                // Builds, for example, "Ok (5 sec.)" for Ok or OkCancel when _counter is 5.
                uiButton.Text = new StringBuilder("").Append(strAffiche).Append(" (").Append(_counter.ToString()).Append(" sec.)").ToString();;
                uiButton.Enabled = false;
            }
        }

        public eTypeButtons TypeButtons
        {
            get
            {
                return _typeButtons;
            }
            set
            {
                // The value is stored even when the switch below hits the default and leaves the
                // controls unchanged.
                _typeButtons = value;
                switch (_typeButtons)
                {
                    case eTypeButtons.Ok:
                        this.uiButton1.Visible = true;
                        // Each visible button gets its DialogResult here, overriding the OK that
                        // the designer gives uiButton2 and uiButton3, so clicking it closes a
                        // modal dialog with that result.
                        this.uiButton1.DialogResult = DialogResult.OK;
                        this.uiButton1.Text = "Ok";
                        // X 182 places the single button at the centre slot; two-button sets use
                        // 137 and 227, and three-button sets use 97, 182 and 267.
                        this.uiButton1.Location = new System.Drawing.Point(182, 128);
                        
                        this.uiButton2.Visible = false;

                        this.uiButton3.Visible = false;
                        break;

                    case eTypeButtons.Ok2:
                        this.uiButton1.Visible = true;
                        this.uiButton1.DialogResult = DialogResult.OK;
                        this.uiButton1.Text = "Ok";
                        // Same as Ok except that the button sits at y 165 instead of 128.
                        this.uiButton1.Location = new System.Drawing.Point(182, 165);

                        this.uiButton2.Visible = false;

                        this.uiButton3.Visible = false;
                        break;

                    case eTypeButtons.OkCancel:
                        this.uiButton1.Visible = true;
                        this.uiButton1.Text = "Ok";
                        this.uiButton1.DialogResult = DialogResult.OK;
                        this.uiButton1.Location = new System.Drawing.Point(137, 128);

                        this.uiButton2.Visible = true;
                        this.uiButton2.Text = "Annuler";
                        this.uiButton2.DialogResult = DialogResult.Cancel;
                        this.uiButton2.Location = new System.Drawing.Point(227, 128);

                        this.uiButton3.Visible = false;
                        break;
                    
                    case eTypeButtons.YesNo:
                        this.uiButton1.Visible = true;
                        this.uiButton1.Text = "Oui";
                        this.uiButton1.DialogResult = DialogResult.Yes;
                        this.uiButton1.Location = new System.Drawing.Point(137, 128);

                        this.uiButton2.Visible = true;
                        this.uiButton2.Text = "Non";
                        this.uiButton2.DialogResult = DialogResult.No;
                        this.uiButton2.Location = new System.Drawing.Point(227, 128);

                        this.uiButton3.Visible = false;
                        break;
                    
                    case eTypeButtons.YesNoCancel:
                        this.uiButton1.Visible = true;
                        this.uiButton1.Text = "Oui";
                        this.uiButton1.DialogResult = DialogResult.Yes;
                        this.uiButton1.Location = new System.Drawing.Point(97, 128);

                        this.uiButton2.Visible = true;
                        this.uiButton2.Text = "Non";
                        this.uiButton2.DialogResult = DialogResult.No;
                        this.uiButton2.Location = new System.Drawing.Point(182, 128);

                        this.uiButton3.Visible = true;
                        this.uiButton3.Text = "Annuler";
                        this.uiButton3.DialogResult = DialogResult.Cancel;
                        this.uiButton3.Location = new System.Drawing.Point(267, 128);
                        break;
                    
                    case eTypeButtons.RDVSerieCancel:
                        this.uiButton1.Visible = true;
                        // Here Yes means the whole series and No means the single appointment, so
                        // callers must read the DialogResult with that mapping.
                        this.uiButton1.Text = "Supprimer la Série";
                        this.uiButton1.DialogResult = DialogResult.Yes;
                        this.uiButton1.Location = new System.Drawing.Point(97, 128);

                        this.uiButton2.Visible = true;
                        this.uiButton2.Text = "Supprimer le rendez-vous";
                        this.uiButton2.DialogResult = DialogResult.No;
                        this.uiButton2.Location = new System.Drawing.Point(182, 128);

                        this.uiButton3.Visible = true;
                        this.uiButton3.Text = "Annuler";
                        this.uiButton3.DialogResult = DialogResult.Cancel;
                        this.uiButton3.Location = new System.Drawing.Point(267, 128);
                        break;
                    
                    default:
                    return;

                }
            }
        }

        public eCriticity Criticity
        {
            get
            {
                return _criticity;
            }
            set
            {
                _criticity = value;
                switch (_criticity)
                {
                    case eCriticity.Question:
                        // pictureBox is docked to fill the form and was added to Controls last, so
                        // the image sits behind the message box and the buttons.
                        this.pictureBox.Image = GARDETOR.Common.UI.Properties.Resources.question;
                        break;
                    case eCriticity.Information:
                        this.pictureBox.Image = GARDETOR.Common.UI.Properties.Resources.infos;
                        break;
                    case eCriticity.Warning:
                        this.pictureBox.Image = GARDETOR.Common.UI.Properties.Resources.warning;
                        break;
                    case eCriticity.Error:
                        this.pictureBox.Image = GARDETOR.Common.UI.Properties.Resources.error;
                        break;
                    default:
                        return;
                }
            }
        }
                
		public string Caption
		{
			set
			{
				// Maps to the form's own Text, which is shown in the tool-window title bar.
				this.Text = value;
			}
			get 
			{
				return this.Text;
			}
		}

		public string Message
		{
			set
			{
				// Goes into a multiline, read-only, centred edit box that scrolls vertically when
				// the text is longer than its 110-pixel height.
				this.editBoxMessage.Text = value;
			}
			get 
			{
				return this.editBoxMessage.Text;
			}
		}

	}
}
