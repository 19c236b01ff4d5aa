/*
 * Callback type reporting one sketch attribute change, with its column and new and old values.
 */
using System;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void FeatureSketchAttributeValueChanged (IFeatureSketch sender, IColumnIdentifier column, Object newValue, Object oldValue);
}
