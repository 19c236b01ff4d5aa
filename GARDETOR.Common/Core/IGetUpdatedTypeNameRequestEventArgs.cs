/*
 * Old and updated type representations; only the full updated one is settable by handlers.
 */
namespace GARDETOR.Common.Core
{
    public interface IGetUpdatedTypeNameRequestEventArgs
    {
        string TypeRepresentation { get; }
        string TypeRepresentationFull { get; }
        string UpdatedTypeRepresentation { get; }
        string UpdatedTypeRepresentationFull { get; set; }
    }
}
