/*
 * Holds the nested INI sections of a section or document, accepts only IIniSection items and
 * exposes them by name. Update merges another collection into this one while holding the lock on
 * the underlying storage. Sections with a matching name are merged through their own Update, and
 * new ones are added as copies.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Ini
{
  internal class IniSectionCollection
    : PropertySetCollection,
      IIniSectionCollection
  {
    private CultureInfo _cultureInfo;

    public CultureInfo CultureInformation => _cultureInfo;

    public IniSectionCollection(
      CultureInfo cultureInfo
      )
    {
      _cultureInfo = cultureInfo;
    }

    public IList<string> IniSectionNames => PropertySetNames;

    public void Update(
      IIniSectionCollection iniSectionCollection
      )
    {
      _cultureInfo = iniSectionCollection.CultureInformation;
      // The whole merge runs under one lock, so other code locking the same storage waits until
      // every incoming section is merged; Monitor locks are reentrant, so nested locking on this
      // thread still proceeds.
      lock (_propertySets)
      {
        foreach (IIniSection iniSection in
          iniSectionCollection
          )
        {
          if (Contains(iniSection.Name))
          {
            this[iniSection.Name].Update(
              iniSection
              );
          }
          else
          {
            Add(
              new IniSection(
                iniSection
                )
              );
          }
        }
      }
    }

    public new IIniSection this[
      string iniSectionName
      ]
    {
      get
      {
        // The cast throws InvalidCastException if the stored item is not an IIniSection.
        return
          (IIniSection)base[iniSectionName];
      }
    }

    public override void Add(
      IPropertySet item
      )
    {
      IIniSection iniSection = item as IIniSection;

      if (iniSection == null)
      {
        throw new System.NotSupportedException("Nur IIniSection kann hinzugefügt werden, kein IPropertySet oder dergleichen.");
      }

      base.Add(iniSection);
    }

    public override void Update(
      IPropertySetCollection propertySetCollection
      )
    {
      IIniSectionCollection iniSectionCollection = propertySetCollection as IIniSectionCollection;

      if (iniSectionCollection == null)
      {
        throw new System.NotSupportedException("Nur mit IIniSectionCollection kann geupdated werden, nicht mit IPropertySetCollection oder dergleichen.");
      }

      Update(
          iniSectionCollection
          );
    }

    public new IEnumerator GetEnumerator()
    {
      return base.GetEnumerator();
    }
  }
}
