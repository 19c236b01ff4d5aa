namespace GARDETOR.Common.Core.Registry
{
    /// <summary>
    /// LocalMachine is the default value 0.
    /// </summary>
    public enum RootKey
    {
        LocalMachine, // aka HKEY_LOCAL_MACHINE
        CurrentUser,  // aka HKEY_CURRENT_USER
        Users,        // aka HKEY_USERS
        ClassesRoot,  // aka HKEY_CLASSES_ROOT
    }
}
