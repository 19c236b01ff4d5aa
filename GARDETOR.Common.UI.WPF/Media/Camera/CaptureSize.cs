using System;

using Camera_NET;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Media.Camera
{
    /// <summary>
    /// Size identity is width and height only. DisplayName is not part of equality, hashing or
    /// ordering.
    /// </summary>
    class CaptureSize : ICaptureSize, IComparable<ICaptureSize>, IEquatable<ICaptureSize>, IMementoOriginator
    {
        public CaptureSize(Resolution resolution)
        {
            Width = resolution.Width;
            Height = resolution.Height;
            // For example, 640 by 480 gives "640 x 480".
            DisplayName = String.Format("{0} x {1}", Width, Height);
        }
        public CaptureSize(IMemento memento)
        {
            SetMemento(memento);
        }

        internal Resolution GetResolutionType()
        {
            return new Resolution(Width, Height);
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <returns></returns>
        [IncludeInMemento]
        public int Width
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <returns></returns>
        [IncludeInMemento]
        public int Height
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the display-name. E.g. "800 x 600".
        /// </summary>
        /// <returns></returns>
        [IncludeInMemento]
        public string DisplayName
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ICaptureSize other)
        {
            if (other == null)
            {
                return false;
            }

            if ((Height != other.Height) || (Width != other.Width))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj)
        {
            return Equals(obj as ICaptureSize);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is the sum, so 640x480 and 480x640 collide. That is allowed, since equal
            // sizes still hash equally.
            return Width + Height;
        }

        public int CompareTo(ICaptureSize y)
        {
            var x = (ICaptureSize)this;
            // Always false for "this"; the null branches only matter for y. A null y sorts after
            // every instance.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
            }
            // Width decides first and height only breaks ties, so 1920x1080 > 1280x1024.
            if (x.Width > y.Width)
            {
                return 1;
            }
            if (x.Width < y.Width)
            {
                return -1;
            }
            return x.Height.CompareTo(y.Height);
        }

        /// <summary>
        /// Creates an <see cref="IMemento"/> representing the state of this instance.
        /// </summary>
        /// <param name="metaInformationLookUpTable">A lookup table used for mapping stored keys into types.</param>
        /// <returns>
        /// An <see cref="IMemento"/> representing the state of this instance.
        /// </returns>
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new CaptureSizeDump(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Sets the state of this instance using an <see cref="IMemento"/> as origin.
        /// </summary>
        /// <param name="memento">The <see cref="IMemento"/> to use as origin.</param>
        public void SetMemento(IMemento memento)
        {
            // Any memento implementing ICaptureSize, such as CaptureSizeDump, can restore this
            // instance. Other types throw.
            var mementoAsType = memento as ICaptureSize;

            if (mementoAsType == null)
            {
                throw new ArgumentException("Memento not of type ICaptureSize");
            }

            Width = mementoAsType.Width;
            Height = mementoAsType.Height;
            DisplayName = mementoAsType.DisplayName;
        }
    }
}
