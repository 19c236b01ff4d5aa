/*
 * Lays out a paragraph's text as fixed-width lines and writes each one to an output wrapper
 * between a caller-supplied prefix and postfix. Each public method creates the shared
 * tempLinesList, fills it through the splitting and padding helpers, writes it out and then sets
 * it back to null. The private helpers therefore only work during one of those calls. Text is cut
 * at newlines, wrapped to the format's inner width and padded with spaces. With a fixed height, it
 * is then filled up with blank lines or cut off. The top and bottom padding calls reuse the same
 * path to emit blank lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARDETOR.Common.Core.Text.ReportDocument.Printer.Builder;

namespace GARDETOR.Common.Core.Text.VirtualDocumentString
{
    class StringParagraphObjectPrinter
    {
        private IParagraphFormat format;
        private int splitWidth = 80;
        /// <summary>
        /// Working buffer of finished lines; it is non-null only while a public method is running.
        /// </summary>
        List<string> tempLinesList;

        public StringParagraphObjectPrinter(IParagraphFormat format)
        {
            this.format = format;
            // The wrap width comes from the format's inner width, replacing the default of 80.
            splitWidth = format.InnerWidth;
        }

        /**
         * this is called after all space is given\n
         * <br>
         * this means that text can't go over the border
         */
        public void CreateParagraphObject(IOutputWrapper outputWrapper, IParagraphObject paragraphObject, string prefix, string postfix)
        {
            tempLinesList = new List<string>();

            // Order matters: height trimming counts and extends the lines that splitting has
            // already produced.
            SplitToLentghAndReplaceEscapes(paragraphObject.Text, postfix);
            
            TrimToHeight(postfix);

            foreach (string line in tempLinesList)
            {
                outputWrapper.AppendLine(prefix + line + postfix);
            }

            tempLinesList = null;
        }

        private void AddMissingSpacesAndAddToStringList(string line, string postfix)
        {

            // With a border or a non-empty postfix, the line is filled to the full width before
            // the left and right padding are added, so every line comes out the same length;
            // otherwise only left padding is added, with no trailing spaces.
            if (format.BorderStyle != BoxDrawingStyle.Off || (postfix != null && postfix != ""))
            {
                int spacesNeeded = splitWidth - line.Length;

                if (spacesNeeded < 0)
                {
                    throw new Exception("Programmatischer Fehler: Zeilenumbruch falsch, spacesNeeded darf nicht < 0 werden. Ist: " + spacesNeeded);
                }

                if (spacesNeeded != 0)
                {
                    line += GetSpaceString(spacesNeeded);
                }


                line =  GetSpaceString(format.PaddingLeft) + line + GetSpaceString(format.PaddingRight);
            }
            else
            {
                line = GetSpaceString(format.PaddingLeft) + line;
            }


            tempLinesList.Add(line);
        }

        private string GetSpaceString(int numberOfSpaces)
        {
            return new StringBuilder().Append(' ', numberOfSpaces).ToString();
        }


        private void SplitToLentghAndReplaceEscapes(string rawText, string postfix)
        {
            // Empty text yields no lines at all, which is also how a padding count of zero
            // produces nothing.
            if (rawText == "")
                return;

            var splitLineList = rawText.Split(new char[] { '\n' });

            
            // Example: "a\nb\n" splits into "a", "b" and "", and the trailing empty entry is
            // dropped, leaving two lines.
            if(splitLineList[splitLineList.Length - 1].Equals(""))    // Manchmal ist noch ein "" nach  dem split am ende -> removen)
            {
                string[] newArray = new string[splitLineList.Length-1];
                
                   for (int i = 0; i < splitLineList.Length-1; i++)
                   {
                       newArray[i] = splitLineList[i];
                   }

                splitLineList = newArray;
            }

            foreach (var split in splitLineList)
            {
                SplitToLengthRecursive(split, postfix);
            }
        }

        private void SplitToLengthRecursive(string splitLine, string postfix)
        {
            // Tabs are swapped for a marker before Trim, so leading and trailing tabs are kept and
            // then expanded to TabulatorWidth spaces.
            splitLine = splitLine.Replace("\t", "#TabEsc_S7r0n9#");

            splitLine = splitLine.Trim();

            string tabString = new StringBuilder().Append(' ', format.TabulatorWidth).ToString();

            splitLine = splitLine.Replace("#TabEsc_S7r0n9#", tabString);


            //String has to be added
            if (splitLine.Length <= splitWidth)
            {
                AddMissingSpacesAndAddToStringList(splitLine, postfix);
                return;
            }

            // Example with width 10: "hello world foo" gives "hello worl", the last space at index
            // 5 cuts it to "hello", and the remainder " world foo" is trimmed to "world foo" on
            // the next call, where it fits.
            string stringSplitResult = splitLine.Substring(0, splitWidth);

            int lastIndexofSpace = stringSplitResult.LastIndexOf(' ');

            string remainigString;

            if (lastIndexofSpace == -1)
            {
                // With no space inside the window, the word is cut at exactly the width.
                remainigString = splitLine.Remove(0, splitWidth);
            }
            else
            {
                stringSplitResult = stringSplitResult.Substring(0, lastIndexofSpace);
                remainigString = splitLine.Remove(0, lastIndexofSpace);

            }

            AddMissingSpacesAndAddToStringList(stringSplitResult, postfix);

            SplitToLengthRecursive(remainigString, postfix);
        }

        private void TrimToHeight(string postfix)
        {
            if (format.AutoHeight)
                return;

            if (format.Height <= 0)
                throw new Exception("autoHeight ist off und trimHeight ist <= 0, das fuehrt zur loeschung des gesamten contents");


            // Fixed height: a short paragraph is filled with blank lines, so height 3 with 1 line
            // adds 2.
            if (tempLinesList.Count < format.Height)
            {
                int numberOfNeededLines = format.Height - tempLinesList.Count;

                CreateLines(numberOfNeededLines, postfix);

            }

            // Longer output keeps only the first Height lines.
            if (tempLinesList.Count > format.Height)
            {
                // remove last lines beyond the fixed height
                tempLinesList.RemoveRange(format.Height, tempLinesList.Count - format.Height);
            }

        }

        public void CreatePaddingTop(IOutputWrapper outputWrapper, string prefix, string postfix)
        {
            tempLinesList = new List<string>();
            // Emits PaddingTop blank lines, each padded the same way as a text line.
            CreateLines(format.PaddingTop, postfix);

            foreach (string line in tempLinesList)
            {
                outputWrapper.AppendLine(prefix + line + postfix);
            }

            tempLinesList = null;
        }

        public void CreatePaddingBottom(IOutputWrapper outputWrapper, string prefix, string postfix)
        {
            tempLinesList = new List<string>();
            CreateLines(format.PaddingBottom, postfix);

            foreach (string line in tempLinesList)
            {
                outputWrapper.AppendLine(prefix + line + postfix);
            }

            tempLinesList = null;
        }

        private void CreateLines(int numberOfLines, string postfix)
        {
            // use to create new lines, with correct spaces and all.
            SplitToLentghAndReplaceEscapes(new StringBuilder().Append('\n', numberOfLines).ToString(), postfix);
        }
    }
}
