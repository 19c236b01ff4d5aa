/*
 * Renders a virtual document as plain text by walking its paragraph tree depth-first and appending
 * fixed-width lines to an in-memory buffer. Each paragraph's format is chosen from the document
 * template or its own format. That format is then turned into a left prefix and a right postfix
 * string, which carry the margins and borders of all enclosing paragraphs. Margins, borders and
 * padding are drawn around the header, teaser, elements and footer, and the text lines come from a
 * StringParagraphObjectPrinter for that paragraph's format. Print starts the walk and returns the
 * whole buffer.
 */
using System;
using System.Linq;
using System.Text;

namespace GARDETOR.Common.Core.Print.VirtualDocumentString {
	class StringDocumentPrinter {
		IVirtualDocument virtualDocument;
		IOutputWrapper outputWrapper;
		int virtualDocumentGlboalWidth;

		public StringDocumentPrinter(IVirtualDocument virtualDocument) {
			this.virtualDocument = virtualDocument;
		}

		/// <summary>
		/// Created on first use; every drawing method appends to this one buffer, which Print
		/// returns.
		/// </summary>
		private IOutputWrapper OutputWrapper {
			get {
				if (outputWrapper == null) {
					outputWrapper = new MemoryOutputWrapper(new StringBuilder());
				}
				return outputWrapper;
			}
		}

		/// <summary>
		/// Collects lines in a StringBuilder; AppendLine ends each line with Environment.NewLine.
		/// </summary>
		class MemoryOutputWrapper : IOutputWrapper {
			StringBuilder stringBuilder;

			public MemoryOutputWrapper(StringBuilder stringBuilder) {
				this.stringBuilder = stringBuilder;
			}

			public void AppendLine(string line) {
				stringBuilder.AppendLine(line);
			}

			public override string ToString() {
				return stringBuilder.ToString();
			}
		}

		public string Print() {
			// The document itself is treated as the root paragraph, so it must have its own format
			// or a template format for its level, or this throws.
			IParagraphFormat overallFormat = DetermineParagraphFormat(virtualDocument);
			virtualDocumentGlboalWidth = overallFormat.GlobalWidth;

			// The root starts with no parent format and an empty prefix and postfix, so its
			// postfix comes from its own MarginRight.
			PrintRecursion(virtualDocument, null, "", "");

			return OutputWrapper.ToString();
		}

		/// <summary>
		/// An explicit format wins only when there is no template, the template has no format for
		/// the paragraph's level, or the paragraph sets OverrideTemplate; otherwise the template
		/// format for the paragraph's level is used even if the paragraph has its own.
		/// </summary>
		private IParagraphFormat DetermineParagraphFormat(IParagraph paragraph) {
			// Both sources missing is a programming error; the message names the header and level
			// so the paragraph can be found.
			if ((virtualDocument.Template == null || virtualDocument.Template.GetFormat(paragraph.Level) == null) && paragraph.Format == null)
				throw new Exception("Programmatischer Fehler: Template und paragraph.Format auf einem Level dürfen nicht gleichzeitig null sein! Paragraph Header: " + paragraph.Header + ", Paragraph Level: " + paragraph.Level);

			if (virtualDocument.Template == null || paragraph.OverrideTemplate || virtualDocument.Template.GetFormat(paragraph.Level) == null) {
				return paragraph.Format;
			}
			return virtualDocument.Template.GetFormat(paragraph.Level);
		}

