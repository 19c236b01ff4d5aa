// Stand-in for Camera_NET.CameraControl: the WinForms control that shows a camera's output. It is a real user control;
// opening a camera needs DirectShow, which is not here, so no camera is ever set on it.
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace Camera_NET
{
    /// <summary>
    /// Shows the output of a DirectShow camera.
    /// </summary>
    public class CameraControl : UserControl
    {
        /// <summary>
        /// Gets whether a camera is set and its graph built; never, as no camera opens here.
        /// </summary>
        public bool CameraCreated
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the file DirectShow writes its log to.
        /// </summary>
        public string DirectShowLogFilepath { get; set; }

        /// <summary>
        /// Opens the camera given by its moniker at the given resolution. There is no DirectShow here, so no camera opens.
        /// </summary>
        public void SetCamera(IMoniker moniker, Resolution resolution)
        {
            throw new NotSupportedException("DirectShow is not available: the camera cannot be opened.");
        }

        /// <summary>
        /// Closes the camera; does nothing when none is set.
        /// </summary>
        public void CloseCamera()
        {
        }

        /// <summary>
        /// Starts the graph of the camera.
        /// </summary>
        public void RunGraph()
        {
            throw NoCamera();
        }

        /// <summary>
        /// Stops the graph of the camera.
        /// </summary>
        public void StopGraph()
        {
            throw NoCamera();
        }

        /// <summary>
        /// Takes the image as shown by the control.
        /// </summary>
        public Bitmap SnapshotOutputImage()
        {
            throw NoCamera();
        }

        /// <summary>
        /// Takes the image as delivered by the camera.
        /// </summary>
        public Bitmap SnapshotSourceImage()
        {
            throw NoCamera();
        }

        static Exception NoCamera()
        {
            return new InvalidOperationException("No camera is set.");
        }
    }
}
