/*
 * Writes a Janus grid's visible columns to an Excel worksheet. GetLstColonnesVisibles orders the
 * columns by grid position and sets up a zero total for each column summed in the grid; callers
 * then write headers in row 1, one row per grid row, and finally the totals row. Each method
 * numbers Excel columns from 1 in that sorted order, so the totals dictionary keys line up with
 * the columns written. Each method wraps any failure in a new Exception whose message is prefixed
 * with the method name.
 */
using System;
using System.Collections.Generic;
using Janus.Windows.GridEX;
using Excel = Microsoft.Office.Interop.Excel;

namespace GARDETOR.Common.UI
{
    public class ExportExcelGrid
    {
       [CLSCompliant(false)]
       public static void AddColonnesEntetesInWorkSheetExcel(ref Microsoft.Office.Interop.Excel.Worksheet xlsfeuille, SortedDictionary<int, GridEXColumn> objDictCol)
	   {
          int iNumColonne = 1;
          try
          {
			 // Sorted keys give ascending grid position, and columns are written side by side even
			 // when positions skip numbers.
			 foreach (int iPos in objDictCol.Keys)
		 	 {
				xlsfeuille.Cells[1, iNumColonne] = objDictCol[iPos].Caption;
				iNumColonne++;
			 }
		  }
          catch (Exception ex)
          { throw new Exception("ExportExcelGrid.AddColonnesEntetesInWorkSheetExcel->" + ex.Message); }
	   }
       
       [CLSCompliant(false)]
       public static void AddDatasInWorkSheetExcel(ref Microsoft.Office.Interop.Excel.Worksheet xlsfeuille, SortedDictionary<int, GridEXColumn> objDictCol, int iNumLigne, GridEXRow objRow, ref Dictionary<int, double> objDictColSum)
	   {
          int iNumColonne = 1;
		  string sColKey = string.Empty;
		  double dSumValTemp = 0;
		  bool bIsOk = false;
		  string sTemp = string.Empty;

          try
          {
             foreach (int iPos in objDictCol.Keys)
             {
                sColKey = objDictCol[iPos].Key;

                xlsfeuille.Cells[iNumLigne, iNumColonne] = objRow.Cells[sColKey].Value;

                // Only columns given a total by GetLstColonnesVisibles are summed.
                if (objDictColSum != null && objDictColSum.ContainsKey(iNumColonne))
                {
                   bIsOk = false;

                   if (objRow.Cells[sColKey].Value != null)
                   {
                        try
                        {
                            // The direct cast succeeds only for a boxed double; an int, decimal or
                            // string throws and falls through to parsing its text, so a boxed int
                            // 5 adds 5.
                            dSumValTemp = (double)objRow.Cells[sColKey].Value;
                        }
                        catch
                        {
                            sTemp = objRow.Cells[sColKey].Value.ToString();
                            bIsOk = double.TryParse(sTemp, out dSumValTemp);

                            // Trims one trailing character at a time until the rest converts:
                            // "15kg" fails, "15k" fails, "15" gives 15. A single unparsable
                            // character adds 0, because TryParse leaves 0 on failure.
                            while (!bIsOk && sTemp.Length > 1)
                            {
                                try
                                {
                                    sTemp = sTemp.Substring(0, sTemp.Length - 1);

                                    if (sTemp.Length > 0)
                                    {
                                        dSumValTemp = Convert.ToDouble(sTemp);
                                        bIsOk = true;
                                    }
                                    else
                                    {
                                        bIsOk = false;
                                        dSumValTemp = 0;
                                    }
                                }
                                catch
                                {
                                    dSumValTemp = 0;
                                    bIsOk = false;
                                }
                            }
                        }
                   }
                   else
                      dSumValTemp = 0;

                   objDictColSum[iNumColonne] = objDictColSum[iNumColonne] + dSumValTemp;
                }

                iNumColonne++;
             }
          }
          catch (Exception ex)
          { throw new Exception("ExportExcelGrid.AddDatasInWorkSheetExcel->" + ex.Message); }
	   }

       /// <summary>
       /// Writes the accumulated totals into row iNumLigne, each in the column its key names.
       /// </summary>
       [CLSCompliant(false)]
       public static void AddDatasInWorkSheetExcel(ref Microsoft.Office.Interop.Excel.Worksheet xlsfeuille, int iNumLigne, Dictionary<int, double> objDictColSum)
       {
          try
          {
			 foreach (int iPos in objDictColSum.Keys)
		 	 {
				xlsfeuille.Cells[iNumLigne, iPos] = objDictColSum[iPos];
			 }
		  }
          catch (Exception ex)
          { throw new Exception("ExportExcelGrid.AddDatasInWorkSheetExcel->" + ex.Message); }
	   }

       public static SortedDictionary<int, GridEXColumn> GetLstColonnesVisibles(GARDETOR.Common.UI.Controls.GIGridEx GridEX, ref Dictionary<int, double> objDictColSum)
	   {
		   SortedDictionary<int, GridEXColumn> objDict = new SortedDictionary<int, GridEXColumn>();
           int iPos = 1;
		   
           try
		   {
			   foreach(GridEXColumn objCol in GridEX.RootTable.Columns)
			   {
				   if(objCol.Visible)
				   {
				       // Two visible columns with the same Position make Add throw.
				       objDict.Add(objCol.Position, objCol);
				   }
			   }

			   foreach (GridEXColumn objCol in objDict.Values)
			   {
                       // Example: visible positions 0, 2 and 5, where position 2 is summed, become
                       // Excel columns 1, 2 and 3, and the totals get key 2 with 0. Add throws if
                       // the passed dictionary already holds that key.
                       if (objCol.AggregateFunction == AggregateFunction.Sum)
                           objDictColSum.Add(iPos, 0);

                       iPos++;
			   }

			   return objDict;
		   }
		   catch (Exception ex)
		   {
			   throw new Exception("ExportExcelGrid.GetLstColonnesVisibles->" + ex.Message);
		   }
	   }
    }
}
