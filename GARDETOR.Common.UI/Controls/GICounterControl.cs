/*
 * Draws a titled horizontal gauge whose inner panel is widened in proportion to Valeur over Max.
 * The inner panel is coloured along a gradient from MinColor to MaxColor, and switches to
 * OverflowColor once the value exceeds the maximum. Each setter that affects the bar redraws it at
 * once, unless BeginEdit has turned redrawing off. EndEdit turns redrawing back on and redraws
 * once, so several properties can change with a single refresh. Labels under the bar show the raw
 * value and maximum.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARDETOR.Common.UI.Controls {
	/// <summary>
	/// Composant personnalisé contenant une barre de progression et des libellés permettant d'afficher une valeur et son maximum
	/// </summary>
	public class GICounterControl : UserControl
    {

		private Label labelLibelle;
		private Panel panelBackground;
		private Panel panelValeur;
		private Label labelValeur;
		private Label labelMax;

		private IContainer components;

		private double _valeur = 0;
		private double _max = 0;
		private Color _minColor = Color.LimeGreen;
		private Color _maxColor = Color.Gold;
		private Color _overflowColor = Color.Red;
		/// <summary>
		/// Cleared by BeginEdit and set again by EndEdit; while it is false, setters only store
		/// their value.
		/// </summary>
		private bool _autoRefresh = true;

		public GICounterControl()
		{

			InitializeComponent();
		}

		#region Getters/Setters
		/// <summary>
		/// Valeur du titre
		/// </summary>
		public string Caption
		{
			get
			{
				return this.labelLibelle.Text;
			}
			set
			{
				this.labelLibelle.Text = value;
			}
		}

		/// <summary>
		/// Police du titre
		/// </summary>
		public Font CaptionFont
		{
			get
			{
				return this.labelLibelle.Font;
			}
			set
			{
				this.labelLibelle.Font = value;
			}
		}

		/// <summary>
		/// Texte du titre
		/// </summary>
		public override string Text
		{
			// Text and Caption read and write the same title label.
			get
			{
				return this.labelLibelle.Text;
			}
			set
			{
				this.labelLibelle.Text = value;
			}
		}

		/// <summary>
		/// Alignement du texte
		/// </summary>
		public ContentAlignment TextAlign
		{
			get
			{
				return this.labelLibelle.TextAlign;
			}
			set
			{
				this.labelLibelle.TextAlign = value;
			}
		}

		/// <summary>
		/// Valeur actuelle de la progression
		/// </summary>
		public double Valeur
		{
			get { return _valeur; }
			set
			{
				_valeur = value;

				if (_autoRefresh)
					RefreshStatus();
			}
		}

		/// <summary>
		/// Valeur maximale de la progression
		/// </summary>
		public double Max
		{
			get { return _max; }
			set
			{
				_max = value;

				if (_autoRefresh)
					RefreshStatus();
			}
		}

		/// <summary>
		/// Afficher les valeurs actuelles et maximales de la progression
		/// </summary>
		public bool ShowValues
		{
			// Only labelMax is read, because the setter keeps both value labels in step.
			get { return labelMax.Visible; }
			set
			{
				labelValeur.Visible = value;
				labelMax.Visible = value;
			}
		}
		public Color MinColor
		{
			get { return _minColor; }
			set
			{
				_minColor = value;

				if (_autoRefresh)
					RefreshStatus();
			}
		}

		/// <summary>
		/// Couleur de remplissage en fonction de la progression
		/// </summary>
		public Color MaxColor
		{
			get { return _maxColor; }
			set
			{
				_maxColor = value;

				if (_autoRefresh)
					RefreshStatus();
			}
		}

		/// <summary>
		/// Couleur de la progression lorsque maximum atteint
		/// </summary>
		public Color OverflowColor
		{
			get { return _overflowColor; }
			set
			{
				_overflowColor = value;

				if (_autoRefresh)
					RefreshStatus();
			}
		}
		#endregion

		/// <summary>
		/// Effectuer plusieurs changements simultanés
		/// </summary>
		public void BeginEdit()
		{
			_autoRefresh = false;
		}

		/// <summary>
		/// Valider tous les changements effectués
		/// </summary>
		public void EndEdit()
		{
			_autoRefresh = true;

			RefreshStatus();
		}

		/// <summary>
		/// Mettre à jour l'état de la barre en fonction des paramètres sélectionnés
		/// </summary>
		private void RefreshStatus()
		{
			// Déterminer la largeur de la zone colorée
			double valeurAbsolue = (((double)panelBackground.Width) / ((double)_max)) * ((double)_valeur);

			// For example, a 159-pixel background with Max 200 and Valeur 100 gives 79.5, drawn as
			// 79 pixels. A negative Valeur is drawn as an empty bar.
			if (valeurAbsolue < 0)
				valeurAbsolue = 0;

			// Si débordement
			if (valeurAbsolue > panelBackground.Width)
			{
				// Reached when Valeur is above a positive Max. It is also reached with Max 0 and a
				// positive Valeur, because the division then gives infinity.
				panelValeur.Width = panelBackground.Width;
				panelValeur.BackColor = _overflowColor;
			}
			else
			{
				panelValeur.Width = (int)(valeurAbsolue);

				// Déterminer la couleur de remplissage
				double valeurPourcentage = 0;

				// When Max is 0 the percentage stays 0, so the colour is MinColor.
				if (_max != 0)
				{
					valeurPourcentage = _valeur / _max;
				}

				if (valeurPourcentage < 0)
					valeurPourcentage = 0d;

				if (valeurPourcentage > 1d)
					valeurPourcentage = 1d;

				// Each channel is interpolated linearly and truncated. Halfway between LimeGreen
				// (50,205,50) and Gold (255,215,0) gives (152,210,25), and FromArgb makes the
				// result opaque.
				double r = _minColor.R + valeurPourcentage * (_maxColor.R - _minColor.R);
				double g = _minColor.G + valeurPourcentage * (_maxColor.G - _minColor.G);
				double b = _minColor.B + valeurPourcentage * (_maxColor.B - _minColor.B);

				panelValeur.BackColor = Color.FromArgb((int)r, (int)g, (int)b);
			}

			// Afficher les valeurs actuelles
			labelValeur.Text = _valeur.ToString();
			labelMax.Text = _max.ToString();
		}

		#region Code généré par le concepteur Windows Form
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)

					components.Dispose();


			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelLibelle = new System.Windows.Forms.Label();
			this.panelBackground = new System.Windows.Forms.Panel();
			this.panelValeur = new System.Windows.Forms.Panel();
			this.labelValeur = new System.Windows.Forms.Label();
			this.labelMax = new System.Windows.Forms.Label();
			this.panelBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelLibelle
			// 
			this.labelLibelle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLibelle.Location = new System.Drawing.Point(0, 0);
			this.labelLibelle.Name = "labelLibelle";
			this.labelLibelle.Size = new System.Drawing.Size(159, 13);
			this.labelLibelle.TabIndex = 0;
			this.labelLibelle.Text = "Libellé pour description";
			this.labelLibelle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelBackground
			// 
			this.panelBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelBackground.BackColor = System.Drawing.Color.White;
			this.panelBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBackground.Controls.Add(this.panelValeur);
			this.panelBackground.Location = new System.Drawing.Point(0, 14);
			this.panelBackground.Name = "panelBackground";
			this.panelBackground.Size = new System.Drawing.Size(159, 8);
			this.panelBackground.TabIndex = 1;
			// 
			// panelValeur
			// 
			this.panelValeur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelValeur.BackColor = System.Drawing.Color.Black;
			this.panelValeur.Location = new System.Drawing.Point(0, 0);
			this.panelValeur.Name = "panelValeur";
			this.panelValeur.Size = new System.Drawing.Size(33, 6);
			this.panelValeur.TabIndex = 2;
			// 
			// labelValeur
			// 
			this.labelValeur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelValeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelValeur.Location = new System.Drawing.Point(0, 20);
			this.labelValeur.Name = "labelValeur";
			this.labelValeur.Size = new System.Drawing.Size(84, 16);
			this.labelValeur.TabIndex = 2;
			this.labelValeur.Text = "Valeur";
			this.labelValeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMax
			// 
			this.labelMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMax.Location = new System.Drawing.Point(75, 20);
			this.labelMax.Name = "labelMax";
			this.labelMax.Size = new System.Drawing.Size(84, 16);
			this.labelMax.TabIndex = 3;
			this.labelMax.Text = "Max";
			this.labelMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// CounterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelBackground);
			this.Controls.Add(this.labelMax);
			this.Controls.Add(this.labelValeur);
			this.Controls.Add(this.labelLibelle);
			this.Name = "CounterControl";
			this.Size = new System.Drawing.Size(159, 34);
			this.panelBackground.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
