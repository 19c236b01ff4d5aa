using System;
using GARDETOR.Common.Core;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using GDI = System.Drawing;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Defines methods to retrieve environment information.
    /// </summary>
    public class EnvironmentInformation : IEnvironmentInformation
    {
        /// <summary>
        /// A value of -1 means "not yet read". Each getter queries the system only while its field
        /// is negative, and a display change resets all of them to -1.
        /// </summary>
        int _currentDisplayHeightInMillimeter = -1;
        int _currentDisplayHeightInPixel = -1;
        int _currentDisplayWidthInMillimeter = -1;
        int _currentDisplayWidthInPixel = -1;
        int _dpiX = -1;
        int _dpiY = -1;
        /// <summary>
        /// This is a fixed 500 ms. It is not read from the system and is not reset on display
        /// changes.
        /// </summary>
        TimeSpan _longClickDuration = new TimeSpan(0, 0, 0, 0, 500);

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentInformation"/> class.
        /// </summary>
        public EnvironmentInformation()
        {
            // SystemEvents holds a reference to this handler, so the instance stays reachable
            // while subscribed. The finalizer's unsubscribe therefore only runs once that
            // reference is gone.
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="EnvironmentInformation"/> class.
        /// </summary>
        ~EnvironmentInformation()
        {
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
        }

        /// <summary>
        /// Drops every cached measurement so the next read queries the new display configuration,
        /// then notifies subscribers.
        /// </summary>
        void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            _currentDisplayHeightInMillimeter = -1;
            _currentDisplayHeightInPixel = -1;
            _currentDisplayWidthInMillimeter = -1;
            _currentDisplayWidthInPixel = -1;
            _dpiX = -1;
            _dpiY = -1;

            // Subscribers run after the reset, so anything they read is freshly queried.
            OnDisplaySettingsChanged?.Invoke();
        }
        /// <summary>
        /// Gets or sets the method which will be executed if display settings change.
        /// </summary>
        /// <value>The method which will be executed if display settings change.</value>
        public event DisplaySettingsChanged OnDisplaySettingsChanged;
    

        /// <summary>
        /// Gets the height of the current display in millimeter.
        /// </summary>
        /// <value>The height of the current display in millimeter.</value>
        public int CurrentDisplayHeightInMillimeter
        {
            get
            {
                if (_currentDisplayHeightInMillimeter < 0)
                {
                    // VERTSIZE is the physical height in millimetres. For example, a 1080-pixel
                    // display 300 mm tall gives about 91 pixels per inch (1080 / (300 / 25.4)).
                    _currentDisplayHeightInMillimeter = APIWin32.GetDeviceCaps(GDI.Graphics.FromHwnd(IntPtr.Zero).GetHdc(), APIWin32.DisplayDeviceCapability.VERTSIZE);
                }
                return _currentDisplayHeightInMillimeter;
            }
        }

        /// <summary>
        /// Gets the height of the current display in pixel.
        /// </summary>
        /// <value>The height of the current display in pixel.</value>
        public int CurrentDisplayHeightInPixel
        {
            get
            {
                if (_currentDisplayHeightInPixel < 0)
                {
                    _currentDisplayHeightInPixel = APIWin32.GetDeviceCaps(GDI.Graphics.FromHwnd(IntPtr.Zero).GetHdc(), APIWin32.DisplayDeviceCapability.VERTRES);
                }
                return _currentDisplayHeightInPixel;
            }
        }

        /// <summary>
        /// Gets the width of the current display in millimeter.
        /// </summary>
        /// <value>The width of the current display in millimeter.</value>
        public int CurrentDisplayWidthInMillimeter
        {
            get
            {
                if (_currentDisplayWidthInMillimeter < 0)
                {
                    // HORZSIZE is the physical width in millimetres, and HORZRES below is the
                    // width in pixels. Their ratio gives horizontal pixel density.
                    _currentDisplayWidthInMillimeter = APIWin32.GetDeviceCaps(GDI.Graphics.FromHwnd(IntPtr.Zero).GetHdc(), APIWin32.DisplayDeviceCapability.HORZSIZE);
                }
                return _currentDisplayWidthInMillimeter;
            }
        }

        /// <summary>
        /// Gets the width of the current display in pixel.
        /// </summary>
        /// <value>The width of the current display in pixel.</value>
        public int CurrentDisplayWidthInPixel
        {
            get
            {
                if (_currentDisplayWidthInPixel < 0)
                {
                    _currentDisplayWidthInPixel = APIWin32.GetDeviceCaps(GDI.Graphics.FromHwnd(IntPtr.Zero).GetHdc(), APIWin32.DisplayDeviceCapability.HORZRES);
                }
                return _currentDisplayWidthInPixel;
            }
        }

        /// <summary>
        /// Gets the x-axis dpi.
        /// </summary>
        /// <value>The x-axis dpi.</value>
        public int DpiX
        {
            get
            {
                if (_dpiX < 0)
                {
                    // This reads a non-public static property by reflection. If the property is
                    // absent, GetProperty returns null and GetValue throws NullReferenceException.
                    _dpiX = (int)typeof(SystemParameters).GetProperty("DpiX", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
                }
                return _dpiX;
            }
        }

        /// <summary>
        /// Gets the y-axis dpi.
        /// </summary>
        /// <value>The y-axis dpi.</value>
        public int DpiY
        {
            get
            {
                if (_dpiY < 0)
                {
                    // The Y value comes from the non-public "Dpi" property, not a "DpiY" one, and
                    // the same reflection failure mode applies.
                    _dpiY = (int)typeof(SystemParameters).GetProperty("Dpi", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
                }
                return _dpiY;
            }
        }

        /// <summary>
        /// Gets the duration for a long click.
        /// </summary>
        /// <value>The duration for a long click.</value>
        public TimeSpan LongClickDuration
        {
            get
            {
                return _longClickDuration;
            }
        }
    }
}
