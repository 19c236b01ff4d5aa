/*
 * Property set of process arguments that is rendered as one argument string for a given culture.
 */
using GARDETOR.Common.Core.Data;
using System;
using System.Globalization;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IProcessArgumentSet : IPropertySet
    {
        String GetArgumentString(CultureInfo cultureInfo);
    }
}
