/*
 * Records, per key, a pair of values (one from the UI, one from the business side) together with a
 * change test and two formatters, then reports which keys differ. AddOrUpdateVerification writes
 * all four dictionaries for a key on every call, so they always share one key set. The properties
 * rely on that when they index the predicate and formatter dictionaries with keys read from
 * _Values. Both properties recompute from the current pairs on every read, and an empty manager
 * reports no change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GARDETOR.Common.UI.V3
{
    public class HistorisationManager
    {
        #region membre
        private Dictionary<string, Tuple<object,object>> _Values = new Dictionary<string, Tuple<object, object>>();
        private Dictionary<string, Predicate<Tuple<object, object>>> _ComparaisonsValues = new Dictionary<string, Predicate<Tuple<object, object>>>();
        private Dictionary<string, Func<object, string>> _SelectUIValues = new Dictionary<string, Func<object , string>>();
        private Dictionary<string, Func<object, string>> _SelectBusinessValues = new Dictionary<string, Func<object, string>>();

        #endregion membre

        #region constructeur
        public HistorisationManager()
        {
           
        }
        #endregion constructeur

        /// <summary>
        /// La vérification
        /// </summary>
        /// <param name="pKey">clé d'unicité de l'item de comparaison</param>
        /// <param name="pValeurUI">le valeur courante liée à l'ui (textbox, rtextbox, ... </param>
        public void AddOrUpdateVerification(string pKey, object pValeurUI, object pValeurBusiness, Predicate<Tuple<object, object>> predicateChange = null, Func<object, string> selectUIValue = null, Func<object, string> selectBusinessValue = null)
        {
            // Adding or overwriting makes the last call win. A later call replaces the pair, and
            // null arguments reset the predicate and formatters to the defaults rather than
            // keeping earlier custom ones.
            if (!_Values.ContainsKey(pKey))
            {
                _Values.Add(pKey, new Tuple<object, object>(pValeurUI, pValeurBusiness));
            }
            else
            {
                _Values[pKey] = new Tuple<object, object>(pValeurUI, pValeurBusiness);
            }

            predicateChange = predicateChange ?? new Predicate<Tuple<object, object>>(PredicateCheckValue());
            if (!_ComparaisonsValues.ContainsKey(pKey))
            {
                _ComparaisonsValues.Add(pKey, predicateChange);
            }
            else
            {
                _ComparaisonsValues[pKey] = predicateChange;
            }

			selectUIValue = selectUIValue ?? ((value) => value?.ToString());
            if (!_SelectUIValues.ContainsKey(pKey))
            {
                _SelectUIValues.Add(pKey, selectUIValue);
            }
            else
            {
                _SelectUIValues[pKey] = selectUIValue;
            }

			selectBusinessValue = selectBusinessValue ?? ((value) => value?.ToString());
            if (!_SelectBusinessValues.ContainsKey(pKey))
            {
                _SelectBusinessValues.Add(pKey, selectBusinessValue);
            }
            else
            {
                _SelectBusinessValues[pKey] = selectBusinessValue;
            }
        }

        /// <summary>
        /// Default change test. When both values are non-string enumerables, they differ if their
        /// counts differ or if any same-position pair differs by Equals, with two nulls counting as
        /// equal; each sequence is enumerated up to three times. Otherwise the ToString results are
        /// compared: 5 and "5" count as unchanged, while null and "" count as changed.
        /// </summary>
        private Func<Tuple<object, object>, bool> PredicateCheckValue()
        {
            return (data) =>
            {
                var listUI = data.Item1 as IEnumerable;
                var listBusiness = data.Item2 as IEnumerable;
                // Strings are enumerables of chars, so they are excluded here and compared as
                // whole text below.
                if (listUI != null && !(data.Item1 is string))
                {
                    if (listBusiness != null && !(data.Item2 is string))
                    {
                        if (listUI.Cast<object>().Count() != listBusiness.Cast<object>().Count())
						{
							return true;
						}
						var enumerator = listUI.GetEnumerator();
						var enumerator2 = listBusiness.GetEnumerator();
						while (enumerator.MoveNext() && enumerator2.MoveNext())
						{
							if (enumerator.Current == null && enumerator2.Current == null)
							{
								continue;
							}
							if (enumerator.Current == null && enumerator2.Current != null || enumerator2.Current == null && enumerator.Current != null || !enumerator.Current.Equals(enumerator2.Current))
							{
								return true;
							}
						}
						return false;
                    }
                }
                return data.Item1?.ToString() != data.Item2?.ToString();
            };
        }

        #region properties

        /// <summary>
        /// Une des valeurs a-t-elle changé ?
        /// </summary>
        public bool IsAnyValuesChanged
        {
            get
            {
                return _Values.Any((d) => d.Value != null ? _ComparaisonsValues[d.Key](d.Value) : false);
            }
        }
        public IReadOnlyDictionary<string, (string ValueInBase, string ValueModifie)> ValuesChangedWithOldAndNewValue
        {
            get
            {
                // Builds a new dictionary on each read, only for keys whose predicate reports a
                // change. ValueInBase formats Item2 with the business formatter, and ValueModifie
                // formats Item1 with the UI formatter.
                return _Values.Where(d=>d.Value != null ? _ComparaisonsValues[d.Key](d.Value) : false).ToDictionary(d => d.Key,
                                                                                d => (ValueInBase: _SelectBusinessValues[d.Key](d.Value.Item2), ValueModifie: _SelectUIValues[d.Key](d.Value.Item1)));
            }
        }
        #endregion properties
    }
}
