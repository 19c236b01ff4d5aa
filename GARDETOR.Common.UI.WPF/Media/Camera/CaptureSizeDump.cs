/*
 * Memento form of a capture size. The AMemento base is built either from a live ICaptureSize or
 * from a stored property set with a lookup table that maps stored keys to types. Width, Height and
 * DisplayName are the settable properties that CaptureSize.SetMemento reads back.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Media.Camera
{
    class CaptureSizeDump : AMemento, ICaptureSize, IComparable<ICaptureSize>, IEquatable<ICaptureSize>
    {
        public CaptureSizeDump(ICaptureSize toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) 
            : base(toDump, metaInformationLookUpTable)
        {}
        public CaptureSizeDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) 
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {}

        #region ICaptureSize Members

        public int Width
        {
            get;
            set;
        }

        public int Height
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public int CompareTo(ICaptureSize other)
        {
            throw new NotSupportedException();
        }

        public bool Equals(ICaptureSize other)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
