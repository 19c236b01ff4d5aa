using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.MetaQuery
{
	/// <summary>
	/// Klasse, die die memento-Klasse Factory um Abfragen ergänzt.
	/// </summary>
	public class MementoFactoryMetaQuery
	{
		/// <summary>
		/// This is shared by all instances. Both CreateCondition methods check its Initialized flag
		/// on every call.
		/// </summary>
		private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

		/// <summary>
		/// Konstruktor der MementoFactoryMetaQuery-Klasse.
		/// Hängt sich an Event an.
		/// </summary>
		public MementoFactoryMetaQuery()
		{
			GARDETOR.Global.Core.Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, DelegateOrder.Default);
		}

		/// <summary>
		/// Methode, die bei erstelltem Memento-Objekt eine passende Request erstellt.
		/// </summary>
		/// <param name="args"> Enthält Information zum Memento-Objekt.</param>
		private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
		{
			object result = null;

			// Only requests for types implementing ICondition are answered. Otherwise, or when the
			// result is null, args.Result is left untouched.
			if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(ICondition)))
				result = CreateCondition(args);

			if (result != null)
				args.Result = result;
		}

		/// <summary>
		/// "Dumpt" das zu übergebene Condition Objekt in ein IMemento-Objekt.
		/// </summary>
		/// <param name="toDump"> Zu Dumpendes Condition-Objekt. </param>
		/// <param name="metaInformationLookUpTable"> Information zur Übersetzung von Typen. </param>
		/// <returns> Gibt das aus dem Condition-Objekt erstellte IMemento-Objekt zurück. </returns>
		public static IMemento CreateCondition(ICondition toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			// Returns null until the authorization manager is initialized, so callers must handle
			// null.
			if (!_authorizationManager.Initialized)
				return null;

			return new ConditionDump(toDump, metaInformationLookUpTable);
		}

		/// <summary>
		/// Erstellt aus einem Event ein Condition-Objekt.
		/// </summary>
		/// <param name="args"> Event welches die Information speichert. </param>
		/// <returns> Gibt das aus dem Event erstellte Condition-Objekt zurück. </returns>
		public static ICondition CreateCondition(ICreateMementoRequestEventArgs args)
		{
			if (!_authorizationManager.Initialized)
				return null;

			return new ConditionDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}
	}
}
