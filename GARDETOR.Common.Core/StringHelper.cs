using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Klasse, die Methoden für Strings zu Verfügung stellt
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Sucht alle Vorkommnisse eines Strings in einem anderen String
        /// </summary>
        /// <param name="stringToExamine">Der String in dem gesucht wird.</param>
        /// <param name="stringToFind">Der gesuchte String.</param>
        public static IList FindOccurrences(string stringToExamine, string stringToFind)
        {
            // A fresh list is returned on empty input, so callers can always read Count.
            List<int> occurrences = new List<int>();

            if ((string.IsNullOrEmpty(stringToExamine) == true) ||
                (string.IsNullOrEmpty(stringToFind) == true))
            {
                return (occurrences);
            }
            else
            {
                string[] stringsToFind = new string[1];
                stringsToFind[0] = stringToFind;

                return (StringHelper.FindOccurrencesSequentially(stringToExamine, stringsToFind));
            }
        }

        /// <summary>
        /// Sucht alle Vorkommnisse einer Menge von Strings in einem anderen String. 
        /// Die Reihenfolge des gesuchten Vorkommens wird dabei berücksichtigt.
        /// </summary>
        /// <param name="stringToExamine">Der String in dem gesucht wird.</param>
        /// <param name="stringsToFind">Die gesuchten Strings in der Reihenfolge wie sie im stringToExamine vorkommen.</param>
        /// <returns>Die Positionen im stringToExamine, an denen die gesuchten Strings vorkommen.</returns>
        public static IList FindOccurrencesSequentially(string stringToExamine, IEnumerable stringsToFind)
        {
            List<int> occurrences = new List<int>();

            if ((string.IsNullOrEmpty(stringToExamine) == true) ||
                (stringsToFind == null))
            {
                return (occurrences);
            }
            else
            {
                List<string> stringsToFindList = new List<string>();

                // Each element is cast to string, so a non-string element throws
                // InvalidCastException.
                foreach (string stringToFind in stringsToFind)
                {
                    if (string.IsNullOrEmpty(stringToFind) == true)
                    {
                        //leere strings ignorieren ...
                        continue;
                    }

                    stringsToFindList.Add(stringToFind);
                }

                if (stringsToFindList.Count == 0)
                {
                    return (occurrences);
                }

                int searchIndex = 0;

                // The search is ordered. Each pattern must appear after the end of the previous
                // match, and the list repeats until one pattern is not found. Matches never
                // overlap. For "abab" with "ab", the result is 0 and 2.
                while (searchIndex < stringToExamine.Length)
                {
                    foreach (string stringToFind in stringsToFindList)
                    {
                        // IndexOf(string) without a comparison argument is culture-sensitive.
                        int detectedIndex = stringToExamine.Substring(searchIndex).IndexOf(stringToFind);
                        int occurrenceIndex = detectedIndex + searchIndex;

                        // Once any pattern is missing, the whole search stops. Earlier matches in
                        // the same round stay in the result.
                        if (detectedIndex < 0)
                        {
                            searchIndex = stringToExamine.Length;
                            break;
                        }
                        else
                        {
                            occurrences.Add(occurrenceIndex);
                        }

                        //abbruch?
                        if (occurrenceIndex + stringToFind.Length == stringToExamine.Length)
                        {
                            searchIndex = stringToExamine.Length;
                            break;
                        }
                        else
                        {
                            searchIndex = occurrenceIndex + stringToFind.Length;
                        }
                    }
                }
            }

            return (occurrences);
        }

        /// <summary>
        /// Liefert die Teilstücke, die jeweils zwischen zwei Vorkommen des Trennstrings stehen.
        /// </summary>
        /// <param name="s">der String der durchsucht werden soll</param>
        /// <param name="seperator">der Trennstring, der die Teilstücke umschließt</param>
        /// <returns>die Teilstücke zwischen den Trennstrings</returns>
        public static string[] GetSubstringBetween(string s, string seperator)
        {
            // Splitting keeps empty parts, so odd indexes are always the text inside a separator
            // pair. For "a|b|c|d" with "|", the result is "b" and "d".
            string[] split = Split(s, seperator, true);

            if (split != null)
            {
                List<string> substringList = new List<string>();

                for (int i = 0; i < split.Length; i++)
                {
                    if ((i % 2) != 0)
                    {
                        substringList.Add(split[i]);
                    }
                }

                return (substringList.ToArray());
            }
            else
            {
                return (new string[0]);
            }
        }

        /// <summary>
        /// Läuft einmal über den angegebenen String und ersetzt alle newLines/carriageReturns auf den system-standard.
        /// </summary>
        /// <remarks> 
        /// http://en.wikipedia.org/wiki/CrLf
        /// </remarks>
        public static string ConvertToStandardNewLine(string inputString)
        {
            StringBuilder sb = new StringBuilder();
            bool previousIsCarriageReturn = false;

            // A CR followed by LF collapses into one NewLine, and a lone LF also becomes NewLine.
            // A lone CR is kept as a bare CR.
            foreach (char c in inputString)
            {
                if (c == '\n')
                {
                    sb.Append(Environment.NewLine);

                    previousIsCarriageReturn = false;
                }
                else
                {
                    if (previousIsCarriageReturn == true)
                    {
                        sb.Append('\r');

                        previousIsCarriageReturn = false;
                    }

                    if (c == '\r')
                    {
                        previousIsCarriageReturn = true;
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
            }

            //evtl. letzten carriage return anhängen ...
            if (previousIsCarriageReturn == true)
            {
                sb.Append('\r');
            }

            return (sb.ToString());
        }

        /// <summary>
        /// Löscht alle Strings die zwischen zwei Strings im completeString vorkommen ...
        /// </summary>
        /// <param name="completeString">Der string welcher durchsucht wird.</param>
        /// <param name="startString">Der Anfangsstring der zum löschen verwendet wird.</param>
        /// <param name="endString">Der Endstring der zum löschen verwendet wird.</param>
        /// <param name="removeDelimitingStrings">Gibt an ob die zum löschen verwendeten Strings auch mitgelöscht werden sollen.</param>
        /// <returns>String wo alle Strings die zwischen zwei Strings vorkommen entfernt sind.</returns>
        public static string RemoveStringsBetweenStrings(string completeString, string startString, string endString, bool removeDelimitingStrings)
        {
            return (StringHelper.RemoveStringsBetweenStrings(completeString, startString, endString, removeDelimitingStrings, 0));
        }

        /// <summary>
        /// Recursion continues from recStartIndex until no start/end pair remains, so every pair is
        /// processed in turn.
        /// </summary>
        private static string RemoveStringsBetweenStrings(string completeString, string startString, string endString, bool removeDelimitingStrings, int recStartIndex)
        {
            int indexOfStartString = completeString.IndexOf(startString, recStartIndex);

            // A start string found at the last character has nothing after it that can be removed,
            // so the search ends there.
            if ((indexOfStartString == -1) ||
                (indexOfStartString == completeString.Length - 1))
            {
                //es wurde kein Anfangsstring gefunden oder die Suche ist am String-Ende
                return (completeString);
            }

            // The end string is searched from one character past the start index, not past the
            // whole start string, so with multi-character delimiters it may overlap the start
            // string.
            int indexOfEndString = completeString.IndexOf(endString, indexOfStartString + 1);

            if (indexOfEndString == -1)
            {
                //es wurde kein Endstring gefunden
                return (completeString);
            }

            if (removeDelimitingStrings == true)
            {
                // This removes everything from the start string through the end of the end string,
                // then searches again from the same index.
                return (StringHelper.RemoveStringsBetweenStrings(completeString.Remove(indexOfStartString, indexOfEndString + endString.Length - indexOfStartString),
                                                                 startString,
                                                                 endString,
                                                                 removeDelimitingStrings,
                                                                 indexOfStartString));
            }
            else
            {
                //3 möglichkeiten überleben:
                //
                //                                         0
                //                                         V
                // Das ist ein start_ _end Text            |
                //
                //
                //                                 012345678
                //                                 V        |
                // Das ist ein Prüfungs Test       |        |
                //                                         V
                //                                         14
                //
                //
                //                                 0123456789
                //                                 V          |
                // Das ist ein Prüfungs     Test   |          |
                //                                           V
                //                                           20

                if (indexOfEndString - (indexOfStartString + (startString.Length - 1)) == 1)
                {
                    //Fall 1: Start- und Endreihenstring sind direkt hintereinander, es kann weitergesucht werden, da ein Anfangsstring mit Endstring ja nichts zu bedeuten hat
                    return (StringHelper.RemoveStringsBetweenStrings(completeString, startString, endString, removeDelimitingStrings, indexOfEndString));
                }

                // The start and end strings are kept. Only the text strictly between them is
                // removed.
                indexOfStartString += startString.Length;
                indexOfEndString--;

                return (StringHelper.RemoveStringsBetweenStrings(completeString.Remove(indexOfStartString, indexOfEndString + 1 - indexOfStartString),
                                                                 startString,
                                                                 endString,
                                                                 removeDelimitingStrings,
                                                                 indexOfStartString + endString.Length));
            }
        }

        /// <summary>
        /// Spaltet einen String an mehreren verschiedenen Trennzeichen.
        /// </summary>
        /// <param name="stringToSplit">Der String der aufgeteilt werden soll.</param>
        /// <param name="separators">Die verschiedenen Trennstrings an denen der stringToSplit-String aufgeteilt wird.</param>
        /// <returns>Die Teilstücke nach dem Teilen des Strings in einem Array von Strings.</returns>
        public static string[] Split(string stringToSplit, string[] separators)
        {
            //die separator-strings in ein char-array umwandeln ...
            char[] charSeparators = new char[separators.Length];

            for (int i = 0; i < separators.Length; i++)
            {
                if (separators[i].Length > 1)
                {
                    throw new NotSupportedException("Momentan funktioniert nur 1 zeichen pro char!");
                }

                charSeparators[i] = separators[i][0];
            }

            return (stringToSplit.Split(charSeparators));
        }

        /// <summary>
        /// Teilt einen String an einem bestimmten Trennzeichen und gibt die Stücke als Array von Strings zurück.
        /// </summary>
        /// <param name="stringToSplit">Der String der aufgeteilt werden soll.</param>
        /// <param name="separator">Der Trennstring an dem der stringToSplit-String aufgeteilt wird.</param>
        /// <param name="returnEmptyParts">Leere Strings aus der Rückgabe entfernen oder beibehalten.</param>
        /// <returns>Die Teilstücke nach dem Teilen des Strings in einem Array von Strings.</returns>
        public static string[] Split(string stringToSplit, string separator, bool returnEmptyParts)
        {
            // An empty input or separator yields an empty array rather than one part containing
            // the whole string.
            if ((string.IsNullOrEmpty(stringToSplit) == true) ||
                (string.IsNullOrEmpty(separator) == true))
            {
                return (new string[0]);
            }
            else
            {
                return (stringToSplit.Split(new string[] { separator }, returnEmptyParts ? StringSplitOptions.None : StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// Teilt einen String an einem bestimmten Trennzeichen und gibt die Stücke als Array von Strings zurück
        /// und berücksichtigt dabei den Double-Quote.
        /// </summary>
        /// <param name="stringToSplit">Der String der aufgeteilt werden soll.</param>
        /// <param name="separator">Der Trennstring an dem der stringToSplit-String aufgeteilt wird.</param>
        /// <param name="returnEmptyParts">Leere Strings aus der Rückgabe entfernen oder beibehalten.</param>
        /// <param name="includeQuotes">Gibt an ob die umschließenden Anführungszeichen in den Teilstücken erhalten bleiben.</param>
        /// <returns>Die Teilstücke nach dem Teilen des Strings in einem Array von Strings.</returns>
        public static string[] SplitConsideringDoubleQuotes(string stringToSplit, string separator, bool returnEmptyParts, bool includeQuotes)
        {
            if (string.IsNullOrEmpty(stringToSplit) == true)
            {
                return (new string[0]);
            }

            string QUOTE = "\"";
            IList quoteList = StringHelper.FindOccurrences(stringToSplit, QUOTE);
            // With fewer than two quotes there is no quoted section, so a plain split is done.
            if (quoteList.Count < 2)
            {
                return (StringHelper.Split(stringToSplit, separator, returnEmptyParts));
            }

            //aufpassen, dass die Zeichenkette vor dem Quote nicht gesplittet wird ...
            List<Tuple<int, int>> ignoreList = new List<Tuple<int, int>>();
            // Quotes are paired in order: first with second, third with fourth, and so on. An
            // unpaired trailing quote is ignored.
            for (int i = 0; i < quoteList.Count; i++)
            {
                if ((i % 2) != 0)
                {
                    ignoreList.Add(new Tuple<int, int>((int)quoteList[i - 1],
                                                       (int)quoteList[i]));
                }
            }

            IList separatorList = StringHelper.FindOccurrences(stringToSplit, separator);
            // The loop runs backwards so RemoveAt does not shift indexes that are still to be
            // checked. Separators strictly inside a quoted pair are dropped.
            for (int i = separatorList.Count - 1; i >= 0; i--)
            {
                int separatorIndex = (int)separatorList[i];

                bool remove = false;
                foreach (Tuple<int, int> occurrenceIndex in ignoreList)
                {
                    if ((separatorIndex > occurrenceIndex.Item1) &&
                        (separatorIndex < occurrenceIndex.Item2))
                    {
                        remove = true;
                        break;
                    }
                }

                if (remove == true)
                {
                    separatorList.RemoveAt(i);
                }
            }

            List<string> splittedParts = new List<string>();
            int lastSeparatorIndex = 0;

            // Surviving separators are in ascending order, and each part runs from just after the
            // previous separator up to this one.
            foreach (int separatorIndex in separatorList)
            {
                if (separatorIndex == lastSeparatorIndex)
                {
                    splittedParts.Add("");
                }
                else
                {
                    splittedParts.Add(stringToSplit.Substring(lastSeparatorIndex, separatorIndex - lastSeparatorIndex));
                }

                lastSeparatorIndex = separatorIndex + separator.Length;
            }

            // A separator at the very end produces a trailing empty part, but only when
            // returnEmptyParts is set.
            if ((lastSeparatorIndex == stringToSplit.Length) &&
                (returnEmptyParts == true))
            {
                splittedParts.Add("");
            }
            else if (lastSeparatorIndex < stringToSplit.Length)
            {
                splittedParts.Add(stringToSplit.Substring(lastSeparatorIndex));
            }

            if (includeQuotes == false)
            {
                for (int i = 0; i < splittedParts.Count; i++)
                {
                    string currentSplittedPart = splittedParts[i];

                    if ((currentSplittedPart.StartsWith(QUOTE) == true) &&
                        (currentSplittedPart.EndsWith(QUOTE) == true))
                    {
                        // A part consisting only of "" has nothing between the quotes and becomes
                        // empty.
                        if (currentSplittedPart.Length > 2 * QUOTE.Length)
                        {
                            currentSplittedPart = currentSplittedPart.Substring(QUOTE.Length, currentSplittedPart.Length - (2 * QUOTE.Length));
                        }
                        else
                        {
                            currentSplittedPart = "";
                        }

                        splittedParts[i] = currentSplittedPart;
                    }
                }
            }

            if (returnEmptyParts == false)
            {
                for (int i = splittedParts.Count - 1; i >= 0; i--)
                {
                    // Whitespace-only parts also count as empty here, unlike in the plain Split.
                    if (string.IsNullOrWhiteSpace(splittedParts[i]) == true)
                    {
                        splittedParts.RemoveAt(i);
                    }
                }
            }

            return (splittedParts.ToArray());
        }

        /// <summary>
        /// Findet die übereinstimmenden Klammerteile der angegebenen Klammersymbole.
        /// </summary>
        /// <param name="stringToExamine">Der String in dem nach Klammern gesucht wird.</param>
        /// <param name="bracketOpen">Das Klammersymbol mit dem die Klammer beginnt.</param>
        /// <param name="bracketClose">Das Klammersymbol mit dem die Klammer endet.</param>
        /// <param name="returnEmptyParts">Leere Strings aus der Rückgabe entfernen oder beibehalten.</param>
        /// <returns>Die gefundenen Klammerstücke.</returns>
        public static string[] ExtractBracketContent(string stringToExamine, string bracketOpen, string bracketClose, bool returnEmptyParts)
        {
            if (string.IsNullOrEmpty(stringToExamine) == true)
            {
                return (new string[0]);
            }

            IList bracketOpenOccurrences = StringHelper.FindOccurrences(stringToExamine, bracketOpen);
            IList bracketCloseOccurrences = StringHelper.FindOccurrences(stringToExamine, bracketClose);

            if ((bracketOpenOccurrences.Count == 0) ||
                (bracketCloseOccurrences.Count == 0))
            {
                return (new string[0]);
            }

            // Open and close positions are merged into one sorted map. If an open and a close
            // string start at the same index, Add throws ArgumentException.
            SortedDictionary<int, bool> bracketOccurrences = new SortedDictionary<int, bool>();

            foreach (int bracketOpenOccurrence in bracketOpenOccurrences)
            {
                bracketOccurrences.Add(bracketOpenOccurrence, true);
            }
            foreach (int bracketCloseOccurrence in bracketCloseOccurrences)
            {
                bracketOccurrences.Add(bracketCloseOccurrence, false);
            }

            List<string> details = new List<string>();
            int levelCounter = 0;
            int bracketOpenIndex = -1;
            int bracketCloseIndex = -1;

            foreach (int currentIndex in bracketOccurrences.Keys)
            {
                if (bracketOccurrences[currentIndex] == true)
                {
                    // Only the outermost open bracket sets the start, so nested content stays
                    // inside the outer part.
                    if (bracketOpenIndex < 0)
                    {
                        bracketOpenIndex = currentIndex + bracketOpen.Length;
                    }

                    levelCounter++;
                }
                else
                {
                    // A close bracket with no open bracket pending is skipped.
                    if (levelCounter == 0)
                    {
                        continue;
                    }
                    else
                    {
                        levelCounter--;
                    }
                }

                if (levelCounter == 0)
                {
                    bracketCloseIndex = currentIndex;

                    // Content runs from after the opening bracket up to the matching close
                    // bracket. For "a(b(c))d" the result is "b(c)".
                    string currentDetail = stringToExamine.Substring(bracketOpenIndex, bracketCloseIndex - bracketOpenIndex);

                    bracketOpenIndex = -1;

                    if ((returnEmptyParts == true) ||
                        (string.IsNullOrWhiteSpace(currentDetail) == false))
                    {
                        details.Add(currentDetail);
                    }
                }
            }

            return (details.ToArray());
        }

        /// <summary>
        /// This wraps IndexOf with an explicit comparison, so case or culture can be chosen. A null
        /// str or searchStr throws.
        /// </summary>
        public static bool StringContains(string str, string searchStr, StringComparison stringComparison)
        {
            int find = str.IndexOf(searchStr, stringComparison);

            if (find > -1)
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Spaltet einen String an einem bestimmten Trennzeichen, obwohl eine bestimmte RegularExpression ein Teil des Trennzeichens ist.
        /// </summary>
        /// <param name="stringToSplit">Der String der aufgeteilt werden soll.</param>
        /// <param name="separator">Der Trennstring an dem der stringToSplit-String aufgeteilt wird.</param>
        /// <param name="regExPattern">Die RegularExpression die als ein Teil des Trennzeichens gilt.</param>
        /// <returns>Die Teilstücke nach dem Teilen des Strings in einem Array von Strings.</returns>
        public static string[] SplitUsingSeparatorInsideRegExPattern(string stringToSplit, string separator, string regExPattern)
        {
            if ((string.IsNullOrEmpty(stringToSplit) == true) ||
                (string.IsNullOrEmpty (separator) == true))
            {
                return(new string [] {});
            }

            // Splitting happens only at the first occurrence of the separator inside each regex
            // match. Separators outside a match are not used.
            MatchCollection mc = Regex.Matches (stringToSplit, regExPattern);

            if ((mc == null) ||
                (mc.Count == 0))
            {
                return(new string[] {});
            }

            List<string> parts = new List<string> ();

            int previousIndex = 0;

            foreach (Match m in mc)
            {
                int separatorIndex = m.Value.IndexOf (separator);

                if (separatorIndex < 0)
                {
                    continue;
                }
                else
                {
                    int splitIndex = m.Index + separatorIndex;
                    
                    parts.Add(stringToSplit.Substring(previousIndex, splitIndex - previousIndex));
                    previousIndex = splitIndex + separator.Length;
                }
            }

            // The tail after the last split is added only if at least one split happened and text
            // remains after it, so a trailing separator adds no empty part.
            if ((previousIndex > 0) &&
                (previousIndex < stringToSplit.Length))
            {
                parts.Add (stringToSplit.Substring (previousIndex));

            }

            return (parts.ToArray());
        }
    }
}
