// Stand-in for DirectShowLib.DsDevice (DirectShow.NET): a DirectShow device, with the members that
// GARDETOR.Common.UI.WPF's camera classes use.
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    /// <summary>
    /// A DirectShow device, given by its moniker and its friendly name.
    /// </summary>
    public class DsDevice
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DsDevice"/> class.
        /// </summary>
        /// <param name="mon">The moniker of the device.</param>
        /// <param name="name">The friendly name of the device.</param>
        public DsDevice(IMoniker mon, string name)
        {
            Mon = mon;
            Name = name;
        }

        /// <summary>
        /// Gets the moniker of the device.
        /// </summary>
        public IMoniker Mon { get; private set; }

        /// <summary>
        /// Gets the friendly name of the device.
        /// </summary>
        public string Name { get; private set; }
    }
}
