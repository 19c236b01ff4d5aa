/*
 * Dictionary-backed key-value cache in which each operation locks the inner dictionary, so calls
 * from several threads are serialized. SetItem adds or overwrites, RemoveItem ignores missing
 * keys, and GetItem reports a miss by returning false with item set to default.
 */
namespace GARDETOR.Common.Core.Data
{
	using System.Collections.Generic;

	public class Cache<T1, T2> : ICache<T1, T2>
	{
		private Dictionary<T1, T2> _cache = new Dictionary<T1, T2>();

		public Cache()
		{
		}

		public void Clear()
		{
			lock(_cache)
			{
				_cache.Clear();
			}
		}

		public bool GetItem( T1 identifier, out T2 item )
		{
			lock(_cache)
			{
				if(_cache.ContainsKey( identifier ))
				{
					item = _cache[identifier];
					return true;
				}
				else
				{
					item = default;
					return false;
				}
			}
		}

		public void RemoveItem( T1 identifier )
		{
			lock(_cache)
			{
				if(_cache.ContainsKey( identifier ))
				{
					_cache.Remove( identifier );
				}
			}
		}

		public void SetItem( T1 identifier, T2 item )
		{
			lock(_cache)
			{
				if(_cache.ContainsKey( identifier ))
					_cache[identifier] = item;
				else
					_cache.Add( identifier, item );
			}
		}
	}
}