		/// <summary>
		/// Output order per paragraph: top margin, top border, top padding, header, teaser,
		/// elements in index order, footer, then padding, border and margin again at the bottom.
		/// Child paragraphs recurse with this paragraph's format, prefix and postfix, so nested
		/// boxes are drawn inside the parent's borders.
		/// </summary>
		private void PrintRecursion(IParagraph paragraph, IParagraphFormat parentParagraphFormat, string lastParagraphPrefix, string lastParagraphPostfix) {
			IParagraphFormat format = DetermineParagraphFormat(paragraph);

			string actPrefix = GetActParagraphPrefix(format, lastParagraphPrefix);
			string actPostfix = GetActParagraphPostfix(format, parentParagraphFormat, lastParagraphPrefix.Length, actPrefix.Length, lastParagraphPostfix);

			StringParagraphObjectPrinter pop = new StringParagraphObjectPrinter(format);

			CreateTopMargin(format, actPrefix, actPostfix);
			CreateTopBorder(format, actPrefix, actPostfix);
			pop.CreatePaddingTop(OutputWrapper, actPrefix, actPostfix);

			pop.CreateParagraphObject(OutputWrapper, paragraph.Header, actPrefix, actPostfix);
			pop.CreateParagraphObject(OutputWrapper, paragraph.Teaser, actPrefix, actPostfix);
			int n = paragraph.ElementCount;
			for (int i = 0; i < n; i++) {
				object element = paragraph.GetElement(i);

				if (element is IParagraphObject) {
					pop.CreateParagraphObject(OutputWrapper, (IParagraphObject)element, actPrefix, actPostfix);
				} else if (element is IParagraph) {
					PrintRecursion((IParagraph)element, format, actPrefix, actPostfix);
				} else {
					// Elements may only be IParagraphObject or IParagraph; anything else stops the
					// whole print and reports the index and type.
					throw new Exception("Element #" + i + " des Paragraphen hat unbekannten Typ: " + element.GetType());
				}
			}
			pop.CreateParagraphObject(OutputWrapper, paragraph.Footer, actPrefix, actPostfix);

			pop.CreatePaddingBottom(OutputWrapper, actPrefix, actPostfix);
			CreateBottomBorder(format, actPrefix, actPostfix);
			CreateBottomMargin(format, actPrefix, actPostfix);
		}

		private string GetSpaceString(int numberOfSpaces) {
			return new StringBuilder().Append(' ', numberOfSpaces).ToString();
		}

		/// <summary>
		/// MarginLeft is an absolute column from the document's left edge, not an offset from the
		/// parent. A parent prefix "  |" (3 characters) with MarginLeft 5 becomes "  |  ", while
		/// MarginLeft 1 cuts it to " ", dropping the parent's border. The paragraph's own left
		/// border is appended after that.
		/// </summary>
		private string GetActParagraphPrefix(IParagraphFormat format, string parentPrefix) {
			string prefix = "";
			if (format.MarginLeft > parentPrefix.Length) {
				prefix = parentPrefix + GetSpaceString(format.MarginLeft - parentPrefix.Length);
			} else if (format.MarginLeft < parentPrefix.Length) {
				prefix = parentPrefix.Substring(0, format.MarginLeft);
			} else {
				prefix = parentPrefix;
			}
			return prefix + GetLeftBorderElement(format);
		}

		/// <summary>
		/// The postfix fills the gap from this paragraph's right edge to the parent's right edge;
		/// at the root only MarginRight counts. Example: parent prefix 3 plus width 40 ends at 43,
		/// and child prefix 5 plus width 30 plus border 1 ends at 36, so 7 spaces go before the
		/// parent postfix. A negative gap removes that many leading characters of the parent
		/// postfix, or all of it when the gap is larger.
		/// </summary>
		private string GetActParagraphPostfix(IParagraphFormat format, IParagraphFormat parentParagraphFormat, int parentPrefixLength, int actPrefixLength, string parentPostfix) {
			int postfixMaking = format.MarginRight;
			if (parentParagraphFormat != null) {
				int parentEndRelativeInDoc = parentPrefixLength + parentParagraphFormat.Width;
				int actEndRelativeInDoc = actPrefixLength + format.Width;
				if (format.BorderStyle != ParagraphFormatBorderStyleType.none) {
					actEndRelativeInDoc += format.BorderWidth;
				}

				postfixMaking = -(actEndRelativeInDoc - parentEndRelativeInDoc);
			}

			string postfix = "";
			if (postfixMaking > 0) {
				postfix = GetSpaceString(postfixMaking) + parentPostfix;
			} else if (postfixMaking < 0) {
				int posit = -postfixMaking;
				if (posit > parentPostfix.Length) {
					postfix = "";
				} else {
					postfix = parentPostfix.Substring(posit, parentPostfix.Length - posit);
				}
			}

			// The right border comes first so it sits directly after the text area.
			return GetRightBorderElement(format) + postfix;

		}

		/// <summary>
		/// Margin rows lie outside this paragraph's border. So the last BorderWidth characters of
		/// the prefix (its own left border) and the first BorderWidth characters of the postfix
		/// (its own right border) are cut and replaced by spaces spanning Width plus both border
		/// widths. Example: prefix "  ##" with BorderWidth 2 keeps "  ".
		/// </summary>
		private void CreateTopMargin(IParagraphFormat format, string prefix, string postfix) {
			int length = prefix.Length - format.BorderWidth;
			if (length < 0)
				length = 0;
			string prefixMaking = prefix.Substring(0, length);

			length = postfix.Length - format.BorderWidth;
			if (length < 0)
				length = 0;
			// The start index is clamped like the length, so a BorderWidth larger than the
			// postfix length gives an empty postfix.
			string postfixMaking = postfix.Substring(Math.Min(format.BorderWidth, postfix.Length), length);

			for (int i = 0; i < format.MarginTop; i++) {
				OutputWrapper.AppendLine(prefixMaking + GetSpaceString(format.Width + 2 * format.BorderWidth) + postfixMaking);
			}
		}

