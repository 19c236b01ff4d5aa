/*
 * Ribbon button that sends the active map view's extent as a /Navigation request through the
 * shared HTTP client. The add-in must be initialized before it is clicked. Without an active map
 * view, the click does nothing.
 */
using ArcGIS.Desktop.Framework.Contracts;
using ArcGIS.Desktop.Mapping;
using GARDETOR.Common.Core;
using GARDETOR.Common.Networking.Http;
using GARDETOR.Global;
using GARDETOR.KomVish_GIS_AddIn;
using System;

namespace KomVish_ArcGISPro_AddIn
{
    internal class ShowCurrentViewInKomVish : Button
    {
        /// <summary>
        /// Executes the button.
        /// </summary>
        protected override void OnClick()
        {
            try
            {
                //get the active mapview
                if (MapView.Active == null)
                    return;

                // Create new HTTP request and send to KomVISH
                IHttpRequest request = HTTPRequestHelper.GenerateHttpRequest(MapView.Active.Extent);
                // The result of SendRequest is not read; the button only sends.
                KomVish_GIS_AddIn.HttpClient.SendRequest(request);
            }
            catch (Exception ex)
            {
                // Failures, including a null client before initialization, are shown through the
                // message-box exception handler.
                GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(ex);
            }
        }
    }
}
