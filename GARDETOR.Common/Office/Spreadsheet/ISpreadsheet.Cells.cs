using System;
using System.Collections;

namespace GARDETOR.Common.Office.Spreadsheet
{
    /// <summary>
    /// Definition of a spreadsheet cell.
    /// </summary>
    public interface ICell
    {
        #region Properties

        /// <summary>
        /// An unique identifier for the column the cell is within.
        /// </summary>
        object ColumnID { get; }

        /// <summary>
        /// An unique identifier for the row the cell is within.
        /// </summary>
        object RowID { get; }

        /// <summary>
        /// The value type.
        /// </summary>
        Type ValueType { get; }

        /// <summary>
        /// The value of the cell.
        /// </summary>
        object Value { get; set; }

        #endregion
    }

    /// <summary>
    /// Definition of a spreadsheet cell collection.
    /// </summary>
    public interface ICellCollection : IEnumerable
    {
        #region Properties

        /// <summary>
        /// An unique identifier for the first column in this cell collection.
        /// </summary>
        object StartColumnID { get; }

        /// <summary>
        /// An unique identifier for the first row in this cell collection.
        /// </summary>
        object StartRowID { get; }

        /// <summary>
        /// An unique identifier for the last column in this cell collection.
        /// </summary>
        object EndColumnID { get; }

        /// <summary>
        /// An unique identifier for the last row in this cell collection.
        /// </summary>
        object EndRowID { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a cell to this cell collection.
        /// </summary>
        /// <param name="cell">The cell to add.</param>
        void Add(ICell cell);

        /// <summary>
        /// Adds a range of cells to this cell collection.
        /// </summary>
        /// <param name="cellCollection">The cell collection to add.</param>
        void AddRange(ICellCollection cellCollection);

        /// <summary>
        /// The count of cells in this cell collection.
        /// </summary>
        long Count { get; }

        /// <summary>
        /// Gets the cell corresponding to the given row and column id.
        /// </summary>
        /// <param name="rowID">The row id.</param>
        /// <param name="columnID">The column id.</param>
        /// <returns>The corresponding cell.</returns>
        ICell GetCell(object rowID, object columnID);

        /// <summary>
        /// Gets the specified cell collection.
        /// </summary>
        /// <param name="startRowID">The start row id.</param>
        /// <param name="startColumnID">The start column id.</param>
        /// <param name="endRowID">The end row id.</param>
        /// <param name="endColumnID">The end column id.</param>
        /// <returns>The cells within the given range.</returns>
        ICellCollection GetCells(object startRowID, object startColumnID, object endRowID, object endColumnID);

        /// <summary>
        /// Removes a cell from this cell collection.
        /// </summary>
        /// <param name="cell">The cell to remove.</param>
        void Remove(ICell cell);

        /// <summary>
        /// Removes a range of cells from this cell collection.
        /// </summary>
        /// <param name="cellCollection">The cell collection to remove.</param>
        void RemoveRange(ICellCollection cellCollection);

        #endregion
    }

    /// <summary>
    /// Definition of a spreadsheet range.
    /// </summary>
    public interface IRange
    {
        #region Properties

        /// <summary>
        /// The first cell.
        /// </summary>
        ICell FirstCell { get; }

        /// <summary>
        /// The last cell.
        /// </summary>
        ICell LastCell { get; }

        /// <summary>
        /// The worksheet.
        /// </summary>
        ISpreadsheet Spreadsheet { get; }

        #endregion
    }
}
