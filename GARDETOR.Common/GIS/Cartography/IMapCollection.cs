/*
 * Indexed, enumerable list of maps that can be cleared or have a single map removed.
 */
using System;
using System.Collections;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapCollection : IEnumerable
    {
        // Methods

        void Clear ();


        // Properties

        Int32 Count
        {
            get;
        }
        IMap this[Int32 index]
        {
            get;
        }


        // Methods

        void Remove (IMap map);
    }
}
