/*
 * Builds modal dialogs around arbitrary WinForms content and keeps the most recently built one in
 * the static _PopUpEnCours, so creating and showing a dialog are separate steps that share this
 * state. Each builder makes a top-down FlowLayoutPanel holding its content and a named button
 * panel, which AjouterBoutons fills from a GarvarexBoxButtons value. It then passes the panel to
 * CreerModale and usually calls AfficherModale right away. CreerModaleNavigateur stops after
 * creation, so the caller can reach Navigateur before showing the dialog.
 * DeclencherChangementBlockBouton later swaps the buttons of the current popup by finding their
 * panel by name. Error and information messages use a DevExpress FlyoutDialog instead and leave
 * the current popup untouched.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GARDETOR.Common.UI.Controls;
using GARDETOR.Common.UI.V3.Grid;
using Janus.Windows.GridEX;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarvarexBoxButtons = GARDETOR.Common.UI.MessageBoxButtonsGI;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Boîte de dialogue modale qui englobe tout type de control
    /// </summary>
    public static class GarvarexModale
    {
        /// <summary>
        /// These names are lookup keys: the builders assign them, and Navigateur and
        /// ChangerBlockBouton find controls by them with a recursive Controls.Find, so renaming
        /// only one side breaks the lookup.
        /// </summary>
        private const string NOM_CONTROL_NAVIGATEUR = "chromeControl";
        private const string NOM_CONTROL_BOUTONS = "blockBoutons";
        private const string NOM_CONTROL_PRINCIPAL = "panelControls";
        /// <summary>
        /// Length above which CreerEtAfficherModaleInformation also puts the text into a memo
        /// editor: 400 characters stay on the short path and 401 switch to the memo.
        /// </summary>
        private const int MAX_TEXTE_MODALE_INFORMAITON = 400;

        #region Properties
        /// <summary>
        /// Holds the popup built by the last successful CreerModale call; each builder overwrites
        /// it, and AfficherModale, Navigateur and the button-change methods all act on it, so only
        /// one popup can be addressed at a time.
        /// </summary>
        private static ContainerForm _PopUpEnCours { get; set; }

        /// <summary>
        /// Searches the whole current popup for the browser control added by CreerModaleNavigateur
        /// and gives null when no control of that name and type is there; a popup must already
        /// exist because _PopUpEnCours is dereferenced directly.
        /// </summary>
        public static ChromeControl Navigateur => _PopUpEnCours.Controls.Find(NOM_CONTROL_NAVIGATEUR, true).FirstOrDefault() as ChromeControl;
        #endregion

        #region Méthodes

        /// <summary>
        /// Affiche la boîte de dialogue modale
        /// </summary>
        /// <returns></returns>
        public static DialogResult AfficherModale()
        {
            // Returns None without showing anything when no popup has been created yet.
            if (_PopUpEnCours == null)
                return DialogResult.None;
            // Blocks until the popup closes; in standard WinForms modal behaviour, a click on a
            // button from CreerBouton hosted in the form ends the dialog with that button's
            // DialogResult.
            return _PopUpEnCours.ShowDialog();
        }

        /// <summary>
        /// Création de la boîte de dialogue modale
        /// </summary>
        private static void CreerModale(Control contenu, string titre, Size tailleMininmum)
        {
            // A null content leaves _PopUpEnCours unchanged, so a later AfficherModale would show
            // the previous popup again.
            if (contenu == null)
                return;

            // With GrowOnly auto-sizing and the given minimum, the window can grow to fit its
            // content but never shrinks below the minimum; CenterParent centres it on its owner
            // when shown with ShowDialog.
            _PopUpEnCours = new ContainerForm(contenu)
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                WindowState = FormWindowState.Normal,
                StartPosition = FormStartPosition.CenterParent,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowOnly,
                Text = titre,
                MinimumSize = tailleMininmum
            };
        }

        /// <summary>
        /// Création d'une modale simple pour remonter les erreurs
        /// </summary>
        /// <returns>Résultat du DialogResult en fonction du bouton cliker</returns>
        public static DialogResult CreerEtAfficherModalACauseErreur(Form pOwner,Exception ex)
        {
            // A null exception shows nothing and returns None.
            if (ex != null)
            {
                List<FlyoutCommand> botuons = new List<FlyoutCommand> {
                    new FlyoutCommand { Text = "OK", Result = DialogResult.OK }
                };

                // The text is the message, then "Trace :" and the stack trace, each followed by a
                // line break; once it exceeds MAX_TEXTE_MODALE_INFORMAITON characters, it also
                // appears in the memo editor.
                string texteErreur = new StringBuilder(ex.Message).AppendLine("Trace :").AppendLine(ex.StackTrace).ToString();

                // The error flyout has one OK command and no image, and pOwner is its owner
                // window.
                return CreerEtAfficherModaleInformation(pOwner,"Erreur", texteErreur, botuons,null);
            }

            return DialogResult.None;
        }

        /// <summary>
        /// Création d'une modale pour des modification de masse avec choix multiples 
        /// </summary>
        /// <returns>Résultat du DialogResult en fonction du bouton cliker</returns>
        public static DialogResult CreerEtAfficherModaleChoixMultiple<TObjectAssocie>(IList<IChoixMultiple<TObjectAssocie>> choixMultiples,
                                                                                      IEnumerable<GridExColumnDefinition> columnsDefinitions,
                                                                                      string titre,
                                                                                      string messageDescriptif,
                                                                                      GarvarexBoxButtons boutons)
            where TObjectAssocie : class
        {
            // The same 1000 x 500 minimum goes to the panel, the grid and the form, so none of
            // them collapses below it.
            Size tailleMininmum = new Size(1000, 500);

            FlowLayoutPanel contenu = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                BorderStyle = BorderStyle.None,
                WrapContents = true,
                AutoSize = true,
                MinimumSize = tailleMininmum,
                Name = NOM_CONTROL_PRINCIPAL,
                AutoSizeMode = AutoSizeMode.GrowOnly
            };

            // The grid is bound to the caller's own list, so the items the caller reads after the
            // dialog closes are the same objects the grid and the select-all box work on.
            var grid = new GIGridEx();
            grid.DefautConfiguration();
            grid.DataSource = choixMultiples;
            grid.Dock = DockStyle.Fill;
            grid.MinimumSize = tailleMininmum;
            grid.ColumnAutoResize = true;
            grid.FilterMode = FilterMode.None;
            grid.BoundMode = BoundMode.Bound;
            // The IsChecked check-box column is added before the caller's columns, and
            // ColumnAutoSizeMode.None keeps automatic sizing from changing it.
            grid.AddColumn("IsChecked", ColumnBoundMode.Bound, "Valeur à modifier", ColumnType.CheckBox, EditType.CheckBox, true, 50).AutoSizeMode = ColumnAutoSizeMode.None;

            var label = new Label
            {
                Text = messageDescriptif,
                Dock = DockStyle.Fill,
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Calibri", 10, FontStyle.Bold)
            };

            // Each definition's DataMember is redirected through the IChoixMultiple item: IsOld
            // columns read from OldObjectAssocie and the others from ObjectAssocie, so a non-old
            // "Nom" becomes "ObjectAssocie.Nom".
            foreach (var columnDefinition in columnsDefinitions)
            {
                if (columnDefinition.IsOld)
                {
                    // The StartsWith check stops the prefix from being added twice; this matters
                    // because the caller's definition objects are changed in place and may be
                    // passed in again on a later call.
                    if (!columnDefinition.DataMember.StartsWith($"{nameof(IChoixMultiple<object>.OldObjectAssocie)}."))
                        columnDefinition.DataMember = columnDefinition.DataMember.Insert(0, $"{nameof(IChoixMultiple<object>.OldObjectAssocie)}.");
                }
                else
                {
                    if (!columnDefinition.DataMember.StartsWith($"{nameof(IChoixMultiple<object>.ObjectAssocie)}."))
                        columnDefinition.DataMember = columnDefinition.DataMember.Insert(0, $"{nameof(IChoixMultiple<object>.ObjectAssocie)}.");
                }

                grid.AddColumn(columnDefinition).AutoSizeMode = ColumnAutoSizeMode.None;
            }

            // The select-all box writes the same state into every item directly rather than
            // through the grid, then Refetch makes the grid re-read the list so the check boxes
            // show the new state.
            CheckBox allSelect = new CheckBox();
            allSelect.Text = "Tous Cocher";
            allSelect.CheckedChanged += (sender, eventArg) =>
            {
                foreach (var choixMultiple in choixMultiples)
                {
                    choixMultiple.IsChecked = allSelect.Checked;
                }
                grid.Refetch();
            };

            // The order of addition is the top-down order in the panel: message, select-all box,
            // grid, then the button panel.
            contenu.Controls.Add(label);
            contenu.Controls.Add(allSelect);
            contenu.Controls.Add(grid);

            // Boutons
            FlowLayoutPanel panelBoutons = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.LeftToRight,
                Dock = DockStyle.Right,
                Name = NOM_CONTROL_BOUTONS,
                WrapContents = true,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowOnly
            };

            AjouterBoutons(panelBoutons, boutons);
            panelBoutons.Parent = contenu;
            contenu.Controls.Add(panelBoutons);

            // The form is built around the finished content, replacing any earlier popup, and
            // shown at once.
            CreerModale(contenu, titre, tailleMininmum);
            return AfficherModale();
        }

        public static DialogResult CreerEtAfficherModaleAvecListe<TObjectAssocie>(IEnumerable<TObjectAssocie> objectsAssocies,
                                                                                  IEnumerable<BravavelGridViewColumn> columnsDefinitions,
                                                                                  string titre,
                                                                                  string messageDescriptif,
                                                                                  GarvarexBoxButtons boutons)
            where TObjectAssocie : class
        {
            Size tailleMininmum = new Size(1000, 500);

            FlowLayoutPanel contenu = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                BorderStyle = BorderStyle.None,
                WrapContents = true,
                AutoSize = true,
                MinimumSize = tailleMininmum,
                Name = NOM_CONTROL_PRINCIPAL,
                AutoSizeMode = AutoSizeMode.GrowOnly
            };

            // One DevExpress view serves both as the control's main view and as the only member of
            // its view collection.
            BravavelGridControl control = new BravavelGridControl();
            BravavelGridView view = new BravavelGridView();
            control.MainView = view;
            control.ViewCollection.AddRange(new BaseView[] { view });
            view.DefaultConfig(); ;
            control.Dock = DockStyle.Fill;
            control.MinimumSize = tailleMininmum;

            // Automatic column creation is turned off and existing columns are cleared, so only
            // the caller's column definitions appear.
            view.OptionsView.ColumnAutoWidth = true;
            view.OptionsBehavior.AutoPopulateColumns = false;
            view.Columns.Clear();
            foreach (BravavelGridViewColumn column in columnsDefinitions)
            {
                view.AddColumn(column);
            }

            // The sequence is copied into a list once, so the grid binds to a snapshot instead of
            // enumerating the caller's sequence again.
            control.DataSource = objectsAssocies.ToList();

            var label = new Label
            {
                Text = messageDescriptif,
                Dock = DockStyle.Fill,
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Calibri", 10, FontStyle.Bold)
            };

            contenu.Controls.Add(label);
            contenu.Controls.Add(control);

            // Boutons
            FlowLayoutPanel panelBoutons = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.LeftToRight,
                Dock = DockStyle.Right,
                Name = NOM_CONTROL_BOUTONS,
                WrapContents = true,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowOnly
            };

            AjouterBoutons(panelBoutons, boutons);
            panelBoutons.Parent = contenu;
            contenu.Controls.Add(panelBoutons);

            CreerModale(contenu, titre, tailleMininmum);
            return AfficherModale();
        }

        /// <summary>
        /// Création d'une modale pour affiche une URL
        /// </summary>
        /// <returns></returns>
        public static void CreerModaleNavigateur(string url, string titre, GarvarexBoxButtons boutons)
        {
            // Delegates with the default 1000 x 500 minimum size.
            CreerModaleNavigateur(url, titre, boutons, new Size(1000, 500));
        }

        public static void CreerModaleNavigateur(string url, string titre, GarvarexBoxButtons boutons, Size tailleMininmum)
        {
            // On initialise
            if (tailleMininmum == Size.Empty)
                tailleMininmum = new Size(1000, 500);

            FlowLayoutPanel contenu = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                BorderStyle = BorderStyle.None,
                WrapContents = true,
                AutoSize = true,
                MinimumSize = tailleMininmum,
                Name = NOM_CONTROL_PRINCIPAL,
                AutoSizeMode = AutoSizeMode.GrowOnly
            };

            // The browser control is named NOM_CONTROL_NAVIGATEUR, which is the name the
            // Navigateur property searches for.
            ChromeControl Navigateur_New = new ChromeControl(url)
            {
                MinimumSize = tailleMininmum,
                Name = NOM_CONTROL_NAVIGATEUR
            };

            contenu.Controls.Add(Navigateur_New);
            Navigateur_New.Visible = true;


            // Boutons
            FlowLayoutPanel panelBoutons = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.LeftToRight,
                Dock = DockStyle.Right,
                Name = NOM_CONTROL_BOUTONS,
                WrapContents = true,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowOnly
            };

            AjouterBoutons(panelBoutons, boutons);
            panelBoutons.Parent = contenu;
            contenu.Controls.Add(panelBoutons);

            // The popup is only created, not shown: the caller can use Navigateur or
            // DeclencherChangementBlockBouton before calling AfficherModale.
            CreerModale(contenu, titre, tailleMininmum);
        }

        public static DialogResult CreerEtAfficherModaleNavigateur(string url, string titre, GarvarexBoxButtons boutons)
        {
            return CreerEtAfficherModaleNavigateur(url, titre, boutons, new Size(1000, 500));
        }

        public static DialogResult CreerEtAfficherModaleNavigateur(string url, string titre, GarvarexBoxButtons boutons, Size tailleMininmum)
        {
            CreerModaleNavigateur(url, titre, boutons, tailleMininmum);

            return AfficherModale();
        }

        public static DialogResult CreerEtAfficherModaleInformation(Form pOwner,
                                                     string pTitre,
                                                     string pContenu,
                                                     List<FlyoutCommand> pBoutons,
                                                     System.Drawing.Image pImage)
        {
            // The title and text go into a FlyoutAction whose commands become the flyout's
            // buttons; pBoutons must not be null, while pImage may be, as the error path passes
            // null.
            FlyoutAction action = new FlyoutAction
            {
                Caption = pTitre,
                Description = pContenu
            };

            pBoutons.ForEach(b => action.Commands.Add(b));

            action.ImageOptions.Image = pImage;

            FlyoutProperties flyoutProperties = new FlyoutProperties();
            flyoutProperties.ButtonSize = new Size(200, 40);
            flyoutProperties.Style = FlyoutStyle.MessageBox;

            FlyoutDialog flyoutDialog = null;
            // A null text does not compare as greater, so it takes the short path; above 400
            // characters the text is also placed in a docked MemoEdit inside a UserControl given
            // to the dialog as content.
            if (pContenu?.Length > MAX_TEXTE_MODALE_INFORMAITON)
            {
                // On met le texte dans un control memo edit pour que ce soit plus lisible
                UserControl uc = new UserControl();
                uc.Dock = DockStyle.Fill;

                uc.Controls.Add(new MemoEdit()
                {
                    Text = pContenu,
                    Dock = DockStyle.Fill
                });

                flyoutDialog = new FlyoutDialog(pOwner, action, uc);
            }
            else
            {
                flyoutDialog = new FlyoutDialog(pOwner, action);
            }

            // Returns the DialogResult of the chosen FlyoutCommand; this dialog does not touch
            // _PopUpEnCours.
            return flyoutDialog.ShowDialog();
        }

        /// <summary>
        /// Déclenche le changement des boutons de bas de page dans une modale non bloquante
        /// </summary>
        /// <param name="boutons">Nouveaux boutons</param>
        public static void DeclencherChangementBlockBouton(GarvarexBoxButtons boutons)
        {
            // Post queues the change on the current popup's synchronization context, so it can be
            // called from another thread and returns before the buttons are replaced; a current
            // popup must exist.
            _PopUpEnCours.SyncContext.Post((object obj) => { ChangerBlockBouton(boutons); }, null);
        }

        /// <summary>
        /// Change les boutons du bas de page
        /// </summary>
        /// <param name="boutons">Nouveaux boutons</param>
        private static void ChangerBlockBouton(GarvarexBoxButtons boutons)
        {
            // The search by name is recursive; if the popup has no button panel, the call does
            // nothing.
            var controlBoutons = _PopUpEnCours.Controls.Find(NOM_CONTROL_BOUTONS, true).FirstOrDefault();
            if (controlBoutons == null)
                return;

            // The old buttons are removed before the new ones are added, so the panel holds only
            // the new set.
            controlBoutons.Controls.Clear();

            AjouterBoutons(controlBoutons, boutons);
        }

        /// <summary>
        /// Création des boutons
        /// </summary>
        /// <param name="texte">Text du button</param>
        /// <param name="dialogResult">Résultat du button dans la boîte modale</param>
        /// <returns></returns>
        private static Button CreerBouton(string texte, DialogResult dialogResult)
        {
            // The DialogResult set on the button is what lets a click close a modal form with that
            // result; AutoSize with a 20 x 20 minimum lets the button widen to fit its text.
            return new Button
            {
                Text = texte,
                DialogResult = dialogResult,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowOnly,
                MinimumSize = new Size(20, 20)
            };
        }

        /// <summary>
        /// Ajout des boutons dans la boîte de dialogue modale
        /// </summary>
        /// <param name="panelBoutons">Pannel associé</param>
        /// <param name="boutons">type de boutons</param>
        private static void AjouterBoutons(Control panelBoutons, GarvarexBoxButtons boutons)
        {
            // A null panel is ignored.
            if (panelBoutons == null)
                return;

            // Buttons are added left to right in the listed order, and any value not listed gets a
            // single Ok button.
            switch (boutons)
            {
                case GarvarexBoxButtons.OK:
                    panelBoutons.Controls.Add(CreerBouton("Ok", DialogResult.OK));
                    break;
                case GarvarexBoxButtons.OKCancel:
                    panelBoutons.Controls.Add(CreerBouton("Ok", DialogResult.OK));
                    panelBoutons.Controls.Add(CreerBouton("Annuler", DialogResult.Cancel));
                    break;
                case GarvarexBoxButtons.RetryCancel:
                    panelBoutons.Controls.Add(CreerBouton("Réessayer", DialogResult.Retry));
                    panelBoutons.Controls.Add(CreerBouton("Annuler", DialogResult.Cancel));
                    break;
                case GarvarexBoxButtons.YesNo:
                    panelBoutons.Controls.Add(CreerBouton("Oui", DialogResult.Yes));
                    panelBoutons.Controls.Add(CreerBouton("Non", DialogResult.No));
                    break;
                case GarvarexBoxButtons.YesNoCancel:
                    panelBoutons.Controls.Add(CreerBouton("Oui", DialogResult.Yes));
                    panelBoutons.Controls.Add(CreerBouton("Non", DialogResult.No));
                    panelBoutons.Controls.Add(CreerBouton("Annuler", DialogResult.Cancel));
                    break;
                case GarvarexBoxButtons.AbortRetryIgnore:
                    panelBoutons.Controls.Add(CreerBouton("Abandonner", DialogResult.Abort));
                    panelBoutons.Controls.Add(CreerBouton("Réessayer", DialogResult.Retry));
                    panelBoutons.Controls.Add(CreerBouton("Ignorer", DialogResult.Ignore));
                    break;
                case GarvarexBoxButtons.NotAnswer:
                    // The single "Ne plus demander" button returns Abort, so callers must read
                    // Abort as that choice for NotAnswer.
                    panelBoutons.Controls.Add(CreerBouton("Ne plus demander", DialogResult.Abort));
                    break;
                case GarvarexBoxButtons.OkVoir:
                    panelBoutons.Controls.Add(CreerBouton("Ok", DialogResult.OK));
                    // "Voir" returns Yes, which sets it apart from Ok.
                    panelBoutons.Controls.Add(CreerBouton("Voir", DialogResult.Yes));
                    break;

                default:
                    panelBoutons.Controls.Add(CreerBouton("Ok", DialogResult.OK));
                    break;
            }
        }
        #endregion
    }
}
