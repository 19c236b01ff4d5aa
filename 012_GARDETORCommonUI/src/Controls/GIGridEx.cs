using System.ComponentModel;

namespace GARDETOR.Common.UI.Controls
{
    /// <summary>
    /// The Janus grid of the GARDETOR views (Views/GridView): a GridEX that registers in the
    /// container of its owner, so it is disposed together with it.
    /// </summary>
    public class GIGridEx : Janus.Windows.GridEX.GridEX
    {
        #region Constructors
        public GIGridEx() : base()
        {
        }

        public GIGridEx(IContainer container) : this()
        {
            container.Add(this);
        }
        #endregion
    }
}
