/*
 * Wraps a query element used as a table, together with its alias; a null alias is stored as an
 * empty string. Equality requires the aliases to match case-insensitively under the current
 * culture and the table elements to be equal.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.MetaQuery
{
	internal class ParticleTableReference : IParticleTableReference
	{
		private IMetaQuery _tableElement;
		private string _tableAlias = "";

		public ParticleTableReference(IMetaQuery tableElement, string tableAlias)
		{
			_tableElement = tableElement;

			if (tableAlias != null)
				_tableAlias = tableAlias;
		}

		#region IParticleTableReference

		public IMetaQuery TableElement
		{
			get { return _tableElement; }
		}

		#endregion

		#region ITable

		public string TableAlias
		{
			// Trimming happens on every read, so comparisons and callers always see the trimmed
			// alias.
			get { return _tableAlias.Trim(); }
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IParticleTableReference;

			if (castObj == null)
				return false;

			return (CompareHelper.CompareStringUsingCurrentCultureIgnoreCase(this.TableAlias, castObj.TableAlias) &&
					CompareHelper.CompareUsingEqualsConsideringNull(this.TableElement, castObj.TableElement));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
