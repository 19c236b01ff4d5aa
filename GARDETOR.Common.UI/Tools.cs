/*
 * Static helpers for Janus WinForms controls: they fill UIComboBox lists from collections, fill a
 * GridEX column's value list and pick a default combo item, and they also open a path with its
 * associated application and turn a colour into hex. Most combo captions come from
 * GetTextFromFormatString, which uses reflection to replace the words of a format string with the
 * values of properties of the same name. The UIComboBoxInit overloads without leading lines all
 * funnel into two workers, which clear the combo, refill it with Sorted on and then choose the
 * selection in a fixed order of precedence. Failures while filling are reported through
 * GIBox.Error instead of being thrown.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using System.Collections;
using System.Reflection;
using System.Drawing;
using GARDETOR.Common.V3.StaticGenerator;
using System.Windows.Forms;

namespace GARDETOR.Common.UI
{
    public static partial class Tools
    {
        /// <summary>
        /// Permet de recuperer une chaine d'une forme avec les attributs 
        /// ex : getstringformat(persssone,"Nom $Attr1 Prenom $Attr2") 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="formatString"></param>
        /// <returns></returns>
        public static string GetTextFromFormatString(object o, string formatString)
        {
            // A null object gives an empty string, and a null or blank format gives the object's
            // ToString.
            if (o == null)
                return string.Empty;

            if (formatString == null || formatString.Trim().Length == 0)
                return o.ToString();

            try
            {
                // The pattern matches runs of ASCII letters and digits; each run is a candidate
                // property name, and everything between runs is copied as literal text.
                Regex re2 = new Regex(@"[a-zA-Z0-9]*", RegexOptions.Compiled);

                Match m = re2.Match(formatString);
                string text = string.Empty;
                int last = 0;
                while (m.Success)
                {
                    // Text between the previous match and this one, such as spaces, punctuation or
                    // accented letters, is copied unchanged.
                    if (m.Index > last)
                        text = new StringBuilder(text).Append(formatString.Substring(last, m.Index - last)).ToString();

                    last = m.Index + m.Length;

                    //ON recupère la propriétépar reflectio
                    PropertyInfo pi = o.GetType().GetProperty(m.Value);
                    // A run that names a public property of the object (case-sensitive) is
                    // replaced by its value, or by nothing if the value is null; any other run is
                    // kept as written, so with Prenom = "Jean" and no Nom property, "Nom Prenom"
                    // becomes "Nom Jean".
                    if (pi != null)
                    {
                        object valeur = pi.GetValue(o, null);

                        if (valeur != null)
                            text = new StringBuilder(text).Append(valeur.ToString()).ToString();
                    }
                    else
                    {
                        text = new StringBuilder(text).Append(m.Value).ToString();
                    }

                    m = m.NextMatch();
                }
                //on laisse les fin de text
                if (formatString.Length < last)
                    text = new StringBuilder(text).Append(formatString.Substring(last)).ToString();
                // If no substitution changed anything, the object's ToString is returned instead,
                // as with the format "Code" on an object that has no Code property.
                if (text == formatString)
                    return o.ToString();

                return text;
            }
            catch
            {
                // Any exception, such as a property getter that throws, also falls back to the
                // object's ToString.
                return o.ToString();
            }
        }

        /// <summary>
        /// Permet rapidement de formater un combobox à partir d'une liste d'objets
        /// </summary>
        /// <param name="uicb"></param>
        /// <param name="displaymember"></param>
        /// <param name="list"></param>
        /// <param name="blankline"></param>
        public static void UIComboBoxInit(ref UIComboBox uicb, string displaymember, ICollection list, bool blankline)
        {
            // restoreSelectedValue defaults to false, so the previous selection is dropped.
            UIComboBoxInit(ref uicb, displaymember, list, blankline, false);
        }

        public static void UIComboBoxInit(ref UIComboBox uicb, string displaymember, ICollection list, bool blankline, bool restoreSelectedValue)
        {
            // When requested, the blank line gets an empty caption.
            UIComboBoxInit(ref uicb, displaymember, list, blankline, restoreSelectedValue, String.Empty);
        }

        public static void UIComboBoxInit(ref UIComboBox uicb, string displaymember, ICollection list, bool blankline, bool forceAjoutValueIfNotInList , object objToSelect)
        {
            // Passes restoreSelectedValue as true and no preset position, so objToSelect (or the
            // current value) can be forced in or restored.
            UIComboBoxInit_New(ref uicb, displaymember, list, blankline, true, String.Empty, forceAjoutValueIfNotInList, objToSelect, -1);
        }

        public static void UIComboBoxInit(ref UIComboBox uicb, string displaymember, ICollection list, bool blankline, int iSelectElementPos)
        {
            // Selects the item at iSelectElementPos instead of restoring or forcing a value.
            UIComboBoxInit_New(ref uicb, displaymember, list, blankline, false, String.Empty, false, null, iSelectElementPos);
        }

        public static void UIComboBoxInit(ref UIComboBox uicb, string displaymember, ICollection list, bool blankline, bool restoreSelectedValue, string blankLineText)
        {
            try
            {
                // The current value is read before the items are cleared, because clearing loses
                // it.
                object ele = uicb.SelectedValue;
                uicb.Text = "";
                uicb.SelectedIndex = -1;
                uicb.Items.Clear();
                // With Sorted on, item order follows the sorting of the captions rather than the
                // order of the list.
                uicb.Sorted = true;

                // The blank line carries a null value.
                if (blankline)
                    uicb.Items.Add(blankLineText, null);

                // With a null list, the combo keeps only the optional blank line and nothing is
                // selected.
                if (list == null)
                    return;

                foreach (object o in list)
                {
                    uicb.Items.Add(GetTextFromFormatString(o, displaymember), o);
                }

                // The old value is reselected only if requested and still among the items;
                // otherwise the first element whose IDefaultValue.DefaultValue is true is
                // selected.
                if (restoreSelectedValue && ele != null && uicb.Items.Contains(ele))
                    uicb.SelectedValue = ele;
                else
                {
                    // On essaye de recupérer la valeur par defaults
                    try
                    {
                        foreach (object o in list)
                        {
                            if (o != null && o is IDefaultValue && ((IDefaultValue)o).DefaultValue)
                            {
                                uicb.SelectedValue = o;
                                break;
                            }
                        }
                    }
                    catch
                    { }

                    // Operator precedence makes this SelectedIndex < 0 && (list.Count > 0 |
                    // blankline): when nothing is selected yet and the combo has at least one
                    // item, index 0 is selected, while an empty list without a blank line stays
                    // unselected.
                    if (uicb.SelectedIndex < 0 && list.Count > 0 |blankline == true)
                        uicb.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                // Any failure is shown to the user with its message through GIBox.Error instead of
                // being thrown.
                GIBox.Error(new StringBuilder("Erreur sur le chargement d'une liste\n\n").Append(e.Message).ToString());
            }
        }

        public static void UIComboBoxInit_New(ref UIComboBox uicb, string displaymember, ICollection list, bool blankline, bool restoreSelectedValue, string blankLineText, bool forceAjoutValueIfNotInList, object objToSelect, int iSelecttElementPos)
        {
            try
            {
                // An explicit objToSelect takes precedence over the current selection as the value
                // to keep.
                object ele = null;
                if (objToSelect != null)
                    ele = objToSelect;
                else
                    ele = uicb.SelectedValue;
                // The text and selection are reset only when there is text and no explicit value
                // to select.
                if (uicb.Text != String.Empty && objToSelect == null)
                {
                    uicb.Text = "";
                    uicb.SelectedIndex = -1;
                }

                uicb.Items.Clear();
                uicb.Sorted = true;

                if (blankline)
                    uicb.Items.Add(blankLineText, null);

                if (list == null)
                    return;
                foreach (object o in list)
                    uicb.Items.Add(GetTextFromFormatString(o, displaymember), o);

                // The selection is chosen in this order: preset position, then forced value, then
                // restored value, then an IDefaultValue item, then index 0.
                if (iSelecttElementPos > -1)
                {
                    // The position is applied only if nothing is selected and the list has at
                    // least that many elements, so position 2 needs 2 or more; it indexes the
                    // combo's items, which include the blank line when one is present.
                    if (uicb.SelectedIndex < 0 && list.Count >= iSelecttElementPos)
                        uicb.SelectedIndex = iSelecttElementPos;
                }
                else if (forceAjoutValueIfNotInList && ele != null)
                {
                    // A forced value that is missing from the items is appended with its own
                    // formatted caption, so it can then be selected.
                    if (!uicb.Items.Contains(ele))
                        uicb.Items.Add(GetTextFromFormatString(ele, displaymember), ele);

                    uicb.SelectedValue = ele;
                }
                else if (restoreSelectedValue && ele != null && uicb.Items.Contains(ele))
                    uicb.SelectedValue = ele;
                else
                {
                    // On essaye de recupérer la valeur par defaults
                    try
                    {
                        foreach (object o in list)
                        {
                            if (o != null && o is IDefaultValue && ((IDefaultValue)o).DefaultValue)
                            {
                                uicb.SelectedValue = o;
                                break;
                            }
                        }
                    }
                    catch
                    { }

                    // The grouping is the same as in UIComboBoxInit: index 0 is chosen when
                    // nothing is selected and the combo is not empty.
                    if (uicb.SelectedIndex < 0 && list.Count > 0 | blankline == true)
                        uicb.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                GIBox.Error(new StringBuilder("Erreur sur le chargement d'une liste\n\n").Append(e.Message).ToString());
            }
        }

        /// <summary>
        /// Permet de formater un combobox avec des options de début de liste
        /// </summary>
        /// <param name="uicb"></param>
        /// <param name="displaymember"></param>
        /// <param name="list"></param>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <param name="blanklineText"></param>
        public static void UIComboBoxInit(ref UIComboBox uicb, string displaymember, ICollection list, string line1, string line2, bool blanklineText, bool sort)
        {
            try
            {
                // Nothing is remembered or restored here; the optional blank line, line1 and line2
                // come first, all with null values.
                uicb.Items.Clear();
                if (blanklineText)
                    uicb.Items.Add("", null);

                if (line1 != null)
                    uicb.Items.Add(line1, null);
                if (line2 != null)
                    uicb.Items.Add(line2, null);

                // A null list leaves only these leading lines.
                if (list == null)
                    return;

                uicb.SelectedIndex = -1;

                foreach (object o in list)
                {
                    string disMember = string.Empty;
                    // Without a display member the item's ToString is shown; otherwise the named
                    // property is read by reflection, and a missing property or a null value ends
                    // the fill with an error shown through GIBox.
                    if (displaymember == null || displaymember.Trim().Length == 0)
                        disMember = o.ToString();
                    else
                        disMember = o.GetType().GetProperty(displaymember).GetValue(o, null).ToString();

                    uicb.Items.Add(disMember, o);
                }

                // Sorting is switched on only after all items are added, and only when sort is
                // true.
                if (sort)
                {
                    uicb.Sorted = true;
                }
            }
            catch (Exception e)
            {
                GIBox.Error(new StringBuilder("Erreur sur le chargement simple d'une liste ").Append(e.Message).ToString());
            }
        }

        /// <summary>
        /// Permet de formater un combobox avec des options de début de liste
        /// </summary>
        /// <param name="uicb"></param>
        /// <param name="displaymember"></param>
        /// <param name="list"></param>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <param name="blanklineText"></param>
        public static void UIComboBoxInit(ref UIComboBox uicb, string displaymember, ICollection list, string line1, string line2, bool blanklineText, int MaxItem)
        {
            try
            {
                // This overload never sets Sorted, so it keeps whatever sorting the combo already
                // had.
                uicb.Items.Clear();
                if (blanklineText)
                    uicb.Items.Add("", null);

                if (line1 != null)
                    uicb.Items.Add(line1, null);
                if (line2 != null)
                    uicb.Items.Add(line2, null);

                if (list == null)
                    return;

                uicb.SelectedIndex = -1;

                // MaxItem 0 means no limit; otherwise the counter is incremented before the check,
                // so MaxItem 5 keeps the first five elements and stops at the sixth.
                int i = 0;
                foreach (object o in list)
                {
                    i += 1;
                    if (MaxItem != 0)
                        if (i > MaxItem)
                            break;
                    string disMember = string.Empty;
                    if (displaymember == null || displaymember.Trim().Length == 0)
                        disMember = o.ToString();
                    else
                        disMember = o.GetType().GetProperty(displaymember).GetValue(o, null).ToString();

                    uicb.Items.Add(disMember, o);
                }
            }
            catch (Exception e)
            {
                GIBox.Error(new StringBuilder("Erreur sur le chargement simple d'une liste ").Append(e.Message).ToString());
            }
        }

        public static void FillValueList(ref GridEX gridex, string columnname, IList list, bool blankline)
        {
            try
            {
                // The column is found by name in the root table and switched to a combo editor fed
                // by its value list.
                GridEXColumn col = gridex.RootTable.Columns[columnname];
                col.HasValueList = true;
                GridEXValueListItemCollection coll = col.ValueList;

                ArrayList a = new ArrayList();
                // The optional empty entry is an empty string placed before the list's elements; a
                // null list makes AddRange throw, and the error is reported.
                if (blankline)
                    a.Add(string.Empty);

                a.AddRange(list);

                coll.PopulateValueList(a);
                col.EditType = EditType.Combo;
                col.CompareTarget = ColumnCompareTarget.RowValue;
                col.DefaultGroupInterval = GroupInterval.Values;
            }
            catch (Exception e)
            {
                GIBox.Error(new StringBuilder("Erreur remplissage combobox sur une grid\n\n").Append(e.Message).ToString());
            }
        }

        public static void UIComboBoxSetDefault(ref UIComboBox uicb)
        {
            try
            {
                // Picks the first item whose value implements IDefaultValue with DefaultValue
                // true; if none does, the selection is left as it was, and any exception is
                // ignored.
                foreach (UIComboBoxItem item in uicb.Items)
                {
                    object o = item.Value;
                    if (o != null && o is IDefaultValue && ((IDefaultValue)o).DefaultValue)
                    {
                        uicb.SelectedValue = o;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the file (or URL) with the application the system associates with it, as a
        /// double click in the file explorer would.
        /// </summary>
        public static void StartDefaultProcess(string path)
        {
            // UseShellExecute is set explicitly because only shell execution finds the associated
            // application, and it is not the default on every .NET runtime; without it the path
            // would have to be an executable.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path) { UseShellExecute = true });
        }

        //on converti la couleur à htmlen hexa
        public static string HexConverter(System.Drawing.Color pCouleur)
        {

            // Alpha is dropped and each channel is written as two uppercase hex digits, so R 255,
            // G 128, B 0 gives "#FF8000".
            return "#" + pCouleur.R.ToString("X2") + pCouleur.G.ToString("X2") + pCouleur.B.ToString("X2");

        }
    }
}
