/*
 * A licence with an activation flag, holder ID and registration date, on top of licence info.
 */
using System;

namespace GARDETOR.Common.Core.Licensing {
    public interface ILicence : ILicenceInfo {        
        bool Activated { get; }
		int LicenceHolderID { get; }        
        DateTime RegisterDate { get; }        
    }
}
