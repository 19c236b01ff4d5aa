/*
 * Combinable member-lookup flags whose bits 0x01 to 0x40 carry the same values as
 * System.Reflection.BindingFlags; for example, Instance | Public gives 0x14.
 */
using System;

namespace GARDETOR.Common.Core.Reflection
{
    [Flags]
    public enum BindingFlagsGI
    {
        ExcludeIndexers = 0x20000000,
        JustIndexers = 0x40000000,
        None = 0x00,
        IgnoreCase = 0x01,
        DeclaredOnly = 0x02,
        Instance = 0x04,
        Static = 0x08,
        Public = 0x10,
        NonPublic = 0x20,
        FlattenHierarchy = 0x40
    }
}