		/// <summary>
		/// Same trimming as the top margin, repeated MarginBottom times.
		/// </summary>
		private void CreateBottomMargin(IParagraphFormat format, string prefix, string postfix) {
			int length = prefix.Length - format.BorderWidth;
			if (length < 0)
				length = 0;
			string prefixMaking = prefix.Substring(0, length);

			length = postfix.Length - format.BorderWidth;
			if (length < 0)
				length = 0;
			string postfixMaking = postfix.Substring(Math.Min(format.BorderWidth, postfix.Length), length);

			for (int i = 0; i < format.MarginBottom; i++) {
				OutputWrapper.AppendLine(prefixMaking + GetSpaceString(format.Width + 2 * format.BorderWidth) + postfixMaking);
			}
		}

		/// <summary>
		/// A border row is Width characters of the style's pattern placed between the full prefix
		/// and postfix, so its ends meet the side border characters. The row is written BorderWidth
		/// times. Example: dashedDotted with Width 5 gives "- - -".
		/// </summary>
		private void CreateTopBorder(IParagraphFormat format, string prefix, string postfix) {
			StringBuilder sb = new StringBuilder();
			string pattern;
			string line = "";
			int length = format.Width;
			switch (format.BorderStyle) {
			case ParagraphFormatBorderStyleType.none:
				// Style none draws no rows at all, so BorderWidth has no effect here.
				return;
			case ParagraphFormatBorderStyleType.setOfDots:
				pattern = ".";
				for (int i = 0; i < length; i++) {
					sb.Append(pattern);
				}
				line = sb.ToString();
				break;
			case ParagraphFormatBorderStyleType.dashedDotted:
				pattern = "-";
				for (int i = 0; i < length; i++) {
					if (i % 2 == 0) {
						sb.Append(pattern);
					} else {
						sb.Append(" ");
					}
				}
				line = sb.ToString();
				break;
			case ParagraphFormatBorderStyleType.dashed:
				pattern = "-";
				for (int i = 0; i < length; i++) {
					sb.Append(pattern);
				}
				line = sb.ToString();
				break;
			case ParagraphFormatBorderStyleType.takt:
				pattern = "#";
				for (int i = 0; i < length; i++) {
					sb.Append(pattern);
				}
				line = sb.ToString();
				break;
			default:
				throw new Exception("Programmatischer Fehler: BorderStyle " + format.BorderStyle + " nicht implementiert!");
			}

			//Pre Post fix geht  nix "oben" links und rechts
			line = prefix + line + postfix;

			for (int i = 0; i < format.BorderWidth; i++) {
				OutputWrapper.AppendLine(line);
			}
		}

		private void CreateBottomBorder(IParagraphFormat format, string prefix, string postfix) {
			// Top and bottom borders are identical rows.
			CreateTopBorder(format, prefix, postfix);
		}

		/// <summary>
		/// The side border is BorderWidth copies of one character per style; none gives an empty
		/// string, so unbordered paragraphs add no columns.
		/// </summary>
		private string GetLeftBorderElement(IParagraphFormat format) {
			string str = "";
			switch (format.BorderStyle) {
			case ParagraphFormatBorderStyleType.none:
				str = "";
				break;
			case ParagraphFormatBorderStyleType.setOfDots:
				str = new StringBuilder().Append('.', format.BorderWidth).ToString();
				break;
			case ParagraphFormatBorderStyleType.dashedDotted:
				str = new StringBuilder().Append('\'', format.BorderWidth).ToString();
				break;
			case ParagraphFormatBorderStyleType.dashed:
				str = new StringBuilder().Append('|', format.BorderWidth).ToString();
				break;
			case ParagraphFormatBorderStyleType.takt:
				str = new StringBuilder().Append('#', format.BorderWidth).ToString();
				break;
			default:
				throw new Exception("Programmatischer Fehler: BorderStyle " + format.BorderStyle + " nicht implementiert!");
			}

			return str;

		}

		private string GetRightBorderElement(IParagraphFormat format) {
			// Both sides use the same characters.
			return GetLeftBorderElement(format);
		}
	}
}
