/*
 * Event data carrying one item and, optionally, a tab; NomOnglet keeps its default value when the
 * one-argument constructor is used.
 */
using System;

namespace GARDETOR.Common.UI
{
	public class ItemEventArgs : EventArgs 
	{       
		private object item;
		
		public object Item
		{
			get { return item; }
		}

        public NomOnglet NomOnglet { get; private set; }

        public ItemEventArgs(object item)
		{
			this.item = item;
		}

        public ItemEventArgs(object item, NomOnglet onglet)
        {
            this.item = item;
            this.NomOnglet = onglet;
        }
	}
}
