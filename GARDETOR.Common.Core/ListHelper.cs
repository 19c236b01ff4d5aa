/*
 * Static helpers for comparing, filtering and counting lists, testing collection types, and
 * converting between lists or dictionaries and bracketed strings. Many public methods first check
 * _authorizationManager.Initialized and return null, false or an empty string while it is false.
 * The case-insensitive string overloads lower-case copies of their inputs, run the generic
 * overload on those copies, and then map the results back to the original spellings.
 * DictionaryToString and ListToString call each other for nested dictionaries and non-string
 * enumerables, and pass every other value to PrintHelper.ObjectToString. EqualsLists and SortList
 * share one cached comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace GARDETOR.Common.Core
{
    public static class ListHelper
    {
        /// <summary>
        /// Read once when the class is initialized; its Initialized flag decides whether the
        /// guarded methods below do any work, so that state must be set before they are called.
        /// </summary>
        private static Common.Core.Licensing.IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        /// <summary>
        /// Returns null while the authorization manager is not initialized, and GetEnumValues
        /// passes that null on; Enum.GetValues throws ArgumentException for a type that is not an
        /// enum.
        /// </summary>
        public static Array GetEnumArray(Type enumType)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return Enum.GetValues(enumType);
        }

        /// <summary>
        /// Returns all unique items from an input list
        /// </summary>
        /// <param name="inputList">input list where only unique items should be taken into account</param>
        /// <returns>list of unique items</returns>
        public static IList<string> GetUniqueValueList(IEnumerable<string> inputList, bool caseSensitive)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            // uniqueValueList keeps the first spelling seen while existingItemList holds the
            // comparison keys; e.g., {"A","a","B"} with caseSensitive false yields {"A","B"}. Each
            // Contains scans a List, so the loop is quadratic in the input size, and a null item
            // throws when caseSensitive is false.
            IList<string> uniqueValueList = new List<string>();
            IList<string> existingItemList = new List<string>();
            foreach (string item in inputList)
            {
                string itemCompareValue = item;
                if (!caseSensitive)
                {
                    itemCompareValue = item.ToLower();
                }
                if (!existingItemList.Contains(itemCompareValue))
                {
                    existingItemList.Add(itemCompareValue);
                    uniqueValueList.Add(item);
                }
            }
            return uniqueValueList;
        }

        /// <summary>
        /// The case-sensitive path returns each qualifying distinct item once, but this path
        /// returns every original item whose lower-cased form qualifies, in input order; e.g.,
        /// {"A","a","b"} with count 2 gives {"A","a"}, because "a" is counted twice and both
        /// spellings map back to it.
        /// </summary>
        public static IList<string> GetListItemsByNumberOfOccurrence(IEnumerable<string> inputList, int numberOfOccurrence, bool caseSensitive)
        {
            if (caseSensitive)
            {
                return GetListItemsByNumberOfOccurrence<string>(inputList, numberOfOccurrence);
            }

            IList<string> tmpInputList = new List<string>();
            foreach (string element in inputList)
            {
                tmpInputList.Add(element.ToLower());
            }

            IList<string> tmpResultList = GetListItemsByNumberOfOccurrence<string>(tmpInputList, numberOfOccurrence);

            IList<string> resultList = new List<string>();
            foreach (string element in inputList)
            {
                if (tmpResultList.Contains(element.ToLower()))
                {
                    resultList.Add(element);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Returns all unique items from an input list with a given number of occurance
        /// </summary>
        /// <typeparam name="T">list type</typeparam>
        /// <param name="inputList">list of items</param>
        /// <param name="numberOfOccurrence">number of occurance</param>
        /// <returns>list of unique items</returns>
        public static IList<T> GetListItemsByNumberOfOccurrence<T>(IEnumerable<T> inputList, int numberOfOccurrence)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            // Counts occurrences with the dictionary's default equality for T; a null item makes
            // Dictionary throw ArgumentNullException.
            IDictionary<T, int> itemAndOccurrenceMap = new Dictionary<T, int>();
            foreach (T item in inputList)
            {
                if (itemAndOccurrenceMap.ContainsKey(item))
                {
                    itemAndOccurrenceMap[item] += 1;
                }
                else
                {
                    itemAndOccurrenceMap.Add(item, 1);
                }
            }
            IList<T> uniqueValueList = new List<T>();
            // Keeps only items seen exactly numberOfOccurrence times, e.g., {x,x,y} with 1 gives
            // {y}; order follows dictionary enumeration, which Dictionary does not guarantee to be
            // insertion order.
            foreach (KeyValuePair<T, int> itemAndOccurrence in itemAndOccurrenceMap)
            {
                if (itemAndOccurrence.Value == numberOfOccurrence)
                {
                    uniqueValueList.Add(itemAndOccurrence.Key);
                }
            }
            return uniqueValueList;
        }

        /// <summary>
        /// Both null counts as equal and exactly one null as unequal. The arrays are copied into
        /// new lists before the list overload runs, so its in-place sorting leaves the caller's
        /// arrays unchanged.
        /// </summary>
        public static bool EqualsLists(string[] list1, string[] list2, bool ignoreOrder, bool ignoreCase)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if ((list1 == null) && (list2 == null))
            {
                return true;
            }

            if ((list1 == null) && (list2 != null))
            {
                return false;
            }

            if ((list1 != null) && (list2 == null))
            {
                return false;
            }

            return EqualsLists(new List<string>(list1), new List<string>(list2), ignoreOrder, ignoreCase);
        }

        /// <summary>
        /// Created on first access through ComparerFactory.CreateIntAsStringAscending and cached in
        /// the static field below for later calls.
        /// </summary>
        private static IComparer<string> ComparerIntAsStringAscending
        {
            get
            {
                if (_comparerIntAsStringAscending == null)
                {
                    _comparerIntAsStringAscending = Global.Core.Data.ComparerFactory.CreateIntAsStringAscending();
                }
                return _comparerIntAsStringAscending;
            }
        }
        private static IComparer<string> _comparerIntAsStringAscending = null;

        /// <summary>
        /// Repeats the null rules of the array overload, then rejects lists of different length
        /// before comparing any elements.
        /// </summary>
        public static bool EqualsLists(List<string> list1, List<string> list2, bool ignoreOrder, bool ignoreCase)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if ((list1 == null) && (list2 == null))
            {
                return true;
            }

            if ((list1 == null) && (list2 != null))
            {
                return false;
            }

            if ((list1 != null) && (list2 == null))
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            // With ignoreOrder both lists are sorted in place, so the caller's List instances are
            // reordered as a side effect; the position-by-position comparison below then compares
            // the sorted orders.
            if (ignoreOrder)
            {
                list1.Sort(ComparerIntAsStringAscending);
                list2.Sort(ComparerIntAsStringAscending);
            }

            // ignoreCase uses the current culture's case-insensitive rules, otherwise an ordinal
            // Equals; a null element in list1 throws NullReferenceException.
            for (int i = 0; i < list1.Count; i++)
            {
                if (ignoreCase)
                {
                    if (!list1[i].Equals(list2[i], StringComparison.CurrentCultureIgnoreCase))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!list1[i].Equals(list2[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The case-insensitive path compares each lower-cased source item against the lower-cased
        /// results and keeps the original spelling and order; e.g., source {"Foo","bar"} and remove
        /// {"FOO"} give result {"bar"} and equalList {"Foo"}.
        /// </summary>
        public static IList<string> RemoveListElements(IEnumerable<string> sourceList, IEnumerable<string> removeList, bool caseSensitive, out IList<string> equalList)
        {
            if (caseSensitive)
            {
                return RemoveListElements<string>(sourceList, removeList, out equalList);
            }

            IList<string> tmpSourceList = new List<string>();
            foreach (string sourceItem in sourceList)
            {
                tmpSourceList.Add(sourceItem.ToLower());
            }

            IList<string> tmpRemoveList = new List<string>();
            foreach (string removeItem in removeList)
            {
                tmpRemoveList.Add(removeItem.ToLower());
            }

            IList<string> tmpEqualList = null;
            IList<string> tmpResultList = RemoveListElements<string>(tmpSourceList, tmpRemoveList, out tmpEqualList);

            IList<string> resultList = new List<string>();
            equalList = new List<string>();

            foreach (string item in sourceList)
            {
                if (tmpResultList.Contains(item.ToLower()))
                {
                    resultList.Add(item);
                }
                if (tmpEqualList.Contains(item.ToLower()))
                {
                    equalList.Add(item);
                }
            }

            return resultList;
        }

        /// <summary>
        /// equalList is assigned before any early return, so the out parameter is a list even when
        /// null is returned. A null sourceList returns null, and a null removeList returns a copy
        /// of sourceList with nothing removed.
        /// </summary>
        public static IList<T> RemoveListElements<T>(IEnumerable<T> sourceList, IEnumerable<T> removeList, out IList<T> equalList)
        {
            equalList = new List<T>();
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            if (sourceList == null)
            {
                return null;
            }
            if (removeList == null)
            {
                return new List<T>(sourceList);
            }

            IList<T> resultList = new List<T>();

            // An IList<T> remove list is used as it is; any other enumerable is copied once, so
            // the Contains calls below do not enumerate it again for each source element.
            IList<T> removeListAsList = removeList as IList<T>;
            if (removeListAsList == null)
            {
                removeListAsList = new List<T>(removeList);
            }

            // Every source element, duplicates included, goes into exactly one of resultList or
            // equalList, in source order.
            foreach (T sourceElement in sourceList)
            {
                if (!removeListAsList.Contains(sourceElement))
                {
                    resultList.Add(sourceElement);
                }
                else
                {
                    equalList.Add(sourceElement);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Builds the items of either list that are not in the common list: list1's first, then
        /// list2's, with duplicates kept; e.g., {1,2,2} and {2,3} give common {2,2} and result
        /// {1,3}.
        /// </summary>
        public static IList<T> GetDifferenceList<T>(IEnumerable<T> list1, IEnumerable<T> list2)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            IList<T> equalList = GetEqualList<T>(list1, list2);
            IList<T> differenceList = new List<T>();
            foreach (T item in list1)
            {
                if (!equalList.Contains(item))
                {
                    differenceList.Add(item);
                }
            }
            foreach (T item in list2)
            {
                if (!equalList.Contains(item))
                {
                    differenceList.Add(item);
                }
            }
            return differenceList;
        }

        public static IList<T> GetEqualList<T>(IEnumerable<T> list1, IEnumerable<T> list2)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            IList<T> equalList = new List<T>();

            // Inputs that are not already IList<T> are copied so Count and Contains can be used on
            // them.
            IList<T> list1AsList = list1 as IList<T>;
            if (list1AsList == null)
            {
                list1AsList = new List<T>(list1);
            }
            IList<T> list2AsList = list2 as IList<T>;
            if (list2AsList == null)
            {
                list2AsList = new List<T>(list2);
            }

            // After the swap, smallerList holds list2 only when list2 has more elements; otherwise
            // it holds list1, so the loop walks the list with more elements (list1 on a tie),
            // e.g., {2,2,5} and {2} give {2,2}.
            IList<T> smallerList = list1AsList;
            IList<T> biggerList = list2AsList;
            if (list2AsList.Count > list1AsList.Count)
            {
                smallerList = list2AsList;
                biggerList = list1AsList;
            }

            foreach (T item in smallerList)
            {
                if (biggerList.Contains(item))
                {
                    equalList.Add(item);
                }
            }
            return equalList;
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for enum values outside the int range; returns
        /// null whenever GetEnumArray does.
        /// </summary>
        public static List<int> GetEnumValues(Type enumType)
        {
            Array enumValues = GetEnumArray(enumType);
            if (enumValues != null)
            {
                List<int> enumValueList = new List<int>();

                foreach (object enumValue in enumValues)
                {
                    enumValueList.Add(Convert.ToInt32(enumValue));
                }

                return enumValueList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Linear scan that stops at the first match; a null array gives false.
        /// </summary>
        public static bool IsInList(char[] list, char item)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if (list == null)
            {
                return false;
            }

            for (int idx = 0; idx < list.Length; idx++)
            {
                char currentItem = list[idx];

                if (currentItem.Equals(item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses ordinal string.Equals; a null element in the array throws NullReferenceException.
        /// </summary>
        public static bool IsInList(string[] list, string item)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if (list == null)
            {
                return false;
            }

            for (int idx = 0; idx < list.Length; idx++)
            {
                string currentItem = list[idx];

                if (currentItem.Equals(item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan with the caller's StringComparison; a null or empty array gives false.
        /// </summary>
        public static bool IsInList(string[] list, string item, StringComparison comparisonType)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if (list == null || list.Length == 0)
            {
                return false;
            }

            for (int idx = 0; idx < list.Length; idx++)
            {
                string currentItem = list[idx];

                if (currentItem.Equals(item, comparisonType))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsInList(List<string> list, string item, StringComparison comparisonType)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if (list == null || list.Count == 0)
            {
                return false;
            }

            // FindAll gathers every match instead of stopping at the first; the result is true
            // when at least one element equals item under comparisonType.
            List<string> foundItemList = list.FindAll(delegate (string str) { return str.Equals(item, comparisonType); });

            if (foundItemList == null || foundItemList.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tests for the non-generic System.Collections.IDictionary through
        /// ReflectionManager.ImplementsInterface; DictionaryToString and ListToString cast to that
        /// interface after a true result.
        /// </summary>
        public static bool IsDictionary(Type objType)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(objType, typeof(IDictionary)))
            {
                return true;
            }

            return false;
        }

        public static bool IsDictionary(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return IsDictionary(obj.GetType());
        }

        /// <summary>
        /// Strings implement IEnumerable, so they are excluded first and print as single values in
        /// ListToString and DictionaryToString. Unlike the object overload, this one does not check
        /// the authorization manager.
        /// </summary>
        public static bool IsEnumerable(Type objectType)
        {
            if (objectType == typeof(string))
            {
                return false;
            }

            // Array is also of type IEnumerable => check this before
            if (objectType.IsArray || Global.Core.Reflection.ReflectionManager.ImplementsInterface(objectType, typeof(System.Collections.IEnumerable)))
            {
                return true;
            }

            return false;
        }

        public static bool IsEnumerable(object obj)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }
            if (obj == null)
            {
                return false;
            }

            return IsEnumerable(obj.GetType());
        }

        public static bool IsArray(Type type)
        {
            return type.IsArray;
        }

        /// <summary>
        /// An IList is judged by its Count; any other sequence is started and abandoned after its
        /// first element, so a lazy sequence produces at most one element here.
        /// </summary>
        public static bool IsNullOrEmpty(IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return true;
            }

            IList list = enumerable as IList;
            if (list != null && list.Count == 0)
            {
                return true;
            }

            bool returnValue = true;

            foreach (object element in enumerable)
            {
                returnValue = false;
                break;
            }

            return returnValue;
        }

        /// <summary>
        /// Defaults: ", " between entries, ": " between key and value, "[ " and " ]" as brackets,
        /// "null" for null values, nested collections expanded.
        /// </summary>
        public static string DictionaryToString(IDictionary dictionary)
        {
            return DictionaryToString(dictionary, ", ", ": ", "[ ", " ]", null, false, true, Global.Core.Print.Format.General);
        }

        /// <summary>
        /// Keys are printed with ToString. Values go to PrintHelper.ObjectToString unless recursive
        /// is set and the value is a dictionary or non-string enumerable, which is formatted with
        /// the same delimiters and brackets. An empty dictionary returns "" rather than the
        /// brackets.
        /// </summary>
        public static string DictionaryToString(IDictionary dictionary, string delimiterString, string keyValueDelimiterString, string startString, string endString, string nullRepresentation, bool ignoreOverridenToString, bool recursive, Common.Core.Print.IPrintFormatInformation formatInformation)
        {
            if (!_authorizationManager.Initialized)
            {
                return "";
            }
            StringBuilder builder = new StringBuilder();
            builder.Append(startString);

            int elementCount = 0;

            foreach (object key in dictionary.Keys)
            {
                // The delimiter goes before every entry except the first, so none trails the last
                // entry.
                if (elementCount > 0)
                {
                    builder.Append(delimiterString);
                }

                bool ignoreOverridenToStringActual = false;

                builder.Append(key.ToString());
                builder.Append(keyValueDelimiterString);

                object value = dictionary[key];
                if (value == null)
                {
                    // A null value prints as "null" when nullRepresentation is null; unlike
                    // ListToString, null values are never skipped.
                    if (nullRepresentation == null)
                    {
                        builder.Append("null");
                    }
                    else
                    {
                        builder.Append(nullRepresentation);
                    }
                }
                else
                {
                    // The dictionary test comes first because a dictionary is also enumerable; the
                    // enumerable test runs only for values that are not dictionaries.
                    bool objectValueIsDictionary = IsDictionary(value);
                    bool objectValueIsCollection = false;

                    if (!objectValueIsDictionary)
                    {
                        objectValueIsCollection = IsEnumerable(value);
                    }

                    // if recursive flag is set and if current value is of IDictionary interface => call DictionaryToString recursive
                    if (value != null && recursive && (objectValueIsDictionary || objectValueIsCollection))
                    {
                        if (!ignoreOverridenToStringActual || (ignoreOverridenToStringActual && ignoreOverridenToString))
                        {
                            string listString = "";
                            if (objectValueIsDictionary)
                            {
                                listString = ListHelper.DictionaryToString((IDictionary)value, delimiterString, keyValueDelimiterString, startString, endString, nullRepresentation, ignoreOverridenToString, recursive, formatInformation);
                            }
                            else if (objectValueIsCollection)
                            {
                                // Nested lists are formatted without item start and end strings.
                                listString = ListHelper.ListToString((System.Collections.IEnumerable)value, delimiterString, startString, endString, nullRepresentation, ignoreOverridenToString, recursive, formatInformation);
                            }

                            builder.Append(listString);
                        }
                        else
                        {
                            builder.Append(PrintHelper.ObjectToString(value, formatInformation));
                        }
                    }
                    else
                    {
                        builder.Append(PrintHelper.ObjectToString(value, formatInformation));
                    }
                }
                elementCount++;
            }

            if (elementCount == 0)
            {
                return "";
            }
            builder.Append(endString);
            return builder.ToString();
        }

        /// <summary>
        /// With the ListToString defaults this reverses flat output: "[ a, b ]" is trimmed, loses
        /// "[ " and " ]", and splits on ", " into {"a","b"}.
        /// </summary>
        public static IList<string> StringToList(string listString)
        {
            return StringToList(listString, ", ", "[ ", " ]", false);
        }

        /// <summary>
        /// A null listString throws on Trim. Brackets are removed only when present, and single
        /// items are not trimmed, so "[ a,b ]" gives the single item "a,b" and "" gives one empty
        /// item unless removeEmptyEntries is set.
        /// </summary>
        public static IList<string> StringToList(string listString, string delimiterString, string listStartString, string listEndString, bool removeEmptyEntries)
        {
            listString = listString.Trim();

            if (!String.IsNullOrEmpty(listStartString))
            {
                if (listString.StartsWith(listStartString))
                {
                    listString = listString.Remove(0, listStartString.Length);
                }
            }

            if (!String.IsNullOrEmpty(listEndString))
            {
                if (listString.EndsWith(listEndString))
                {
                    listString = listString.Remove(listString.Length - listEndString.Length);
                }
            }

            return new List<string>(listString.Split(new string[] { delimiterString }, removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None));
        }

        /// <summary>
        /// Uses the same defaults as DictionaryToString, with null items printed as "null" and
        /// nested collections expanded.
        /// </summary>
        public static string ListToString(IEnumerable list)
        {
            return ListToString(list, ", ", "[ ", " ]", null, false, true, Global.Core.Print.Format.General);
        }

        public static string ListToString(IEnumerable list, string delimiterString, string listStartString, string listEndString, string nullRepresentation, bool ignoreOverridenToString, bool recursive, Common.Core.Print.IPrintFormatInformation formatInformation)
        {
            return ListToString(list, delimiterString, listStartString, listEndString, "", "", nullRepresentation, ignoreOverridenToString, recursive, formatInformation);
        }

        /// <summary>
        /// Starts the accumulated string as "" and lets the private overload fill it through the
        /// ref parameter.
        /// </summary>
        public static string ListToString(IEnumerable list, string delimiterString, string listStartString, string listEndString, string itemStartString, string itemEndString, string nullRepresentation, bool ignoreOverridenToString, bool recursive, Common.Core.Print.IPrintFormatInformation formatInformation)
        {
            string currentReturnString = "";
            ListToString(list, delimiterString, listStartString, listEndString, itemStartString, itemEndString, nullRepresentation, ignoreOverridenToString, recursive, ref currentReturnString, formatInformation);

            return currentReturnString;
        }

        /// <summary>
        /// Writes the formatted list into currentReturnString; leaves it unchanged while the
        /// authorization manager is not initialized.
        /// </summary>
        private static void ListToString(IEnumerable list, string delimiterString, string listStartString, string listEndString, string itemStartString, string itemEndString, string nullRepresentation, bool ignoreOverridenToString, bool recursive, ref string currentReturnString, Common.Core.Print.IPrintFormatInformation formatInformation)
        {
            if (!_authorizationManager.Initialized)
            {
                return;
            }
            if (list == null)
            {
                // A null list renders as a marker inside the brackets, e.g., with the defaults "[
                // List is null  ]".
                currentReturnString = listStartString + " List is null " + listEndString;
                return;
            }
            StringBuilder builder = new StringBuilder();
            builder.Append(listStartString);

            int elementCount = 0;

            foreach (object obj in list)
            {
                if (elementCount > 0)
                {
                    builder.Append(delimiterString);
                }
                // Every printed item is wrapped in itemStartString and itemEndString, which the
                // public overloads without them pass as "".
                builder.Append(itemStartString);

                bool ignoreOverridenToStringActual = false;

                bool objIsDictionary = IsDictionary(obj);
                bool objIsCollection = false;

                if (!objIsDictionary)
                {
                    objIsCollection = IsEnumerable(obj);
                }

                // if recursive flag is set and if current value is of IDictionary interface => call DictionaryToString recursive
                if (obj != null && recursive && (objIsDictionary || objIsCollection))
                {
                    if (!ignoreOverridenToStringActual || (ignoreOverridenToStringActual && ignoreOverridenToString))
                    {
                        string valueString = "";
                        if (objIsDictionary)
                        {
                            // Nested dictionaries always use ": " between key and value and take
                            // this list's brackets as their own.
                            valueString = ListHelper.DictionaryToString((IDictionary)obj, delimiterString, ": ", listStartString, listEndString, nullRepresentation, ignoreOverridenToString, recursive, formatInformation);
                        }
                        else if (objIsCollection)
                        {
                            if (obj is String)
                            {
                                valueString = obj as String;
                            }
                            else
                            {
                                valueString = ListHelper.ListToString((System.Collections.IEnumerable)obj, delimiterString, listStartString, listEndString, nullRepresentation, ignoreOverridenToString, recursive, formatInformation);
                            }
                        }

                        builder.Append(valueString);
                    }
                    else if (obj != null)
                    {
                        builder.Append(PrintHelper.ObjectToString(obj, formatInformation));
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        builder.Append(PrintHelper.ObjectToString(obj, formatInformation));
                    }
                    else
                    {
                        // Without a nullRepresentation, null items are dropped: the delimiter and
                        // item start appended for them are removed again (none were added for a
                        // first item) and elementCount is not raised. For example, {"x", null}
                        // first appends ", " and then removes those two characters.
                        if (nullRepresentation != null)
                        {
                            builder.Append(nullRepresentation);
                        }
                        else
                        {
                            // Remove delimiterString AND itemStartString
                            if (elementCount > 0)
                            {
                                builder.Remove(builder.Length - (delimiterString.Length + itemStartString.Length), delimiterString.Length + itemStartString.Length);
                            }
                            continue;
                        }
                    }
                }

                builder.Append(itemEndString);
                elementCount++;
            }

            // When no item was printed (an empty list, or only nulls without a nullRepresentation)
            // the brackets are dropped and the result stays "".
            if (elementCount == 0)
            {
                currentReturnString = currentReturnString != null ? currentReturnString : "";
                return;
            }
            builder.Append(listEndString);

            // Appends to the incoming string rather than replacing it.
            currentReturnString = currentReturnString + builder.ToString();
        }

        /// <summary>
        /// Copies the array, sorts the copy with the shared comparer and returns a new array, so
        /// the input array is not reordered; a null array makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        public static string[] SortList(string[] listToSort)
        {
            List<string> sortList = new List<string>();
            sortList.AddRange(listToSort);
            sortList.Sort(ComparerIntAsStringAscending);

            string[] sortedAndReturnedArray = new string[sortList.Count];
            for (int idx = 0; idx < sortList.Count; idx++)
            {
                sortedAndReturnedArray[idx] = sortList[idx].ToString();
            }

            return sortedAndReturnedArray;
        }
    }
}
