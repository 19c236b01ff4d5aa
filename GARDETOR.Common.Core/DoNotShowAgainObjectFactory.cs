/*
 * Public entry point that hands out the internal DoNotShowAgainObject only through its
 * IDoNotShowAgainObject interface.
 */
namespace GARDETOR.Common.Core
{
    public static class DoNotShowAgainObjectFactory
    {
        #region Functions

        public static IDoNotShowAgainObject Create(DoNotShowAgainScope scope, string messageID)
        {
            return new DoNotShowAgainObject(scope, messageID);
        }

        #endregion
    }
}
