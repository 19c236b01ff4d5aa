/*
 * Caches one culture-specific object per CultureInfo, built by the subclass's
 * CreateCultureSpecific.
 */
using System.Collections.Generic;
using System.Globalization;

namespace GARDETOR.Common.Core.Data {
  internal abstract class ACultureSpecificProvider<T> : ICultureSpecificProvider<T> where T : ICultureSpecific {
    private Dictionary<CultureInfo, T> _cultureSpecifics = new Dictionary<CultureInfo, T>();

    #region PROTECTED METHODS

    protected abstract T CreateCultureSpecific(CultureInfo cultureInfo);

    #endregion

    #region ICultureSpecificProvider<T> Members

    public T this[CultureInfo cultureInfo] {
      get {
        // On the first request for a culture the object is created and stored. Every later request
        // with an equal CultureInfo returns that same stored instance.
        if (!_cultureSpecifics.ContainsKey(cultureInfo)) {
          _cultureSpecifics.Add(cultureInfo, CreateCultureSpecific(cultureInfo));
        }

        return _cultureSpecifics[cultureInfo];
      }
    }

    #endregion
  }
}
