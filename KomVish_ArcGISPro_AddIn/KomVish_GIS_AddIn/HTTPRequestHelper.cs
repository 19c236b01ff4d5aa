/*
 * Turns a map extent into a GET request for /Navigation, with URL parameters LookAt.X, LookAt.Y
 * and BBOX. Every number is printed with KomVish_GIS_AddIn.HTTPDoubleParseFormatInfo, so
 * KomVish_GIS_AddIn.Initialize must already have run.
 */
using ArcGIS.Core.Geometry;
using GARDETOR.Common.Networking.Http;
using System;

namespace GARDETOR.KomVish_GIS_AddIn
{
    internal static class HTTPRequestHelper
    {
        /// <summary>
        /// Generates a HTTP request from the current view.
        /// </summary>
        /// <param name="envelope">Extent of the current view.</param>
        /// <returns>A new HTTP request from the current view.</returns>
        internal static IHttpRequest GenerateHttpRequest(Envelope envelope)
        {
            // Initialize coordinates
            double x1 = envelope.XMin;
            // y1 takes YMax and y2 takes YMin, so (x1, y1) is the top-left corner and (x2, y2) is
            // the bottom-right corner.
            double y1 = envelope.YMax;
            double x2 = envelope.XMax;
            double y2 = envelope.YMin;
            // The centre is the midpoint of each axis. Example: XMin 100 and XMax 300 give 100 +
            // 200 / 2 = 200; YMin 50 and YMax 150 give 50 + 100 / 2 = 100.
            double centerX = x1 + (x2 - x1) / 2;
            double centerY = y2 + (y1 - y2) / 2;

            // Create PropertySet with entries LookAt.X, LookAt.Y and BBOX
            Common.Core.Data.IPropertySet urlParameters = Global.Core.Data.PropertySetFactory.CreatePropertySet("UrlParameters");
            urlParameters.Add(Global.Core.Data.PropertySetFactory.CreateProperty("LookAt.X", Common.Core.PrintHelper.DoubleToString(centerX, Global.KomVish_GIS_AddIn.HTTPDoubleParseFormatInfo), ""));
            urlParameters.Add(Global.Core.Data.PropertySetFactory.CreateProperty("LookAt.Y", Common.Core.PrintHelper.DoubleToString(centerY, Global.KomVish_GIS_AddIn.HTTPDoubleParseFormatInfo), ""));
            // BBOX lists left,top,right,bottom joined by commas, which is 100,150,300,50 for the
            // extent above. Each value goes through the same format info as the centre point.
            string bboxString = $"{Common.Core.PrintHelper.DoubleToString(x1, Global.KomVish_GIS_AddIn.HTTPDoubleParseFormatInfo)},{Common.Core.PrintHelper.DoubleToString(y1, Global.KomVish_GIS_AddIn.HTTPDoubleParseFormatInfo)},{Common.Core.PrintHelper.DoubleToString(x2, Global.KomVish_GIS_AddIn.HTTPDoubleParseFormatInfo)},{Common.Core.PrintHelper.DoubleToString(y2, Global.KomVish_GIS_AddIn.HTTPDoubleParseFormatInfo)}";
            urlParameters.Add(Global.Core.Data.PropertySetFactory.CreateProperty("BBOX", bboxString, ""));

            // Create HTTP request and set HTTP request method to GET and URL (/Navigation) with URL parameters
            return Global.Networking.Http.HttpFactory.CreateRequest(HttpRequestMethod.GET, "/Navigation", urlParameters, new Version(1, 0), null, null);
        }
    }
}
