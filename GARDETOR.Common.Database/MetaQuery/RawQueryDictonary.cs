using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.MetaQuery
{
	/// <summary>
	/// Klasse zum speichern und laden von rawQueries (nativen Datenbank-Anfragen).
	/// </summary>
	public class RawQueryDictonary : IRawQueryDictonary
	{
		private IEnumerable<int> _enumValues = null;
		Dictionary<WorkspaceTypeDatabase, string> rawQueryDictonary = new Dictionary<WorkspaceTypeDatabase, string>();

		/// <summary>
		/// Konstruktor der RawQueryDictonary-Klasse.
		/// </summary>
		public RawQueryDictonary()
		{
			// Pre-fills one empty entry per enum value, so every defined value is a valid key and
			// "" means no query.
			foreach (var wQLValue in Global.Core.Reflection.ReflectionManager.GetEnumValues(typeof(GARDETOR.Common.Database.Data.WorkspaceTypeDatabase)))
			{
				var wQLEnumValue = (GARDETOR.Common.Database.Data.WorkspaceTypeDatabase)wQLValue;
				this.rawQueryDictonary.Add(wQLEnumValue, "");
			}
		}

		/// <summary>
		/// Überprüft ob eine RawQuery für den angegebenen WorkspaceType vorhanden ist, wenn ja wird true zurück gegeben.
		/// </summary>
		/// <param name="ql">WorkspaceType für den das Vorhandensein der RawQuery überprüft werden soll.</param>
		/// <returns></returns>
		public bool ExistsRawQuery(WorkspaceTypeDatabase ql)
		{
			// An undefined enum value throws KeyNotFoundException here, unlike the indexer.
			if (rawQueryDictonary[ql].Equals(""))
				return false;

			return true;
		}


		/// <summary>
		/// Indexer der Klasse rawQueryDictonary um auf die unterschiedlichen RawQueries der einzelnen WorkspaceTypes zugreifen zu können.
		/// </summary>
		/// <param name="ql">WorkspaceType für welchen man die RawQuery benötigt.</param>
		/// <returns>RawQuery welche für die übergebene WorkspaceTyp zurück gegeben wird.</returns>
		public string this[WorkspaceTypeDatabase ql]
		{
			get
			{
				// Keys come only from the constructor; the dictionary never grows.
				if (!this.rawQueryDictonary.ContainsKey(ql))
					throw new NotImplementedException();

				return this.rawQueryDictonary[ql];
			}

			set
			{
				if (!this.rawQueryDictonary.ContainsKey(ql))
					throw new NotImplementedException();

				rawQueryDictonary[ql] = value;
			}
		}


		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;

			var castObj = obj as IRawQueryDictonary;

			if (castObj == null)
				return false;

			// The enum values are fetched once, on first comparison, and cached.
			if (this._enumValues == null) this._enumValues = Global.Core.Reflection.ReflectionManager.GetEnumValues(typeof(GARDETOR.Common.Database.Data.WorkspaceTypeDatabase));

            foreach (var wQLValue in this._enumValues)
			{
				var wQLEnumValue = (GARDETOR.Common.Database.Data.WorkspaceTypeDatabase)wQLValue;
				var exists = this.ExistsRawQuery(wQLEnumValue);

				// Both sides must agree on which queries exist. The text is compared only where
				// one exists.
				if (exists.Equals(castObj.ExistsRawQuery(wQLEnumValue)) == false)
					return false;

				if (exists && CompareHelper.CompareUsingEqualsConsideringNull(this[wQLEnumValue], castObj[wQLEnumValue]) == false)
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
