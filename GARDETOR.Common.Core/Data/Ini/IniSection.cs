/*
 * Represents one named INI section that holds only IIniEntry items, plus nested sections kept in a
 * collection created with the section's culture. Add and the indexer narrow the general
 * property-set API to entries. The Update overloads merge another section into this one: entries
 * with the same name are updated in place, unknown ones are added as copies, and the nested
 * sections are merged last.
 */
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Ini
{
  internal class IniSection
    : PropertySet,
      IIniSection
  {
    private CultureInfo _cultureInfo;

    public CultureInfo CultureInformation => _cultureInfo;

    public IniSection(
      string name,
      string description,
      CultureInfo cultureInfo
      )
      : base(
          name
          )
    {
      _cultureInfo = cultureInfo;
      Description = description;
    }

    public IniSection(
      IIniSection iniSectionToCopy
      )
      : base(
          iniSectionToCopy
          )
    {
      _cultureInfo = iniSectionToCopy.CultureInformation;
    }

    /// <summary>
    /// Two sections are equal when both are IniSection instances with identical names; null or any
    /// other type gives false.
    /// </summary>
    public override bool Equals(
      object obj
      )
    {
      // If the paramter is null.
      if (obj == null)
      {
        return false;
      }

      IniSection iniSection = obj as IniSection;

      if (iniSection == null)
      {
        return false;
      }

      return
        Name == iniSection.Name;
    }

    public override int GetHashCode()
    {
      return
        Name.ToLower().GetHashCode();
    }

    public override void Add(
      IProperty item
      )
    {
      IIniEntry iniEntry = item as IIniEntry;

      if (iniEntry == null)
      {
        throw new System.NotSupportedException("Nur IIniEntry kann hinzugefügt werden, nicht IProperty oder dergleichen.");
      }

      base.Add(iniEntry);
    }

    public override void Update(
      IPropertySet propertySet
      )
    {
      // Anything that is not an IIniSection is rejected; otherwise the call below binds to the
      // IIniSection overload, which does the merge.
      IIniSection iniSection = propertySet as IIniSection;

      if (iniSection == null)
      {
        throw new System.NotSupportedException("Es kann nur mit IIniSection geupdated werden, nicht mit IPropertySet oder dergleichen.");
      }

      Update(
        iniSection
        );
    }

    /// <summary>
    /// Nested sections are created with this section's culture as it stands when the collection is
    /// built.
    /// </summary>
    protected override IPropertySetCollection CreateNewPropertySetCollection()
    {
      return
        new IniSectionCollection(
            CultureInformation
            );
    }

    #region IIniSection Members

    public IIniSectionCollection IniSections => PropertySets as IIniSectionCollection;

    public new IIniEntry this[
      string entryName
      ]
    {
      get
      {
        // Yields null when the stored item is not an IIniEntry.
        return
          base[
            entryName
            ] as IIniEntry;
      }
      set
      {
        base[entryName] = value;
      }
    }

    public void Update(
      IIniSection iniSection
      )
    {
      // The incoming culture replaces this one before merging; the nested collection takes the
      // incoming collection's culture in its own Update.
      _cultureInfo = iniSection.CultureInformation;
      foreach (IProperty item in
        iniSection
        )
      {
        IIniEntry iniEntry = item as IIniEntry;

        if (iniEntry == null)
        {
          throw new System.NotSupportedException("Es kann nur mit IIniEntry geupdated werden, nicht mit IProperty oder dergleichen.");
        }

        if (Contains(iniEntry.Name))
        {
          this[
            iniEntry.Name
            ].Update(
              iniEntry
              );
        }
        else
        {
          // A copy built from the incoming entry is added, not the entry itself.
          Add(
            new IniEntry(
              iniEntry
              )
            );
        }
      }

      IniSections.Update(
        iniSection.IniSections
        );
    }

    #endregion IIniSection Members
  }
}
