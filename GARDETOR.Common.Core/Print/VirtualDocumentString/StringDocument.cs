/*
 * A document that is itself the root paragraph: teaser and format go to the StringParagraph base,
 * while the template is kept in a field of its own. Paragraphs are made through
 * StringParagraphFactory with this document as the first argument, and Print hands the whole
 * document to a StringDocumentPrinter. The printer is created at the first Print and reused by
 * every later call.
 */
namespace GARDETOR.Common.Core.Print.VirtualDocumentString
{
    internal class StringDocument : StringParagraph, IVirtualDocument
	{
		private IVirtualDocumentTemplate template;

		private StringDocumentPrinter stringDocumentPrinter;

		/// <summary>
		/// The teaser and format constructors pass those values as the third and fifth base
		/// arguments; the template constructors pass no format, so the template is held only in the
		/// field.
		/// </summary>
		public StringDocument()
			: base(null, null, null, null, null)
		{
			InitialiseVirtualStringDocument(null);
		}

		public StringDocument(IParagraphFormat format)
			: base(null, null, null, null, format)
		{
			InitialiseVirtualStringDocument(null);
		}

		public StringDocument(IParagraphFormat format, IParagraphObject teaser)
			: base(null, null, teaser, null, format)
		{
			InitialiseVirtualStringDocument(null);
		}

		public StringDocument(IVirtualDocumentTemplate template)
			: base(null, null, null, null, null)
		{
			InitialiseVirtualStringDocument(template);
		}

		public StringDocument(IVirtualDocumentTemplate template, IParagraphObject teaser)
			: base(null, null, teaser, null, null)
		{
			InitialiseVirtualStringDocument(template);
		}

		/// <summary>
		/// Every constructor ends here, with null when no template was given.
		/// </summary>
		private void InitialiseVirtualStringDocument(IVirtualDocumentTemplate template)
		{
			this.template = template;
		}

		private StringDocumentPrinter StringDocumentPrinter
		{
			get
			{
				// Created on first use, so constructing a document creates no printer, and the
				// same instance serves each later Print.
				if (stringDocumentPrinter == null)
				{
					stringDocumentPrinter = new StringDocumentPrinter(this);
				}
				return stringDocumentPrinter;
			}
		}

		public IParagraph CreateParagraph()
		{
			return StringParagraphFactory.CreateParagraph(this);
		}

		public IParagraph CreateParagraph(IParagraphObject teaser)
		{
			return StringParagraphFactory.CreateParagraph(this, teaser);
		}

		public IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser)
		{
			return StringParagraphFactory.CreateParagraph(this, header, teaser);
		}

		public IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser, IParagraphObject footer)
		{
			return StringParagraphFactory.CreateParagraph(this, header, teaser, footer);
		}

		public IParagraph CreateParagraph(IParagraphObject header, IParagraphObject teaser, IParagraphObject footer, IParagraphFormat format)
		{
			return StringParagraphFactory.CreateParagraph(this, header, teaser, footer, format);
		}

		public IVirtualDocumentTemplate Template
		{
			get { return template; }
			// Replaces the template without any check, so the level-0 rule of
			// VirtualDocumentFactory applies only when a document is created.
			set { template = value; }
		}

		public string Print()
		{
			return StringDocumentPrinter.Print();
		}
	}
}
