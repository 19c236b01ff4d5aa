/*
 * Models one node of a meta-query tree. A node is either a statement built from projection,
 * domain, condition, additional and join clauses, or a pair of sub-statements joined by a
 * combinational keyword, or a holder of per-database raw queries. Callers tell the shapes apart by
 * StatementType, CombinationalKeyWord and whether Statements or RawQueryDictonary is null. Equals
 * compares every part through the IStatement interface and descends into sub-statements through
 * their own Equals.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Database.MetaQuery
{
	/// <summary>
	/// Takes one of three shapes: a raw-query holder, a single statement with clauses, or a
	/// combination of two statements. Parts unused by a shape stay null or -1.
	/// </summary>
	internal class Statement : IStatement
	{
		private IProjection projection;
		private IDomain domain;
		private ICondition condition;
		private IAdditional additional;
		private IJoin join;
		/// <summary>
		/// Only the combining constructor creates this list, with exactly two entries, either of
		/// which may be null. The Statements getter hands out this same list, so callers can change
		/// its contents.
		/// </summary>
		private List<IStatement> statements;
		private IRawQueryDictonary rawQueryDictonary;

		/// <summary>
		/// The -1 casts are kept as enum values, so a combining node reports -1 as its
		/// StatementType and Equals compares it like any other value.
		/// </summary>
		private MetaQueryDefinition.StatementKeyWord statementType = (MetaQueryDefinition.StatementKeyWord)(-1);
		private MetaQueryDefinition.CombinationalKeyWord combinationalKeyWord = (MetaQueryDefinition.CombinationalKeyWord)(-1);

		/// <summary>
		/// Only this form carries a raw query dictionary, and its type is always Statement.
		/// </summary>
		public Statement(IRawQueryDictonary rawQueryDictonary)
		{
			this.statementType = MetaQueryDefinition.StatementKeyWord.Statement;
			this.rawQueryDictonary = rawQueryDictonary;
		}

		public Statement(MetaQueryDefinition.StatementKeyWord statementType, IProjection projection, IDomain domain, ICondition condition, IAdditional additional, IJoin join)
		{
			// Neither the keyword nor any clause is checked. Every clause may be null, and Equals
			// treats two nulls as equal.
			this.statementType = statementType;

			this.projection = projection;
			this.domain = domain;
			this.condition = condition;
			this.additional = additional;
			this.join = join;
		}

		/// <summary>
		/// The statement type stays -1. The order of the two statements is kept and matters for
		/// equality.
		/// </summary>
		public Statement(MetaQueryDefinition.CombinationalKeyWord combinationalKeyWord, IStatement statement1, IStatement statement2)
		{
			this.statements = new List<IStatement>();
			this.statements.Add(statement1);
			this.statements.Add(statement2);
			this.combinationalKeyWord = combinationalKeyWord;
		}

		#region StatementElement

		public MetaQueryDefinition.StatementKeyWord StatementType
		{
			get { return this.statementType; }
		}

		#endregion

		#region StatementElement

		public List<IStatement> Statements
		{
			get { return this.statements; }
		}

		#endregion

		#region StatementElement

		public IProjection Projection
		{
			get { return projection; }
		}

		#endregion

		#region StatementElement

		public IDomain Domain
		{
			get { return domain; }
		}

		#endregion

		#region StatementElement

		public ICondition Condition
		{
			get { return condition; }
		}

		#endregion

		#region StatementElement

		public IAdditional Additional
		{
			get { return additional; }
		}

		#endregion

		#region StatementElement

		public IJoin Join
		{
			get { return join; }
		}

		#endregion

		#region StatementElement

		public MetaQueryDefinition.CombinationalKeyWord CombinationalKeyWord
		{
			get { return this.combinationalKeyWord; }
		}

		#endregion

		public IRawQueryDictonary RawQueryDictonary
		{
			get { return this.rawQueryDictonary; }
		}

		public override bool Equals(object obj)
		{
			// object.Equals is reference equality, so a node compared with itself returns here.
			if (base.Equals(obj))
				return true;

			// Comparison reads the other side only through IStatement properties, so any
			// implementation can compare equal.
			var castObj = obj as IStatement;

			if (castObj == null)
				return false;

			// Keywords and clauses are compared first, then the sub-statements in order.
			if (CompareHelper.CompareUsingEqualsConsideringNull(this.StatementType, castObj.StatementType) == false ||
				CompareHelper.CompareUsingEqualsConsideringNull(this.CombinationalKeyWord, castObj.CombinationalKeyWord) == false ||
				CompareHelper.CompareUsingEqualsConsideringNull(this.Additional, castObj.Additional) == false ||
				CompareHelper.CompareUsingEqualsConsideringNull(this.Condition, castObj.Condition) == false ||
				CompareHelper.CompareUsingEqualsConsideringNull(this.Domain, castObj.Domain) == false ||
				CompareHelper.CompareUsingEqualsConsideringNull(this.Join, castObj.Join) == false ||
				CompareHelper.CompareUsingEqualsConsideringNull(this.Projection, castObj.Projection) == false ||
				CompareHelper.CompareUsingEqualsConsideringNull(this.RawQueryDictonary, castObj.RawQueryDictonary) == false)
				return false;

			// Statements null on only one side means unequal; null on both sides means equal.
			if (this.Statements == null && castObj.Statements != null ||
				this.Statements != null && castObj.Statements == null)
				return false;

			// This is reached by clause and raw-query nodes, whose lists are both null, so the
			// parts compared above alone decide.
			if (this.Statements == null && castObj.Statements == null)
				return true;

			// Nodes from the combining constructor always hold two entries, but another IStatement
			// may return a list of a different length.
			if (this.Statements.Count != castObj.Statements.Count)
				return false;

			// Pairs are compared by position through each sub-statement's Equals, so nested
			// combinations are checked recursively and combining A with B differs from combining B
			// with A.
			for (int i = 0; i < this.Statements.Count; i++)
			{
				if (CompareHelper.CompareUsingEqualsConsideringNull(this.Statements[i], castObj.Statements[i]) == false)
					return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
