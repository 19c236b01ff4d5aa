/*
 * Declares a keyed cache; GetItem reports through its bool whether the item was found.
 */
namespace GARDETOR.Common.Core.Data
{
    public interface ICache<T1, T2>
    {
        void Clear();
        bool GetItem(T1 identifier, out T2 item);
        void RemoveItem(T1 identifier);
        void SetItem(T1 identifier, T2 item);
    }
}
