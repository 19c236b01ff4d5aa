/*
 * Holds the FROM part of a meta query as an array of domain elements, wrapping a single element in
 * a one-element array. Two domains are equal when they are the same reference, or when they have
 * the same length and each position passes CompareHelper.CompareUsingEqualsConsideringNull, so the
 * order of the elements matters.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Global;


namespace GARDETOR.Common.Database.MetaQuery
{
  internal class Domain : IDomain
  {
    private IElementDomain[] domains;

    public Domain(IElementDomain domain)
    {
      this.domains = new IElementDomain[] { domain };
    }

    public Domain(IElementDomain[] domains)
    {
      this.domains = domains;
    }

    #region IDomain Members

    public IElementDomain[] Domains
    {
      get { return domains; }
    }

    #endregion

    #region IObjectCompare Members

    public override bool Equals(object obj)
    {
      if (base.Equals(obj))
        return true;

      IDomain other = obj as IDomain;

      if (other == null)
        return false;

      if (this.Domains.Length != other.Domains.Length)
        return false;

      for (int i = 0; i < this.Domains.Length; i++)
      {
        if (!CompareHelper.CompareUsingEqualsConsideringNull(this.Domains[i], other.Domains[i]))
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
