/*
 * Holds the settable factory used to create database adapters.
 */
using GARDETOR.Common.Database.Adapter;

namespace GARDETOR.Common.Database
{
    public interface IEnvironmentAdapter
    {
        IDatabaseAdapterFactory DatabaseAdapterFactory { get; set; }
    }
}
