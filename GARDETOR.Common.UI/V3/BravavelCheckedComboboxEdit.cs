namespace GARDETOR.Common.UI.V3 {
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Controle <see cref="CheckedComboBoxEdit"/> gérant plusieurs comportement dont l'affichage simplifié lorsque toutes les cases sont cochés ou décochés.
	/// </summary>
	public class BravavelCheckedComboboxEdit : CheckedComboBoxEdit {

		#region Constructeur

		/// <summary>
		/// Constructeur de la classe <see cref="BravavelCheckedComboboxEdit"/>.
		/// </summary>
		public BravavelCheckedComboboxEdit() {
			this.InitializeComponent();
		}

		/// <summary>
		/// Constructeur de la classe <see cref="BravavelCheckedComboboxEdit"/>.
		/// </summary>
		/// <param name="container">Conteneur qui prends possession du composant.</param>
		public BravavelCheckedComboboxEdit(IContainer container) {
			// The container takes ownership before initialization, so it disposes this control
			// with itself; a null container throws here.
			container.Add(this);
			this.InitializeComponent();
		}

		#endregion

		#region Fonctions public

		/// <summary>
		/// Fonction permettant de récupérer les valeurs sélectionnées.
		/// </summary>
		/// <returns>Liste des valeurs sélectionnées.</returns>
		public List<string> SelectedItems() {
			List<string> cibFinaleList = new List<string>();
			// The checked values are read back from the control's joined text and split on
			// SeparatorChar, so a value that itself contains the separator comes back as several
			// entries. Empty pieces are dropped, so nothing checked gives an empty list.
			IList<string> cibInitialList = this.Properties.GetCheckedItems().ToString().Split(this.Properties.SeparatorChar).ToList();
			foreach (string cibInital in cibInitialList) {
				if (!String.IsNullOrEmpty(cibInital)) {
					cibFinaleList.Add(cibInital);
				}
			}
			return cibFinaleList;
		}

		/// <summary>
		/// Fonction permettant de récupérer toutes les valeurs.
		/// </summary>
		/// <returns>Liste de toutes les valeurs.</returns>
		public List<T> Items<T>() {
			List<T> cibFinaleList = new List<T>();
			// Each value is cast to T, so a value of another type throws InvalidCastException.
			// Null values are left out, so the result can be shorter than CountItems().
			foreach (T cibItems in this.Properties.GetItems().Select(i => (T)i.Value)) {
				if (cibItems != null) {
					cibFinaleList.Add(cibItems);
				}
			}
			return cibFinaleList;
		}

		/// <summary>
		/// Fonction permettant de récupérer le nombre d'éléments.
		/// </summary>
		/// <returns>Nombre d'éléments.</returns>
		public int CountItems() {
			return this.Properties.GetItems().Count();
		}

		/// <summary>
		/// Fonction permettant de configurer le controle pour qu'il soit simplifié lorsque toutes les cases sont cochés ou décochés.
		/// </summary>
		/// <param name="pValueMember">Nom de la propriété à mettre en valeur.</param>
		/// <param name="pDisplayMember">Nom de la propriété à afficher.</param>
		/// <param name="pTextAllItemsSelect">Texte qui s'affiche lorsque toutes les cases sont cochés.</param>
		/// <param name="pTextManyItemsSelect">Texte qui s'affiche lorsque plusieurs cases sont cochés.</param>
		public void Configuration(string pValueMember, string pDisplayMember, string pTextAllItemsSelect, string pTextManyItemsSelect) {
			this.Properties.IncrementalSearch = true;
			this.Properties.ValueMember = pValueMember;
			this.Properties.DisplayMember = pDisplayMember;
			this.CustomDisplayText += (s, e) => {
				// A null or empty value also shows the all-items text, so nothing checked and
				// everything checked read the same. With exactly one item checked, no branch
				// applies and the default text stays.
				if (e.Value == null || e.Value.ToString() == "" || this.SelectedItems().Count == this.Properties.Items.Count()) {
					e.DisplayText = pTextAllItemsSelect;
				} else if (this.SelectedItems().Count > 1) {
					e.DisplayText = pTextManyItemsSelect;
				}
			};
		}

		/// <summary>
		/// Fonction permettant de configurer le controle pour qu'il soit simplifié lorsque toutes les cases sont cochés ou décochés.
		/// </summary>
		/// <param name="pValueMember">Nom de la propriété à mettre en valeur.</param>
		/// <param name="pDisplayMember">Nom de la propriété à afficher.</param>
		/// <param name="pTextNoItemsSelect">Texte qui s'affiche lorsque aucunes cases sont cochés.</param>
		/// <param name="pTextAllItemsSelect">Texte qui s'affiche lorsque toutes les cases sont cochés.</param>
		/// <param name="pTextManyItemsSelect">Texte qui s'affiche lorsque plusieurs cases sont cochés.</param>
		/// <param name="pTextOneItemsSelect">Texte qui s'affiche lorsque une case est cochés.</param>
		public void Configuration(string pValueMember, string pDisplayMember, string pTextNoItemsSelect, string pTextAllItemsSelect, string pTextManyItemsSelect, string pTextOneItemsSelect) {
			this.Properties.IncrementalSearch = true;
			this.Properties.ValueMember = pValueMember;
			this.Properties.DisplayMember = pDisplayMember;
			this.CustomDisplayText += (s, e) => {
				// The Count > 0 test keeps an empty list, where 0 equals 0, from showing the
				// all-items text; it falls through to the none text instead.
				if (this.SelectedItems().Count == this.Properties.Items.Count() && this.SelectedItems().Count > 0) {
					e.DisplayText = pTextAllItemsSelect;
				} else if (this.SelectedItems().Count > 1) {
					e.DisplayText = pTextManyItemsSelect;
				} else if (this.SelectedItems().Count == 1) {
					e.DisplayText = pTextOneItemsSelect;
				} else {
					e.DisplayText = pTextNoItemsSelect;
				}
			};
		}

		/// <summary>
		/// Fonction permettant de cocher les cases correspondantes parmis les valeurs données.
		/// </summary>
		/// <param name="pSelectedValues">Liste des valeurs à cocher.</param>
		public void CheckItems(List<string> pSelectedValues) {
			foreach (CheckedListBoxItem cibItem in this.Properties.GetItems()) {
				// Values are matched case-insensitively by upper-casing both sides, so "abc"
				// checks an item whose value is "ABC". Every item not in the list is unchecked,
				// and a null list or a null item value throws.
				if (pSelectedValues.Select(x => x.ToUpper()).Contains(cibItem.Value.ToString().ToUpper())) {
					cibItem.CheckState = CheckState.Checked;
				} else {
					cibItem.CheckState = CheckState.Unchecked;
				}
			}
		}

		#endregion

		#region Accroches handlers

		/// <summary>
		/// Fonction gérant le changement de valeur dans le controle.
		/// </summary>
		/// <param name="sender">Object d'envoie.</param>
		/// <param name="e">Objet d'argument.</param>
		private void BravavelCheckedComboboxEdit_EditValueChanged(object sender, EventArgs e) {
			// This handler hooks the display text once, on the first value change, and that text
			// is only set when exactly one item is checked.
			if (this.fOneItemDisplayTextHooked) {
				return;
			}
			this.fOneItemDisplayTextHooked = true;
			this.CustomDisplayText += (s, c) => {
				// Personnalisation du texte d'affichage si un seul élément est sélectionné.
				if (this.SelectedItems().Count == 1) {
				   // The fallback text is used when no checked item is found or when the checked
				   // item has no description.
				   c.DisplayText = this.Properties.Items.FirstOrDefault(i => i.CheckState == CheckState.Checked)?.Description ?? "1 élément.";
				}
			};
		}

		#endregion

		#region Code généré par le Concepteur de composants

		/// <summary>
		///     Libère les ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The components field is only disposed when it is set, since it can be null here.
			if (disposing && this.components != null) {
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
			this.SuspendLayout();
			// 
			// fProperties
			// 
			this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.fProperties.Name = "fProperties";
			// 
			// BravavelCheckedComboboxEdit
			// 
			this.EditValueChanged += new System.EventHandler(this.BravavelCheckedComboboxEdit_EditValueChanged);
			((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private IContainer components;
		private bool fOneItemDisplayTextHooked;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit fProperties;
	}
}
