/*
 * Backs a print layout. It mirrors the layout map view's scale and the open map document's title
 * for display, and stamps Date when the map is saved. The constructor hooks the layout's scale
 * event and the application's document-opened event, then calls the document handler once so an
 * already open document is picked up. When ActivationButton's overlay turns on, the application's
 * active map view is switched to the layout and the previous view is remembered. Turning the
 * overlay off restores that view.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.GIS;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.UI.ViewModels;
using System;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class APrintMapTemplateViewModel : AViewModel
    {
        #region Attributes

        private IGISApplication _gisApplication;
        private AToolBarButtonOverlayContentProviderViewModel _activationButton;
        private IMapView _lastActiveMapView;
        #endregion

        #region Constructors

        public APrintMapTemplateViewModel(IGISApplication gisApplication)
            : base(gisApplication.BasicFrame)
        {
            this._gisApplication = gisApplication;

            MapViewLayout = this._gisApplication.MapViewLayout;

            MapViewLayout.ScaleChanged += new MapViewScaleChanged(MapViewLayout_ScaleChanged);
            this._gisApplication.OnMapDocumentOpened += new MapDocumentOpened(GISApplication_OnMapDocumentOpened);

            GISApplication_OnMapDocumentOpened(this._gisApplication, this._gisApplication.MapDocument);
        }

        private void MapViewLayout_ScaleChanged(IMapView mapView, double scale)
        {
            // NaN means no scale yet and is passed on unrounded. Other values lose their fraction:
            // 25000.4 becomes 25000, printed as "1 : 25,000" where the GUI culture groups digits
            // with commas.
            if (!double.IsNaN(scale))
            {
                scale = Math.Round(scale, 0);
            }
            Scale = scale;
            ScalePrintable = string.Format("1 : {0}", scale.ToString("#,#", Global.Core.CultureGUI));
            FirePropertyChanged(nameof(Scale));
            FirePropertyChanged(nameof(ScalePrintable));
        }

        private void GISApplication_OnMapDocumentOpened(IGISApplication gisApplication, IMapDocument mapDocument)
        {
            // A null document, as when none is open, leaves the title unchanged.
            if (mapDocument == null)
            {
                return;
            }

            
            mapDocument.TitleChanged += new MapDocumentTitleChanged(MapDocument_TitleChanged);
            MapDocument_TitleChanged(mapDocument, mapDocument.Title);
        }

        private void MapDocument_TitleChanged(IMapDocument mapDocument, string title)
        {
            if (mapDocument == null)
            {
                return;
            }

            // The title is read from the document itself rather than from the event argument.
            Title = mapDocument.Title;
            FirePropertyChanged("Title");
        }

        #endregion

        #region Properties

        public double Scale { get; private set;} = double.NaN;

        public string ScalePrintable { get; private set; } = "";

        public string Title { get; protected set; } = "";
        private string _date = "";

        public string Date
        {
            get
            {
                return this._date;
            }
            set
            {
                // Notifies on every assignment, even when the value is unchanged.
                this._date = value;
                FirePropertyChanged("Date");
            }
        }

        public IMapView MapViewLayout { get; }

        public AToolBarButtonOverlayContentProviderViewModel ActivationButton
        {
            get
            {
                return this._activationButton;
            }
            set
            {
                this._activationButton = value;
                this._activationButton.OverlayContentProviderActivationStateChanged += new OverlayContentProviderActivationStateChangedDelegate(_activationButton_OverlayContentProviderActivationStateChanged);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hook for subclasses, called after the layout view has become the active map view.
        /// </summary>
        protected virtual void DoWorkOnActivation() { }

        #region Private

        protected virtual void _activationButton_OverlayContentProviderActivationStateChanged(AToolBarButtonOverlayContentProviderViewModel sender, bool active)
        {
            if (active)
            {
                // The active view is captured before switching so that deactivation can put it
                // back. It is cleared after the restore.
                this._lastActiveMapView = this._gisApplication.MapViewActive;
                this._gisApplication.MapViewActive = this.MapViewLayout;
                DoWorkOnActivation();

            }
            else
            {
                this._gisApplication.MapViewActive = this._lastActiveMapView;
                this._lastActiveMapView = null;
            }
        }


        #endregion
        #endregion

        public void MapSavedToFile()
        {
            // Stamps the current time in the print helper's general long-time format.
            Date =  PrintHelper.DateTimeToString(DateTime.Now, DateTimeRepresentation.DateTimeGeneralLongTime);
        }
    }
}
