/*
 * Observable GUI section, reached through IConfigurationGISApplication.GUI, holding two get-only
 * IProperty<bool> switches.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the GUI configuration.
    /// </summary>
    public interface IConfigurationGUI : IObservableClass
    {
        #region Properties

        IProperty<bool> EditPanelOpenAndCloseAutomatically { get; }

        IProperty<bool> HideAttributeTableTab { get; }

        #endregion Properties
    }
}
