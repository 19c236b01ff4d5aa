using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Ptv.XServer.Controls.Map.Layers.Shapes;
using Ptv.XServer.Controls.Map.Symbols;

namespace GARDETOR.Common.UI.MapPtv
{
	/// <summary>
	/// Map with two shape layers, one for location markers and one for routes. Points that share a
	/// coordinate share one marker, and its tooltip lists every name.
	/// </summary>
	public class BravavelMapPtv : Ptv.XServer.Controls.Map.FormsMap
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Both layers are added to Layers in each constructor, markers first and routes second.
		/// </summary>
		private ShapeLayer _Marker = new ShapeLayer("Marqueur");
		private ShapeLayer _Itineraire = new ShapeLayer("Itinéraire");

		/// <summary>
		/// Every coordinate added so far. It is null until the first point arrives, and
		/// AddCoordonnees uses that to tell the first call from later ones.
		/// </summary>
		private List<Tuple<Point, string>> _LstCoordonnees;

		private bool _Select;

        private FrameworkElement _MarkerSelect;

		/// <summary>
		/// Tooltip text of the selected marker, or empty when none is selected. A grouped marker
		/// returns all its names, for example "A, B".
		/// </summary>
		public string NameMarkerSelect
		{
			get
			{
				if (_MarkerSelect != null)
				{
					return _MarkerSelect.ToolTip.ToString();
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Each marker element with its map point. This is how a repeated coordinate finds the
		/// marker whose tooltip it extends.
		/// </summary>
		private List<Tuple<FrameworkElement, Point>> _LstMarker;

		/// <summary>
		/// Constructeur
		/// </summary>
		public BravavelMapPtv()
		{
			InitializeComponent();

			this.Layers.Add(_Marker);
			this.Layers.Add(_Itineraire);
		}

		public BravavelMapPtv(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			InitializeComponent();

			this.Layers.Add(_Marker);
			this.Layers.Add(_Itineraire);
		}

		#region Paramétrage Composant
		/// <summary>
		/// Définir les paramètres généraux et spécifiques du composant
		/// </summary>
		/// <param name="mdp"></param>
		/// <param name="url"></param>
		public void SetParametre(string mdp, string url)
		{
			this.XMapCredentials = mdp;
			this.XMapUrl = url;
			this.XMapCopyright = "Quarotra - PTV";
		}
		#endregion

		#region Ajout élément de structure
		/// <summary>
		/// Ajouter un point avec coordonnées (long, lat) et description pour le tooltip
		/// </summary>
		/// <param name="pPoint"></param>
		public void AddCoordonnees(Tuple<Point, string> pPoint)
		{
			if (_LstCoordonnees != null)
			{
				// True only when this exact point was already added under a different description.
				var existe = _LstCoordonnees.Where(m => m.Item1 == pPoint.Item1).Where(m => m.Item2 != pPoint.Item2).Any();

				if (existe)
				{
					// No new marker or list entry is made. The name is appended to the existing
					// tooltip, so "A" becomes "A, B".
					var p = _LstMarker.Where(m => m.Item2 == pPoint.Item1).FirstOrDefault().Item1;

					p.ToolTip = p.ToolTip?.ToString() + new StringBuilder(", ").Append(pPoint.Item2).ToString();
				}
				else
				{
					_LstCoordonnees.Add(pPoint);

					AddMarker(pPoint);
				}

				// The view is refit over all stored points and inflated by 1.25, so markers at the
				// edges stay visible.
				SetEnvelope(new Ptv.XServer.Controls.Map.MapRectangle(_LstCoordonnees.Select(p => p.Item1)).Inflate(1.25d));
			}

			// First call: the list is created and the view covers only that single point. The
			// block above was skipped because the list was still null.
			if (_LstCoordonnees == null)
			{
				_LstCoordonnees = new List<Tuple<Point, string>>();

				_LstCoordonnees.Add(pPoint);

				if (_LstCoordonnees.Count() > 0)
				{
					SetEnvelope(new Ptv.XServer.Controls.Map.MapRectangle(_LstCoordonnees.Select(p => p.Item1).First()).Inflate(1.25d));
				}

				AddMarker(pPoint);
			}
		}

		/// <summary>
		/// Ajouter plusieurs points avec une liste de coordonnées (Long, Lat, Desc)
		/// </summary>
		/// <param name="pPoints"></param>
		public void AddCoordonnees(List<Tuple<Point, string>> pPoints)
		{
			foreach (var item in pPoints)
			{
				AddCoordonnees(item);
			}
		}

		/// <summary>
		/// Ajouter point avec coordonnées et description pour tooltip
		/// </summary>
		/// <param name="latitude"></param>
		/// <param name="longitude"></param>
		/// <param name="nom"></param>
		public void AddCoordonnees(double latitude, double longitude, string nom)
		{
			AddCoordonnees(new Tuple<Point, string>(new Point(longitude, latitude), nom));
		}
		#endregion

		#region Marker
		/// <summary>
		/// Ajout dans la liste des markers des points avec paramétrage spécifique
		/// </summary>
		/// <param name="p"></param>
		private void AddMarker(Tuple<Point, string> p)
		{
			Control IconMarker = new Cube();

			((Cube)IconMarker).ToolTip = p.Item2;
			((Cube)IconMarker).Color = System.Windows.Media.Colors.Blue;

			((Cube)IconMarker).Width = 20;
			((Cube)IconMarker).Height = 20;

			ShapeCanvas.SetLocation(IconMarker, p.Item1);
			ShapeCanvas.SetScaleFactor(IconMarker, 0.1);


			if (_LstMarker == null)
			{
				_LstMarker = new List<Tuple<FrameworkElement, Point>>();
			}


			// This must run before SetEvenementClique, which takes the marker from
			// _LstMarker.Last().
			_LstMarker.Add(new Tuple<FrameworkElement, Point>(IconMarker, p.Item1));

			SetEvenementClique(IconMarker);

			_Marker.Shapes.Add((FrameworkElement)IconMarker);
		}

		/// <summary>
		/// Configuration des évennements de sélection d'un marker
		/// </summary>
		/// <param name="IconMarker"></param>
		private void SetEvenementClique(FrameworkElement IconMarker)
		{
			// Markers are compared by tooltip text, so two markers with identical text count as
			// the same selection. Selected markers grow to 100 and deselected ones return to 25,
			// not to the initial 20.
			_LstMarker.Last().Item1.MouseLeftButtonDown += (object sender, MouseButtonEventArgs e) =>
			{
				if (_Select && NameMarkerSelect == IconMarker.ToolTip.ToString())
				{
					_Select = false;

					IconMarker.Height = 25;
					IconMarker.Width = 25;

					_MarkerSelect = null;
					return;
				}

				if (_Select && NameMarkerSelect != IconMarker.ToolTip.ToString())
				{
					_MarkerSelect.Height = 25;
					_MarkerSelect.Width = 25;

					IconMarker.Height = 100;
					IconMarker.Width = 100;

					_MarkerSelect = IconMarker;
					return;
				}

				_Select = true;

				IconMarker.Height = 100;
				IconMarker.Width = 100;

				_MarkerSelect = IconMarker;

			};
		}
		#endregion

		#region Itineraire
		/// <summary>
		/// Déterminer les coordonnées qui seront utilisées pour la forme de ligne
		/// </summary>
		/// <param name="pc"></param>
		/// <param name="color"></param>
		/// <param name="toolTip"></param>
		public void SetTrace(PointCollection pc, Color color, string toolTip)
		{
			MapPolyline trace = new MapPolyline
			{
				Points = pc,
			};

			//Epaisseur Trace
			trace.MapStrokeThickness = 10;

			// Arrondir les coins de la ligne, surtout utile avec des épaisseurs de trait importantes.
			trace.StrokeLineJoin = PenLineJoin.Round;

			//Personnaliser le 1er point
			trace.StrokeStartLineCap = PenLineCap.Flat;

			//Point d'arriver (utiliser une flèche)
			trace.StrokeEndLineCap = PenLineCap.Triangle;

			//Colorier trace
			trace.Stroke = new SolidColorBrush(color);

			//Redimensionner trace
			trace.ScaleFactor = 0.2;

			//Description trace
			trace.ToolTip = toolTip;

			//Ajouter à la liste des traces
			this._Itineraire.Shapes.Add(trace);
		}

		/// <summary>
		/// /Afficher dans la cartographie le tracé de l'itinéraire
		/// </summary>
		/// <param name="pPc"></param>
		public void SetArrowDash(PointCollection pPc)
		{
			// Not hit-test visible, so clicks and tooltips reach the route and markers beneath.
			var polylineArrows = new ArrowDashLine
			{
				Points = pPc,
				MapStrokeThickness = 10,
				Stroke = new SolidColorBrush(Colors.Black),
				ScaleFactor = 0.1,
				Fill = new SolidColorBrush(Colors.White),
				IsHitTestVisible = false
			};

			//Ajouter à la liste des traces
			this._Itineraire.Shapes.Add(polylineArrows);
		}

		#endregion

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "BravavelMapPtv";
			this.Size = new System.Drawing.Size(601, 427);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)

					components.Dispose();


			}

			base.Dispose(disposing);
		}
	}
}
