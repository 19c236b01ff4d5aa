/*
 * Base control for editing screens. It tracks whether data was modified by asking a
 * HistorisationManager about registered value verifications, and it raises PropertyChanged for
 * Modification and Data. It also owns a DevExpress wait-form manager, built in Initialize, that
 * subclasses open and close around long work when WaitForm is true. Vertical scrolling is reset to
 * the top on every resize and on the first paint.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

#endregion

namespace GARDETOR.Common.UI.V3
{
    public class BravavelUserControl : XtraUserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// This starts false and is set by OnPaint, so the scroll reset there happens only once.
        /// </summary>
        private bool firstPaint;
        public delegate void SavedHandler(object sender, EventArgs e);

        #region Properties

        /// <summary>
        /// This is created in Initialize. ShowWaitForm and CloseWaitForm use it without a null
        /// check.
        /// </summary>
        protected SplashScreenManager SplashScreen;

        protected CancellationTokenSource CancellationTokenSource;

        /// <summary>
        /// Affiche ou pas l'écran d'attente
        /// </summary>
        protected bool WaitForm = true;

        /// <summary>
        /// This holds the verifications registered through AddOrUpdateVerification, which
        /// CheckValueChanged later queries.
        /// </summary>
        private HistorisationManager _HistorisationManager;
        public HistorisationManager GetHistorisationManager
        {
            get { return _HistorisationManager; }
        }


        public event SavedHandler OnSaved;

        private bool _modification;
        /// <summary>
        /// Every set raises PropertyChanged, even when the value does not change.
        /// </summary>
        public bool Modification
        {
            get { return _modification; }
            set
            {
                _modification = value;
                OnPropertyChanged("Modification");
            }
        }

        private object _data;
        public object Data
        {
            get { return _data; }
            set
            {
                // The early return happens only when both the new and the current value are null.
                // Assigning the same non-null object again still raises PropertyChanged.
                if (value == null && _data == value)
                    return;

                _data = value;
                OnPropertyChanged("Data");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// This chains to the default constructor, so the manager and the splash screen exist
        /// before the control joins the container.
        /// </summary>
        public BravavelUserControl(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Le constructeur par défaut
        /// </summary>
        public BravavelUserControl()
        {
            // The manager is created before Initialize, so a derived override of Initialize can
            // already reach it.
            _HistorisationManager = new HistorisationManager();
            Initialize();
            firstPaint = false;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The horizontal offset is kept, while vertical scrolling snaps back to the top after
            // each resize.
            AutoScrollPosition = new System.Drawing.Point(AutoScrollPosition.X, 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (firstPaint == false)
            {
                AutoScrollPosition = new System.Drawing.Point(AutoScrollPosition.X, 0);
                firstPaint = true;
            }

        }

        /// <summary>
        /// Initialiser les composents visual
        /// </summary>
        protected virtual void Initialize()
        {
            SuspendLayout();

            AutoScroll = true;
            Name = "BravavelUserControl";
            Size = new Size(537, 448);
            ResumeLayout(false);

            SplashScreen = new SplashScreenManager(this, typeof(WaitFormTraitement), true, true, typeof(UserControl));
            // These are static properties, so setting them here changes the behaviour of every
            // SplashScreenManager in the application.
            SplashScreenManager.ActivateParentOnSplashFormClosing = false;
            // Gestion de la mise au premier plan de la fenetre mère lors de la fermeture du Wait
            SplashScreenManager.ActivateParentOnWaitFormClosing = false;
        }

        #endregion // BravavelUserControl()

        #region Methodes

        ////////////////////////////////////////////////////////////
        // OnPropertyChanged                                      //
        //                                                        //
        // Envoyer la notification une propriété a changée        //
        // dans la classe                                         //
        ////////////////////////////////////////////////////////////

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Ajoute une vérification de valeur
        /// </summary>
        public void AddOrUpdateVerification(int pKey, object pComparer, object pCompareur)
        {
            // The int key is turned into a string, so both overloads share one set of keys: key 5
            // and "5" update the same verification.
            _HistorisationManager.AddOrUpdateVerification(pKey.ToString(), pComparer, pCompareur, null, null, null);
        }

        /// <summary>
        /// Ajout une vérification de valeur
        /// </summary>
        public void AddOrUpdateVerification(string pKey, object pComparer, object pCompareur)
        {
            _HistorisationManager.AddOrUpdateVerification(pKey, pComparer, pCompareur, null, null, null);
        }

        /// <summary>
        /// Appel pour détecter des changements
        /// </summary>
        protected void CheckValueChanged()
        {
            // Modification mirrors the manager's answer and fires PropertyChanged even when that
            // answer did not change.
            Modification = _HistorisationManager.IsAnyValuesChanged;
        }

        protected void ValueHasChanged(bool pChanged)
        {
            Modification = pChanged;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "BravavelUserControl";
            Size = new Size(641, 242);
            ResumeLayout(false);
        }

        protected void ShowWaitForm(string pCaption = "Chargement en cours",
            string pDescription = "Merci de patienter ...")
        {
            // When WaitForm is false, the call does nothing, and CloseWaitForm likewise does
            // nothing.
            if (WaitForm)
            {
                if (!SplashScreen.IsSplashFormVisible)
                {
                    SplashScreen.ShowWaitForm();
                }
                else
                {
                    // A wait form that is already visible is closed and reopened instead of
                    // reused.
                    SplashScreen.CloseWaitForm();
                    SplashScreen.ShowWaitForm();
                }

                // The caption and description are applied only after the form is shown, so they
                // override the defaults on the fresh form.
                SplashScreen.SetWaitFormCaption(pCaption);
                SplashScreen.SetWaitFormDescription(pDescription);
            }


        }

        private void SetWaitFormCaption(string caption)
        {
            if (SplashScreen?.IsSplashFormVisible ?? false)
            {
                SplashScreen.SetWaitFormCaption(caption);
            }
        }

        private void SetWaitFormDescription(string description)
        {
            if (SplashScreen?.IsSplashFormVisible ?? false)
            {
                SplashScreen.SetWaitFormDescription(description);
            }
        }

        protected void CloseWaitForm()
        {
            // The visibility check makes a close with no earlier show do nothing.
            if (WaitForm && SplashScreen.IsSplashFormVisible)
            {
                SplashScreen.CloseWaitForm();
            }
        }

        protected void CallEventOnSaved(object sender)
        {
            // The given sender is passed through rather than this control.
            OnSaved?.Invoke(sender, new EventArgs());
        }

        #endregion
    }
}
