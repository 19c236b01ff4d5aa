/*
 * Request data for creating a memento: originator and memento types, its property-set form and
 * lookup table, with Result settable for the answer.
 */
using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core
{
    public interface ICreateMementoRequestEventArgs
    {
        Type OriginatorType { get; }
        Type MementoType { get; }
        IPropertySet PropertySetRepresentation { get; }
        IMementoMetaInformationLookUpTable MetaInformationLookUpTable { get; }
        object Result { get; set; }
    }
}
