/*
 * Draws a grid of coloured square cells, with an optional header row and header column, and lets
 * the user paint cells by dragging with the left mouse button. SetGridSize must run first. It
 * fixes the column and line counts and builds the column-major colour array that SetCellColor,
 * GetCellColor, the mouse handler and OnPaint all read or write. OnPaint draws the headers through
 * DrawEnteteHorizontale and DrawEnteteVerticale, then shifts every cell by one cell size on each
 * axis that has a header. The mouse handler turns pointer coordinates back into a cell index using
 * the same shift, stores SelectedColor there and invalidates the control to get a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARDETOR.Common.UI.Controls
{
    public class GIRawGrid : UserControl
    {
        // Tableau indiquant la couleur de chaque case
        private Color[][] mCellColors;
        /// <summary>
        /// Header labels, one per header cell; the array length, not Columns or Lines, sets how
        /// many header cells are drawn.
        /// </summary>
        protected string[] mEntetesHorizontales;
        protected string[] mEntetesVerticales;
        /// <summary>
        /// Colour written into a cell when the left button drags over it.
        /// </summary>
        protected Color mSelectedColor;



        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The defaults give a 3 by 3 layout of 50-pixel cells, but mCellColors stays null until
        /// SetGridSize runs.
        /// </summary>
        protected int mColumns = 3;
        protected int mLines = 3;
        protected Color mColorEntete = Color.Red;
        protected int mCellWidth = 50;
        protected int mCellHeight = 50;
        /// <summary>
        /// Cursor shown while the pointer is over the control, set by the MouseEnter handler.
        /// </summary>
        protected Cursor mPaintCursor = Cursors.Default;

        public GIRawGrid()
        {
            InitializeComponent();
            // Double buffering keeps the full repaint that follows every painted cell from
            // flickering.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// i is the column index and j the line index, matching the mCellColors[column][line]
        /// layout; out-of-range indexes, or a call before SetGridSize, are ignored. The control is
        /// not invalidated, so the new colour shows at the next repaint.
        /// </summary>
        public void SetCellColor(int i, int j, Color color)
        {
            if (mCellColors != null && i >= 0 && i < this.Columns && j >= 0 && j < this.Lines)
            {
                mCellColors[i][j] = color;
            }
        }

        /// <summary>
        /// Uses the same bounds check as SetCellColor and falls back to White, which is also the
        /// fill SetGridSize gives every cell, so an out-of-range query looks like an unpainted
        /// cell.
        /// </summary>
        public Color GetCellColor(int i, int j)
        {
            if (mCellColors != null && i >= 0 && i < this.Columns && j >= 0 && j < this.Lines)
            {
                return mCellColors[i][j];
            }
            return Color.White;
        }


        public int Columns
        {
            get { return mColumns; }
        }
        public int Lines
        {
            get { return mLines; }
        }

        /// <summary>
        /// A header counts as present only when its array is non-null and non-empty; OnPaint, both
        /// header drawers and the mouse handler use these checks to decide the one-cell offset.
        /// </summary>
        public bool HasEnteteHorizontale
        {
            get { if (EntetesHorizontales != null && EntetesHorizontales.Length > 0) return true; return false; }
        }

        public bool HasEnteteVerticale
        {
            get { if (EntetesVerticales != null && EntetesVerticales.Length > 0) return true; return false; }
        }

        public string[] EntetesHorizontales
        {
            get { return mEntetesHorizontales; }
            set { mEntetesHorizontales = value; }
        }

        public string[] EntetesVerticales
        {
            get { return mEntetesVerticales; }
            set { mEntetesVerticales = value; }
        }
        public Color ColorEntete
        {
            get { return mColorEntete; }
            set { mColorEntete = value; }
        }
        /// <summary>
        /// Resets every cell to White and discards previous colours even when the size is
        /// unchanged; no repaint is requested.
        /// </summary>
        public void SetGridSize(int columns, int lines)
        {
            if (columns < 1 || lines < 1) throw new System.Exception("Columns and lines must be >= 1");

            this.mLines = lines;
            this.mColumns = columns;


            // The outer index is the column and the inner the line, so a 4 by 2 grid gives 4
            // arrays of 2 colours each.
            mCellColors = new Color[mColumns][];
            for (int i = 0; i < mColumns; i++)
            {
                mCellColors[i] = new Color[mLines];
                for (int j = 0; j < mLines; j++)
                {
                    mCellColors[i][j] = Color.White;
                }
            }
        }




        public int CellWidth
        {
            get { return mCellWidth; }
            set { mCellWidth = value; }
        }
        public int CellHeight
        {
            get { return mCellHeight; }
            set { mCellHeight = value; }
        }

        public System.Drawing.Color SelectedColor
        {
            get { return mSelectedColor; }
            set { mSelectedColor = value; }
        }

        public System.Windows.Forms.Cursor PaintCursor
        {
            get { return mPaintCursor; }
            set { mPaintCursor = value; }
        }

        protected void DrawEnteteHorizontale(PaintEventArgs e)
        {
            int uiOffsetX = 0;

            try
            {

                // With a header column present, the header-row labels start one cell to the right,
                // so the top-left corner cell stays empty.
                if (this.HasEnteteVerticale == true)
                {
                    uiOffsetX = 1;
                }

                if (this.Columns >= 1 && this.CellWidth >= 1 && this.CellHeight >= 1)
                {
                    // Walks the labels rather than Columns; the inner loop runs once, pinning
                    // every label to the top row at y = 0.
                    for (int iColumn = 0; iColumn < this.EntetesHorizontales.Length; iColumn++)
                    {
                        for (int iLine = 0; iLine < 1; iLine++)
                        {
                            Rectangle rect = new Rectangle((iColumn + uiOffsetX) * CellWidth,
                            iLine * CellHeight, CellWidth, CellHeight);

                            // Only the pen's brush is used, as the ColorEntete fill of the header
                            // cell; the outline uses the shared black pen.
                            Pen p = new Pen(Brushes.Black);
                            p.Color = this.ColorEntete;
                            e.Graphics.FillRectangle(p.Brush, rect);

                            e.Graphics.DrawRectangle(Pens.Black, rect);
                            // The label text starts at the cell's top-left corner.
                            e.Graphics.DrawString(EntetesHorizontales[iColumn], new Font("Arial", 8), Brushes.Black, rect.X, rect.Y);
                            p.Dispose();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        protected void DrawEnteteVerticale(PaintEventArgs e)
        {
            int uiOffsetTop = 0;

            try
            {

                // Mirror of the horizontal case: labels move down one cell when a header row
                // exists, and x is always 0.
                if (this.HasEnteteHorizontale == true)
                {
                    uiOffsetTop = 1;
                }

                if (this.Lines >= 1 && this.CellWidth >= 1 && this.CellHeight >= 1)
                {
                    for (int iColumn = 0; iColumn < 1; iColumn++)
                    {
                        for (int iLine = 0; iLine < this.EntetesVerticales.Length; iLine++)
                        {
                            Rectangle rect = new Rectangle(iColumn * CellWidth,
                            (iLine + uiOffsetTop) * CellHeight, CellWidth, CellHeight);

                            Pen p = new Pen(Brushes.Black);
                            p.Color = this.ColorEntete;
                            e.Graphics.FillRectangle(p.Brush, rect);

                            e.Graphics.DrawRectangle(Pens.Black, rect);
                            e.Graphics.DrawString(EntetesVerticales[iLine], new Font("Arial", 8), Brushes.Black, rect.X, rect.Y);
                            p.Dispose();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            int uiOffsetTop = 0;
            int uiOffsetLeft = 0;

            try
            {

                if (this.HasEnteteHorizontale == true)
                {
                    // On dessine l'entête horizontale
                    this.DrawEnteteHorizontale(e);
                    uiOffsetTop = 1;
                }

                if (this.HasEnteteVerticale == true)
                {
                    // On dessine l'entête verticale
                    this.DrawEnteteVerticale(e);
                    uiOffsetLeft = 1;
                }

                // The cell loop relies on SetGridSize having built mCellColors; before that, the
                // first index throws and the catch below ends painting after the headers.
                if (this.Columns >= 1 && this.Lines >= 1 && this.CellWidth >= 1 && this.CellHeight >= 1)
                {

                    for (int iColumn = 0; iColumn < this.Columns; iColumn++)
                    {
                        for (int iLine = 0; iLine < this.Lines; iLine++)
                        {
                            Rectangle rect = new Rectangle((iColumn + uiOffsetLeft) * CellWidth,
                            (iLine + uiOffsetTop) * CellHeight, CellWidth, CellHeight);

                            Pen p = new Pen(Brushes.Black);
                            p.Color = mCellColors[iColumn][iLine];
                            e.Graphics.FillRectangle(p.Brush, rect);

                            e.Graphics.DrawRectangle(Pens.Black, rect);
                            p.Dispose();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Last cell painted by dragging, so the mouse handler repaints only when the pointer
        /// crosses into a different cell.
        /// </summary>
        private int mPreviousCellX = -1;
        private int mPreviousCellY = -1;


        private void GIRawGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Integer division maps pixels to cells: with 50-pixel cells, x = 120 gives column
                // 2, and a header column then makes it cell column 1. Positions over a header give
                // -1 and fail the range check.
                int cellX = e.X / CellWidth;
                int cellY = e.Y / CellHeight;

                if (this.HasEnteteHorizontale == true) cellY--;
                if (this.HasEnteteVerticale == true) cellX--;

                if (mCellColors != null && cellX >= 0 && cellX < this.Columns && cellY >= 0 && cellY < this.Lines)
                {
                    // Repeated move events inside one cell are skipped, avoiding a full Invalidate
                    // for each pixel of motion.
                    if (mPreviousCellX != cellX || mPreviousCellY != cellY)
                    {
                        mPreviousCellX = cellX;
                        mPreviousCellY = cellY;

                        mCellColors[cellX][cellY] = SelectedColor;
                        this.Invalidate();
                    }
                }
            }
        }

        private void GIRawGrid_MouseLeave(object sender, EventArgs e)
        {
            // Restores the default cursor when the pointer leaves, undoing the PaintCursor set on
            // enter.
            this.Cursor = Cursors.Default;
        }

        private void GIRawGrid_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = PaintCursor;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GIRawGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "GIRawGrid";
            this.Size = new System.Drawing.Size(225, 177);
            this.MouseEnter += new System.EventHandler(this.GIRawGrid_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.GIRawGrid_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GIRawGrid_MouseMove);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
