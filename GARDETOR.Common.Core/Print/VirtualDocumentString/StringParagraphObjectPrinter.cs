/*
 * Turns the text of one paragraph part into padded fixed-width lines for a given format and writes
 * each between a prefix and postfix. Text is cut at newlines and word-wrapped to the format's
 * inner width. Each piece gets PaddingLeft, plus right-fill and PaddingRight when a border or
 * postfix follows. Unless AutoHeight is set, the result is then cut or padded to a fixed Height.
 * Top and bottom padding reuse the same path with blank lines, and each public call builds and
 * discards its own line list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GARDETOR.Common.Core.Print.VirtualDocumentString {
	class StringParagraphObjectPrinter {
		private IParagraphFormat format;

		/// <summary>
		/// Overwritten by InnerWidth in the constructor.
		/// </summary>
		private int splitWidth = 80;

		private List<string> tempLinesList;

		public StringParagraphObjectPrinter(IParagraphFormat format) {
			this.format = format;
			this.splitWidth = format.InnerWidth;
		}

		public void CreateParagraphObject(IOutputWrapper outputWrapper, IParagraphObject paragraphObject, string prefix, string postfix) {
			tempLinesList = new List<string>();
			SplitToLentghAndReplaceEscapes(paragraphObject.Text, postfix);
			TrimToHeight(postfix); //nur wenn !autoheight
			foreach (string line in tempLinesList) {
				outputWrapper.AppendLine(prefix + line + postfix);
			}
			tempLinesList = null;
		}

		private void AddMissingSpacesAndAddToStringList(string line, string postfix) {
			//wenn rahmen fehlt und kein postfix gegeben ist, soll nicht aufgefüllt werden,
			if (format.BorderStyle != ParagraphFormatBorderStyleType.none || (postfix != null && postfix != "")) { 
				int spacesNeeded = splitWidth - line.Length;
				if (spacesNeeded < 0)
					throw new Exception("Programmatischer Fehler: Zeilenumbruch falsch, spacesNeeded darf nicht < 0 werden. Ist: " + spacesNeeded);

				if (spacesNeeded != 0) {
					line += GetSpaceString(spacesNeeded);
				}
				line = GetSpaceString(format.PaddingLeft) + line + GetSpaceString(format.PaddingRight);
			} else {
				line = GetSpaceString(format.PaddingLeft) + line;
			}
			
			this.tempLinesList.Add(line);
		}

		private string GetSpaceString(int numberOfSpaces) {
			return new StringBuilder().Append(' ', numberOfSpaces).ToString();
		}

		private void SplitToLentghAndReplaceEscapes(string rawText, string postfix) {
			if (rawText == "")
				return;

			// A trailing newline gives an empty last piece, which is dropped: "a\nb\n" yields two
			// lines, not three.
			string[] contentSplitByLine = rawText.Split(new char[] { '\n' });

			if (contentSplitByLine[contentSplitByLine.Length - 1].Equals("")) {
				//alle bis auf den letzten
				string[] linesWithoutLast = new string[contentSplitByLine.Length - 1];
				for (int i = 0; i < contentSplitByLine.Length - 1; i++) {
					linesWithoutLast[i] = contentSplitByLine[i];
				}
				contentSplitByLine = linesWithoutLast;
			}

			foreach (string splitLine in contentSplitByLine) {
				SplitToLengthRecursive(splitLine, postfix);
			}
		}

		private void SplitToLengthRecursive(string splitLine, string postfix) {
			// Tabs are swapped for a marker before Trim so they survive it and then become
			// TabulatorWidth spaces. Spaces at both ends, and a trailing carriage return, are
			// trimmed away.
			splitLine = splitLine.Replace("\t", "#TabEsc_S7r0n9#");
			splitLine = splitLine.Trim();
			string tabulator = new StringBuilder().Append(' ', format.TabulatorWidth).ToString();
			splitLine = splitLine.Replace("#TabEsc_S7r0n9#", tabulator);

			// A line no longer than the width is written as it is.
			if (splitLine.Length <= splitWidth) {
				AddMissingSpacesAndAddToStringList(splitLine, postfix);
				return;
			}
			// Example with width 10: "hello world foo" gives "hello worl", whose last space is at
			// 5, so "hello" is written. " world foo" then recurses, trims to 9 characters and
			// fits. Without any space, the word is cut hard at the width.
			string stringToAdd = splitLine.Substring(0, splitWidth);
			int lastIndOfSpace = stringToAdd.LastIndexOf(' ');
			string remainingString = "";
			if (lastIndOfSpace == -1) {
				remainingString = splitLine.Remove(0, splitWidth);
			} else {
				stringToAdd = stringToAdd.Substring(0, lastIndOfSpace);
				remainingString = splitLine.Remove(0, lastIndOfSpace);
			}
			AddMissingSpacesAndAddToStringList(stringToAdd, postfix);
			SplitToLengthRecursive(remainingString, postfix);
		}

		/// <summary>
		/// Fills in missing lines with blank padded ones, then drops extra lines from the end, so
		/// exactly Height lines remain.
		/// </summary>
		private void TrimToHeight(string postfix) {
			if (format.AutoHeight)
				return;

			if (format.Height <= 0)
				throw new Exception("autoHeight ist off und trimHeight ist <= 0, das fuehrt zur loeschung des gesamten contents");

			if (tempLinesList.Count < format.Height) {
				int numberOfMissingLines = format.Height - tempLinesList.Count;
				CreateLines(numberOfMissingLines, postfix);
			}
			if (tempLinesList.Count > format.Height) {
				tempLinesList.RemoveRange(format.Height, tempLinesList.Count - format.Height);
			}
		}

		public void CreatePaddingTop(IOutputWrapper outputWrapper, string prefix, string postfix) {
			tempLinesList = new List<string>();
			CreateLines(format.PaddingTop, postfix);
			foreach (string line in tempLinesList) {
				outputWrapper.AppendLine(prefix + line + postfix);
			}
			tempLinesList = null;
		}

		public void CreatePaddingBottom(IOutputWrapper outputWrapper, string prefix, string postfix) {
			tempLinesList = new List<string>();
			CreateLines(format.PaddingBottom, postfix);
			foreach (string line in tempLinesList) {
				outputWrapper.AppendLine(prefix + line + postfix);
			}
			tempLinesList = null;
		}

		/// <summary>
		/// n newlines split into n+1 empty pieces and the last is dropped, leaving n blank lines; 0
		/// gives an empty string and no lines.
		/// </summary>
		private void CreateLines(int numberOfLines, string postfix) {
			SplitToLentghAndReplaceEscapes(new StringBuilder().Append('\n', numberOfLines).ToString(), postfix);
		}
	}
}
