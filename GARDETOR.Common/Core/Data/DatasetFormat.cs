/*
 * Flags over dataset kinds. Each member is a distinct power of two, so FeatureTable | Raster gives
 * 5 and both bits test true.
 */
using System;

namespace GARDETOR.Common.Core.Data
{
    [Flags]
    public enum DatasetFormat
    {
        /// <summary>
        /// Format not defined.
        /// </summary>
        undefined = 0,

        FeatureTable = 1,

        DataTable = 2,

        Raster = 4,

        FileSystem = 8,

        NestedWorkspace = 16,

        ESRIShapefile = 32,
    }
}
