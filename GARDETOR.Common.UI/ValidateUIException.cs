/*
 * Exception tied to the UI field whose validation failed. Categorie returns the field name passed
 * to whichever constructor was used, and that may be null.
 */
using System;

namespace GARDETOR.Common.UI
{
    [Serializable]
    public class ValidateUIException : Exception
    {
        protected string mFieldName;

        public ValidateUIException(string fieldName)
        {
            this.mFieldName = fieldName;
        }

        public ValidateUIException(string fieldName, string message) : base(message)
        {
            this.mFieldName = fieldName;
        }

        public ValidateUIException(string fieldName, string message, Exception inner) : base(message, inner)
        {
            this.mFieldName = fieldName;
        }

        public string Categorie
        {
            get { return mFieldName; }
        }
    }
}
