/*
 * Holds the optional GROUP BY columns, HAVING condition and ORDER BY entries of a meta query. Each
 * constructor fills one combination of these parts and sets the rest to null. The Has properties
 * report which parts are present by testing for null. Nothing here changes the fields after
 * construction.
 */
using System;
using System.Linq;
using GARDETOR.Common.Core;
using GARDETOR.Global;



namespace GARDETOR.Common.Database.MetaQuery
{
  internal class Additional : IAdditional
  {
    private IParticleColumn[] groupBy;
    private ICondition having;
    private IOrderBy[] orderBy;
  
    public Additional(IParticleColumn[] groupBy)
    {
      this.groupBy = groupBy;
      this.having = null;
      this.orderBy = null;
    }

    public Additional(IOrderBy[] orderBy)
    {
      this.orderBy = orderBy;
      this.having = null;
      this.groupBy = null;
    }


    public Additional(IParticleColumn[] groupBy, ICondition having)
    {
      this.groupBy = groupBy;
      this.having = having;
      this.orderBy = null;
    }
  
    public Additional(ICondition having)
    {
      this.groupBy = null;
      this.orderBy = null;
      this.having = having;
    }


    public Additional(IParticleColumn[] groupBy, ICondition having, IOrderBy[] orderBy)
    {
      this.groupBy = groupBy;
      this.having = having;
      this.orderBy = orderBy;
    }



    #region IAdditional Members

    /// <summary>
    /// A part counts as present whenever its reference is non-null, so an empty groupBy or orderBy
    /// array still yields true.
    /// </summary>
    public bool HasGroupBy { get { return this.GroupBy != null; } }
    public bool HasHaving { get { return this.Having != null; } }
    public bool HasOrderBy { get { return this.OrderBy != null; } }
    public IParticleColumn[] GroupBy { get { return groupBy; } }
    public ICondition Having { get { return having; } }
    public IOrderBy[] OrderBy { get { return orderBy; } }

    #endregion

    /// <summary>
    /// Equal when both are the same reference, or when the other object is any IAdditional whose
    /// three parts each pass CompareHelper.CompareUsingEqualsConsideringNull; the arrays are handed
    /// over as they are.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (base.Equals(obj))
        return true;

      IAdditional other = obj as IAdditional;

      if (other == null)
        return false;

      return (CompareHelper.CompareUsingEqualsConsideringNull(this.GroupBy, other.GroupBy) &&
              CompareHelper.CompareUsingEqualsConsideringNull(this.Having, other.Having) && 
              CompareHelper.CompareUsingEqualsConsideringNull(this.OrderBy,other.OrderBy));
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
