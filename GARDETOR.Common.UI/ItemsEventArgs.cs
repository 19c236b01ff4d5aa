/*
 * Event data carrying a collection of items, stored as given, null included.
 */
using System;
using System.Collections;

namespace GARDETOR.Common.UI
{
	public class ItemsEventArgs : EventArgs 
	{       
		private ICollection items;
		
		public ICollection Items
		{
			get { return items; }
		}
		
		public ItemsEventArgs(ICollection items) 
		{
			this.items = items;
		}
	}
}
