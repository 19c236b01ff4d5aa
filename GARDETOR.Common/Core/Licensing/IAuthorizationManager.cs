/*
 * Reports whether authorization is initialized and builds an authorization exception for callers
 * to throw.
 */
using System;

namespace GARDETOR.Common.Core.Licensing {
	public interface IAuthorizationManager {
		bool Initialized { get; }
		Exception CreateAuthorizationException();
	}
}
