using System;
using System.Collections;

namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// Interface representing a module of the GIS application.
    /// </summary>
    public interface IGISModule : IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets the GIS application.
        /// </summary>
        IGISApplication GISApplication { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Initializes the module.
        /// </summary>
        void Initialize(IGISApplication gisApplication);

        /// <summary>
        /// Initializes the view models of the module.
        /// </summary>
        void InitializeViewModels(IGISApplication gisApplication, IList viewModels, IList printMapTemplates);

        #endregion Methods
    }
}
