/*
 * Stores one node of a text document tree: a header, teaser and footer plus an ordered mix of text
 * objects and child paragraphs. Both kinds share one running index but are kept in two
 * dictionaries, so GetElement returns them in insertion order for the printer. Adding a child
 * paragraph ties it and all its descendants to this node's document and sets their levels one step
 * deeper. It also hands this node's format down to any of them that have none. A static factory
 * builds paragraphs with any leading subset of header, teaser, footer and format.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARDETOR.Common.Core.Print.VirtualDocumentString {
	class StringParagraph : IParagraph {

		private IVirtualDocument _virtualDocument;
		private IParagraph parent;
		private IParagraphFormat format;

		private IParagraphObject header, teaser, footer;

		/// <summary>
		/// Keys of both dictionaries come from dictCounter and never collide. After adding text,
		/// then a paragraph, then text, contentDict holds 0 and 2, paragraphDict holds 1, and
		/// ElementCount is 3.
		/// </summary>
		private Dictionary<int, IParagraphObject> contentDict = new Dictionary<int, IParagraphObject>();
		private Dictionary<int, IParagraph> paragraphDict = new Dictionary<int, IParagraph>();

		private int dictCounter = 0;
		private int level;
		private bool overrideTemplate;

		public StringParagraph(IVirtualDocument virtualDocument, IParagraphObject header, IParagraphObject teaser, IParagraphObject footer, IParagraphFormat format) {
			this._virtualDocument = virtualDocument;
			this.header = header;
			this.teaser = teaser;
			this.footer = footer;
			this.format = format;
		}

		/// <summary>
		/// Runs when a paragraph is added. A format is inherited only if the child's is null at
		/// that moment; later changes to the parent's format are not passed down. Grandchildren are
		/// re-parented recursively so each level stays parent level + 1 through the subtree. The
		/// cast is valid because AddContent(IParagraph) accepts only StringParagraph.
		/// </summary>
		private void UpdateChild(StringParagraph parent, StringParagraph child) {
			child.parent = parent;
			// Reading child.VirtualDocument throws if the child was created without a document and
			// is not itself a document.
			if (!child.VirtualDocument.Equals(this.VirtualDocument)) {
				child._virtualDocument = this.VirtualDocument;
			}

			child.level = parent.Level + 1;

			//Falls Paragraph ... mit null erzeugt wurde, koennen in der Format auch gr null eingetragen werden
			if (parent.Format != null && child.Format == null) {
				child.Format = parent.Format;
			}

			if (child.HasParagraphs) {
				foreach (StringParagraph grandchild in child.Paragraphs) {
					this.UpdateChild(child, grandchild);
				}
			}
		}

		#region IParagraph Members

		/// <summary>
		/// Only a node that is itself an IVirtualDocument may lack a document; it then refers to
		/// itself.
		/// </summary>
		public IVirtualDocument VirtualDocument {
			get {
				if (this._virtualDocument == null) {
					if (this is IVirtualDocument)
						this._virtualDocument = (IVirtualDocument)this;
					else
						throw new Exception("Es handelt sich nicht um einen Root Knoten (IVirtualDocument), somit darf virtualDocument nicht null sein, ist es aber!");
				}
				return this._virtualDocument;
			}
		}

		/// <summary>
		/// A new array is built on each call, so changing it does not change the paragraph.
		/// </summary>
		public IParagraphObject[] Contents {
			get {
				return new List<IParagraphObject>(contentDict.Values).ToArray();
			}
		}

		public IParagraph[] Paragraphs {
			get {
				return new List<IParagraph>(paragraphDict.Values).ToArray();
			}
		}

		/// <summary>
		/// Counts both text and paragraph elements; valid indices run from 0 to ElementCount - 1.
		/// </summary>
		public int ElementCount {
			get {
				return dictCounter;
			}
		}

		/// <summary>
		/// Throws for an index that is not in either dictionary.
		/// </summary>
		public object GetElement(int number) {
			if (contentDict.ContainsKey(number))
				return contentDict[number];
			if (paragraphDict.ContainsKey(number))
				return paragraphDict[number];
			throw new Exception("In disem Paragraphen (" + this.Header + ") existiert kein Element mit der Nummer " + number + " max ElementNr: " + dictCounter);
		}

		public void AddContent(IParagraphObject content) {
			if (content == null)
				throw new ArgumentException("ParagraphContent is null!");

			// Post-increment: the element takes the current counter value, which then moves on to
			// the next free index.
			this.contentDict[dictCounter++] = content;
		}

		public void AddContent(IParagraph paragraph) {
			if (paragraph == null)
				throw new Exception("Paragraph is null!");

			if (!(paragraph is StringParagraph))
				throw new Exception("Paragraph is not the same type as Paragraph it should be added to -> it can't be added!");

			this.paragraphDict[dictCounter++] = paragraph;

			// The child is linked after being stored, so its level and format are set before any
			// print.
			this.UpdateChild(this, (StringParagraph)paragraph);
		}

		/// <summary>
		/// Clears only text contents. Child paragraphs stay and are renumbered in their order, so
		/// ElementCount covers only the remaining elements.
		/// </summary>
		public void ClearContent() {
			contentDict.Clear();
			// Sorting by key keeps the children's original order before they are renumbered from
			// 0; for example, keys 1 and 4 become 0 and 1.
			List<IParagraph> kept = paragraphDict.OrderBy(e => e.Key).Select(e => e.Value).ToList();
			paragraphDict.Clear();
			dictCounter = 0;
			foreach (IParagraph p in kept)
				paragraphDict[dictCounter++] = p;
		}

		public bool HasParagraphs {
			get {
				if (paragraphDict.Count > 0)
					return true;
				return false;
			}
		}

		public IParagraphObject Header {
			get {
				// Created on first read, so a paragraph built without a header, teaser or footer
				// still has an object to print.
				if (header == null)
					header = ParagraphObjectFactory.Create();
				return header;
			}
			set { header = value; }
		}

		public IParagraphObject Teaser {
			get {
				if (teaser == null)
					teaser = ParagraphObjectFactory.Create();
				return teaser;
			}
			set { teaser = value; }
		}

		public IParagraphObject Footer {
			get {
				if (footer == null)
					footer = ParagraphObjectFactory.Create();
				return footer;
			}
			set { footer = value; }
		}

		public IParagraphFormat Format {
			get {
				return format;
			}
			set {
				format = value;
			}
		}

		public bool OverrideTemplate {
			get {
				return overrideTemplate;
			}
			set {
				overrideTemplate = value;
			}
		}

		/// <summary>
		/// The root keeps the default 0; children get their level from UpdateChild.
		/// </summary>
		public int Level {
			get {
				return level;
			}
		}

		/// <summary>
		/// Counts the levels in this subtree including this node: a leaf gives 1, and a paragraph
		/// whose child has one child gives 3.
		/// </summary>
		public int LevelDeepness {
			get {
				if (!HasParagraphs)
					return 1;
				int maximum = 0;
				foreach (IParagraph p in paragraphDict.Values) {
					int item = p.LevelDeepness;
					if (item > maximum)
						maximum = item;
				}
				return maximum + 1;
			}
		}

		#endregion
	}

	/// <summary>
	/// Each overload fills the parts it does not take with null; the document is passed through
	/// unchanged.
	/// </summary>
	static class StringParagraphFactory {
		public static IParagraph CreateParagraph(IVirtualDocument virtualDocument) {
			return new StringParagraph(virtualDocument, null, null, null, null);
		}

		public static IParagraph CreateParagraph(IVirtualDocument virtualDocument, IParagraphObject teaser) {
			return new StringParagraph(virtualDocument, null, teaser, null, null);
		}

		public static IParagraph CreateParagraph(IVirtualDocument virtualDocument, IParagraphObject header, IParagraphObject teaser) {
			return new StringParagraph(virtualDocument, header, teaser, null, null);
		}

		public static IParagraph CreateParagraph(IVirtualDocument virtualDocument, IParagraphObject header, IParagraphObject teaser, IParagraphObject footer) {
			return new StringParagraph(virtualDocument, header, teaser, footer, null);
		}

		public static IParagraph CreateParagraph(IVirtualDocument virtualDocument, IParagraphObject header, IParagraphObject teaser, IParagraphObject footer, IParagraphFormat format) {
			return new StringParagraph(virtualDocument, header, teaser, footer, format);
		}
	}
}
