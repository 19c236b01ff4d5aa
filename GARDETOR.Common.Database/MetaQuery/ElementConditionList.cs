/*
 * Exposes a sequence of element conditions as one IElementConditionList, the argument type of
 * list-form AND and OR conditions. The enumerable is kept by reference and enumerated afresh on
 * each GetEnumerator call. Equality turns both sides into lists via
 * TypeConversionHelper.EnumerableToList and compares them position by position, so the same
 * conditions in another order are unequal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core;
using GARDETOR.Global;


namespace GARDETOR.Common.Database.MetaQuery
{
  internal class ElementConditionList : IElementConditionList
  {
    private IEnumerable _elements;

    #region Konstruktoren

    public ElementConditionList(IEnumerable elements)
    {
      _elements = elements;
    }

    #endregion

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      return _elements.GetEnumerator();
    }

    #endregion

    #region IObjectCompare Members

    public override bool Equals(object obj)
    {
      if (base.Equals(obj))
        return true;

      IElementConditionList other = obj as IElementConditionList;

      if (other == null)
        return false;

      IList thisList = TypeConversionHelper.EnumerableToList(this);
      IList otherList = TypeConversionHelper.EnumerableToList(other);

      if (thisList.Count != otherList.Count)
        return false;

      for (int i = 0; i < thisList.Count; i++)
      {
        if (!CompareHelper.CompareUsingEqualsConsideringNull(thisList[i], otherList[i]))
          return false;
      }

      return true;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    #endregion
  }
}
