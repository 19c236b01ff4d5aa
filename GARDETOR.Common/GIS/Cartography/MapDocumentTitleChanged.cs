/*
 * Callback type receiving the map document and its new title.
 */
using System;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{ 
    public delegate void MapDocumentTitleChanged (IMapDocument mapDocument, String title);
}
