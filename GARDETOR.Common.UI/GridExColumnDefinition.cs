using System;
using Janus.Windows.GridEX;

namespace GARDETOR.Common.UI
{
	/// <summary>
	/// Defit comment une colonne dans le control GridEX doit se créer
	/// </summary>
	public class GridExColumnDefinition
	{
        /// <summary>
        /// Defaults are visible with width 50. Strings and StringFormat stay null, and the enums
        /// stay at their zero value.
        /// </summary>
        public GridExColumnDefinition()
        {
            this.Visible = true;
            this.Width = 50;
        }

        /// <summary>
        /// Same visible and width 50 defaults as the empty constructor. FilterEditType and
        /// StringFormat are left at their defaults.
        /// </summary>
        public GridExColumnDefinition(string dataMember,
            ColumnBoundMode boundMode,
            string headerText,
            ColumnType typeColonne,
            EditType editType,
            bool isOld=false)
        {
            this.DataMember = dataMember;
            this.BoundMode = boundMode;
            this.HeaderText = headerText;
            this.TypeColonne = typeColonne;
            this.EditType = editType;
            this.Visible = true;
            this.Width = 50;
            this.IsOld = isOld;
        }

        /// <summary>
        /// Visibility and width come from the caller. FilterEditType is left at its zero value.
        /// </summary>
        public GridExColumnDefinition(string dataMember,
            ColumnBoundMode boundMode,
            string headerText,
            ColumnType typeColonne,
            EditType editType,
            bool isOld,
            bool visible,
            int width)
        {
            this.DataMember = dataMember;
            this.BoundMode = boundMode;
            this.HeaderText = headerText;
            this.TypeColonne = typeColonne;
            this.EditType = editType;
            this.Visible = visible;
            this.Width = width;
            this.IsOld = isOld;
        }

        /// <summary>
        /// Only this constructor sets FilterEditType.
        /// </summary>
        public GridExColumnDefinition(string dataMember,
           ColumnBoundMode boundMode,
           string headerText,
           ColumnType typeColonne,
           EditType editType,
           bool isOld,
           bool visible,
           int width, Janus.Windows.GridEX.FilterEditType filterEditType)
        {
            this.DataMember = dataMember;
            this.BoundMode = boundMode;
            this.HeaderText = headerText;
            this.TypeColonne = typeColonne;
            this.EditType = editType;
            this.Visible = visible;
            this.Width = width;
            this.IsOld = isOld;
            this.FilterEditType = filterEditType;
        }
        
		/// <summary>
		/// Nom de la propriété de l'objet associé
		/// </summary>
		public string DataMember { get; set; }
	
		/// <summary>
		/// Mode d'association
		/// </summary>
		public ColumnBoundMode BoundMode { get; set; }
	
		/// <summary>
		/// Texte de l'en-tête de la colonne
		/// </summary>
		public string HeaderText { get; set; }
	
		/// <summary>
		/// Type de donnée de la colonne
		/// </summary>
		public ColumnType TypeColonne { get; set; }

		/// <summary>
		/// Type de filtre autorisé sur cette colonne 
		/// </summary>
		public FilterEditType FilterEditType { get; set; }

		/// <summary>
		/// Edite Type
		/// </summary>
		public EditType EditType { get; set; }

		/// <summary>
		/// Visible ?
		/// </summary>
		public bool Visible { get; set; }

		/// <summary>
		/// Largeur de la colonne
		/// </summary>
		public int Width { get; set; }

        /// <summary>
        /// Is Old
        /// </summary>
        public bool IsOld { get; set; }

        /// <summary>
        /// No constructor sets StringFormat, so it is null unless assigned afterwards.
        /// </summary>
        public string StringFormat { get; set; }
	}
}
