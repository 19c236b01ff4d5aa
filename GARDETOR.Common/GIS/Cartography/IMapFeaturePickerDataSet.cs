/*
 * Candidates that one feature layer gives to the picker, as a selection set and a sorted copy of
 * it.
 */
using GARDETOR.Common.Database;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapFeaturePickerDataSet
    {
        // Properties

        IFeatureLayer FeatureLayer
        {
            get;
        }
        ISelectionSet SelectionSet
        {
            get;
        }
        ISelectionSet SelectionSetSorted
        {
            get;
        }
    }
}
