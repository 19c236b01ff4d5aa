/*
 * Exception for a meta query object that is not consistent, carrying that object and the message
 * text. Both fields are DataContract members, so they take part in data contract serialization.
 * The one-argument constructor supplies a fixed default message, and ErrorText repeats the text
 * given to the base Exception.
 */
using System;
using System.Runtime.Serialization;
using GARDETOR.Global;


namespace GARDETOR.Common.Database.MetaQuery
{
  [DataContract]
  public class InconsistentMetaQueryException : Exception
  {
    [DataMember]
    private object metaObject;
    [DataMember]
    private string errorText;

    #region Eigenschaften

    public object MetaObject { get { return this.metaObject; } }
    public string ErrorText { get { return this.errorText; } }

    #endregion

    public InconsistentMetaQueryException(object metaObject)
      : this("Inkonsistente MetaQuery", metaObject)
    {
    }

    public InconsistentMetaQueryException(string errorText, object metaObject)
      : base(errorText)
    {
      this.metaObject = metaObject;
      this.errorText = errorText;
    }
  }
}
