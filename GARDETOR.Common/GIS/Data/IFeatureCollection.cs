/*
 * Row collection whose Find overloads and hiding indexer return IFeature, looked up by one key,
 * several keys or row index.
 */
using System;
using System.Collections;

using GARDETOR.Common.Database;

namespace GARDETOR.Common.GIS.Data
{
    public interface IFeatureCollection : IRowCollection, IDataRowCollection, IEnumerable
    {
        // Methods

        IFeature Find (Object key);
        IFeature Find (Object[] keys);


        // Properties

        new IFeature this[Int64 rowIndex]
        {
            get;
        }    
    }
}
