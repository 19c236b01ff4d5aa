/*
 * Event data carrying the keywords to search for, fixed at construction, and a MatchingItems list
 * that a handler fills in.
 */
using System;

namespace GARDETOR.Common.UI
{
	public class GetMatchingItemsEventArgs : EventArgs 
	{  
		public System.Collections.ICollection MatchingItems
		{
		  get
		  {
            return _items;
		  }
		  set
		  {
            // Copies the assigned collection into a new ArrayList and turns null into an empty
            // one, so the getter never returns null.
            if (value == null)
                _items = new System.Collections.ArrayList();
            else
                _items = new System.Collections.ArrayList(value);
		  }
		}

		private string _keywords = null;
		
		public string Keywords
		{
		  get
		  {
            return _keywords;
		  }
		}
        private System.Collections.ICollection _items = new System.Collections.ArrayList();

        public GetMatchingItemsEventArgs(string keywords)
		{
		  _keywords=keywords;
		}
	}
}
