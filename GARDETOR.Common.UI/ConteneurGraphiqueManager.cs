/*
 * Keeps the current layout stream of a named graphical container, forwarding saves to a callback
 * given at construction and announcing each change of layout through PropertyChanged. Save stores
 * a MemoryStream copy of the caller's stream as ActiveLayout. ChangerVue instead adopts the
 * caller's stream itself. Both close the layout that was active before, and Dispose closes the
 * last one. DefaultLayout is only stored and exposed.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARDETOR.Common.UI
{
    public class ConteneurGraphiqueManager : IConteneurGraphiqueManager
    {
        public string NomConteneur { get; set; }

        #region OnPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Manager related
        
        private readonly Action<Guid, string, Stream> _MethodSaveVue;

        /// <summary>
        /// The setter compares references, so PropertyChanged fires only when a different stream
        /// object becomes active.
        /// </summary>
        public Stream ActiveLayout
        {
            get { return _ActiveLayout; }
            private set
            {
                if (_ActiveLayout != value)
                {
                    _ActiveLayout = value;
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ActiveLayout"));
                }
            }
        }

        public Stream DefaultLayout { get => _DefaultLayout; private set => _DefaultLayout = value; }

        private Stream _ActiveLayout;
        private Stream _DefaultLayout;

        #endregion

        #region Constructor    

        public ConteneurGraphiqueManager(Action<Guid, string, Stream> methodSaveConteneur, Stream pDefaultLayout)
        {
            // The callback is required because Save invokes it unconditionally.
            _MethodSaveVue = methodSaveConteneur ?? throw new ArgumentNullException("methodSaveConteneur");
            DefaultLayout = pDefaultLayout;
        }

        #endregion

        #region IConteneurGraphiqueManager

        /// <summary>
        /// The stream must be seekable, since both it and the copy are rewound to position 0. The
        /// callback then receives the original stream, rewound, and the copy stays with this
        /// manager.
        /// </summary>
        public void Save(Guid idVue, Stream stream)
        {
            if (ActiveLayout != null)
                ActiveLayout.Close();

            MemoryStream memoryStream = new MemoryStream();
            stream.CopyTo(memoryStream);
            stream.Seek(0, SeekOrigin.Begin);
            memoryStream.Seek(0, SeekOrigin.Begin);
            ActiveLayout = memoryStream;

            _MethodSaveVue.Invoke(idVue, this.NomConteneur, stream);
        }

        public void Dispose()
        {
            if (ActiveLayout != null)
                ActiveLayout.Close();
        }

        /// <summary>
        /// A null stream leaves the active layout untouched. Otherwise this manager takes over the
        /// given stream and closes it on the next Save, ChangerVue or Dispose.
        /// </summary>
        public void ChangerVue(Stream stream)
        {
            if (stream != null)
            {
                stream.Seek(0, SeekOrigin.Begin);
                if (ActiveLayout != null)
                    ActiveLayout.Close();

                ActiveLayout = stream;
            }

        }

        #endregion

    }
}
