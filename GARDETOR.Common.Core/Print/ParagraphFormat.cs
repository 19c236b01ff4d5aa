/*
 * Holds the layout settings of one paragraph (size, tab width, fonts, colours, border, margins and
 * padding) and derives outer and inner sizes from them. Width and Height start at -1, and their
 * setters reject anything below 1, so -1 can only come from the field initialisers. BorderWidth
 * reads as zero while BorderStyle is none, so GlobalWidth and GlobalHeight count the border only
 * once a style is chosen. InnerWidth and InnerHeight subtract padding from Width and Height and
 * ignore border and margin.
 */
using GARDETOR.Common.Core.Media;
using System;

namespace GARDETOR.Common.Core.Print {
    internal class ParagraphFormat : IParagraphFormat
	{
		private bool autoHeight = true; //Default
		/// <summary>
		/// Stays -1 until Width is set; the setter can never restore this value.
		/// </summary>
		private int width = -1;
		private int height = -1; // < 0 = unbegrenzt
		private int tabulatorWidth = 2; // > 0 bedeutet in Anzahl Leerzeichen eines Tab Zeichens ("\t")

		private IFont titleFont;
		private IFont textFont;
		private IColor backgroundColor;
		private IColor borderColor;
		private int borderWidth;
		private ParagraphFormatBorderStyleType borderStyle = ParagraphFormatBorderStyleType.none; //Default
		private int marginLeft;
		private int marginRight;
		private int marginTop;
		private int marginBottom;
		private int paddingLeft;
		private int paddingRight;
		private int paddingTop;
		private int paddingBottom;

		public bool AutoHeight
		{
			get { return this.autoHeight; }
			set { this.autoHeight = value; }
		}

		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				// Zero and every negative value throw, including -1, so an unset width cannot be
				// reassigned once a real one is stored.
				if (value < 1)
				{
					throw new Exception("Width of Paragraph is less than 1");
				}
				width = value;
			}
		}

		public int Height
		{
			get
			{
				return height;
			}
			set
			{
				if (value < 1)
				{
					// Same rule as Width: once set, Height can no longer go back to the -1 of the
					// field.
					throw new Exception("Height of Paragraph is less than 1");
				}
				height = value;
			}
		}

		public int GlobalWidth
		{
			// Border counts on both sides. Example: Width 100, BorderWidth 2 with a style other
			// than none, and margins 5 and 5 give 100 + 4 + 10 = 114; with style none the border
			// adds 0, giving 110.
			get { return Width + 2 * BorderWidth + MarginLeft + MarginRight; }
		}

		public int InnerWidth
		{
			// Padding lies inside Width, so Width 100 with padding 10 and 10 gives 80.
			get { return Width - PaddingLeft - PaddingRight; }
		}

		public int InnerHeight
		{
			// While Height is still -1 this goes negative; with padding 2 and 2 it is -5.
			get { return Height - PaddingTop - paddingBottom; }
		}

		public int GlobalHeight
		{
			get { return Height + 2 * BorderWidth + MarginTop + MarginBottom; }
		}

		public int TabulatorWidth
		{
			get
			{
				return this.tabulatorWidth;
			}
			set
			{
				// Zero passes; only negative values throw.
				if (value < 0)
				{
					throw new Exception("TabulatorWidth darf nicht < 0 sein!");
				}
				this.tabulatorWidth = value;
			}
		}

		public IFont TitleFont
		{
			get { return titleFont; }
			set { titleFont = value; }
		}

		public IFont TextFont
		{
			get { return textFont; }
			set { textFont = value; }
		}

		public IColor BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		public IColor BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		public int BorderWidth
		{
			get
			{
				// The stored width is kept but hidden while the style is none, so the order in
				// which style and width are set does not matter, and the stored value shows again
				// as soon as the style changes.
				if (BorderStyle.Equals(ParagraphFormatBorderStyleType.none))
				{
					return 0;
				}
				return borderWidth;
			}
			set { borderWidth = value; }
		}

		public ParagraphFormatBorderStyleType BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; }
		}

		public int MarginLeft
		{
			get { return marginLeft; }
			set { marginLeft = value; }
		}

		public int MarginRight
		{
			get { return marginRight; }
			set { marginRight = value; }
		}

		public int MarginBottom
		{
			get { return marginBottom; }
			set { marginBottom = value; }
		}

		public int MarginTop
		{
			get { return marginTop; }
			set { marginTop = value; }
		}

		public int PaddingLeft
		{
			get { return paddingLeft; }
			set { paddingLeft = value; }
		}

		public int PaddingRight
		{
			get { return paddingRight; }
			set { paddingRight = value; }
		}

		public int PaddingBottom
		{
			get { return paddingBottom; }
			set { paddingBottom = value; }
		}

		public int PaddingTop
		{
			get { return paddingTop; }
			set { paddingTop = value; }
		}

		public override string ToString()
		{
			// Includes the derived sizes, so it runs the same getters, and BorderWidth shows 0
			// while the style is none.
			return "AutoHeight: " + this.AutoHeight + ", Width: " + Width + ", GlobalWidth: " + GlobalWidth + ", InnerWidth: " + InnerWidth + ", Height: " + Height + ", GlobalHeight: " + GlobalHeight + ", InnerHeight: " + InnerHeight + ", TabulatorWidth: " + TabulatorWidth + ", TitleFont: " + TitleFont + ", TextFont: " + TextFont + ", BackgroundColor: " + BackgroundColor + ", BorderColor: " + BorderColor + ", BorderStyle: " + BorderStyle + ", BorderWidth: " + BorderWidth + ", Margin: L " + MarginLeft + " R "+ MarginRight + " T " + MarginTop + " B "+ MarginBottom + " Padding: L "+ PaddingLeft + ", R " + PaddingRight + " T "+ PaddingTop + " B "+ PaddingBottom + " ";
		}
	}
}
