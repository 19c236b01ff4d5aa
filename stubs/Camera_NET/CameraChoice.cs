// Stand-in for Camera_NET.CameraChoice: the list of the video input devices of the machine.
using System.Collections.Generic;
using DirectShowLib;

namespace Camera_NET
{
    /// <summary>
    /// Lists the video input devices.
    /// </summary>
    public class CameraChoice
    {
        /// <summary>
        /// Gets the video input devices found by the last UpdateDeviceList.
        /// </summary>
        public List<DsDevice> Devices { get; } = new List<DsDevice>();

        /// <summary>
        /// Lists the video input devices again. There is no DirectShow here, so no device is found.
        /// </summary>
        public void UpdateDeviceList()
        {
            Devices.Clear();
        }
    }
}
