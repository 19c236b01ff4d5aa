/*
 * Handler signature taking one exception to process.
 */
using System;

namespace GARDETOR.Common.Core
{
    public delegate void HandleException(Exception e);
}
