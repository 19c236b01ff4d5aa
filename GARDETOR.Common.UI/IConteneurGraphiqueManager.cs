using System;
using System.ComponentModel;
using System.IO;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Keeps the saved layouts of one graphic container (a grid view): the active layout, raised through
    /// PropertyChanged ("ActiveLayout") when it changes, the default layout, and saving a layout under a view id.
    /// </summary>
    public interface IConteneurGraphiqueManager : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Name of the container whose layouts are kept (the grid view's name).
        /// </summary>
        string NomConteneur { get; set; }

        /// <summary>
        /// The layout the container shows.
        /// </summary>
        Stream ActiveLayout { get; }

        /// <summary>
        /// The container's layout before any saved view.
        /// </summary>
        Stream DefaultLayout { get; }

        /// <summary>
        /// Saves the layout in the stream under the view id.
        /// </summary>
        void Save(Guid idVue, Stream stream);

        /// <summary>
        /// Makes the layout in the stream the active one.
        /// </summary>
        void ChangerVue(Stream stream);
    }
}
