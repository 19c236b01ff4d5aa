/*
 * Creates the domain-related mementos and originators of this assembly on request from the global
 * memento service. Constructing an instance registers both request handlers. Each handler tests
 * the requested type against the domain interfaces in a fixed order, calls the matching static
 * creation method, and sets args.Result only when that method returned something, so unmatched
 * requests are left untouched. Each creation method returns null while the shared authorization
 * manager is not initialized, which leaves the request unanswered as well.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Database.Data.Domain
{
	public class MementoFactoryDomain
    {
		#region Felder

		/// <summary>
		/// Static, so it is read from the global default once and shared by every instance and
		/// static method.
		/// </summary>
		private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

		#endregion //Felder

		#region Konstruktoren

		/// <summary>
		/// The handlers are registered here, so the factory answers no requests until an instance
		/// has been created.
		/// </summary>
		public MementoFactoryDomain()
        {
			Global.Core.Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, DelegateOrder.Default);
            Global.Core.Memento.AddCreateOriginatorRequestHandler(Memento_OnCreateOriginatorRequest, DelegateOrder.Default);
        }

        #endregion //Konstruktoren

        #region Methoden

        /// <summary>
        /// Only exact type matches count here: the requested originator type must be
        /// IColumnDomainValue or IColumnDomainValueCombination itself. Any other type leaves
        /// args.Result unchanged.
        /// </summary>
        private void Memento_OnCreateOriginatorRequest(ICreateOriginatorRequestEventArgs args)
        {
            IMementoOriginator localOriginatorObject = null;

            #region ColumnDomainValueOriginator

            if (args.OriginatorType.Equals(typeof(IColumnDomainValue)))
                localOriginatorObject = CreateColumnDomainValueOriginator(args.Memento);

            #endregion //ColumnDomainValueOriginator
            #region ColumnDomainValueCombinationOrginator
            else if (args.OriginatorType.Equals(typeof(IColumnDomainValueCombination)))
                localOriginatorObject = CreateColumnDomainValueCombinationOriginator(args.Memento);
            #endregion //ColumnDomainValueCombinationOriginator
            if (localOriginatorObject != null)
                args.Result = localOriginatorObject;
        }

        /// <summary>
        /// Diese Methode kümmert sich um die Erzeugung aller von <see cref="IMemento"/> abgeleiteten Klassen
        /// aus diesem Projekt.
        /// </summary>
        /// <param name="args"></param>
        private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
        {
            object result = null;

            #region ColumnDomainValue
            // The branches are tested top to bottom and the first match wins. A memento type that
            // implements several of these interfaces is therefore handled by the earliest branch,
            // for example as a value before a value list.
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IColumnDomainValue)))
                result = CreateColumnDomainValue(args);
            #endregion //ColumnDomainValue

            #region ColumnDomainRange
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IColumnDomainRange)))
                result = CreateColumnDomainRange(args);
            #endregion //ColumnDomainRange

            #region ColumnDomainValueCombination
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IColumnDomainValueCombination)))
                result = CreateColumnDomainValueCombination(args);
            #endregion //ColumnDomainValueCombination

            #region ColumnDomainValueCollection
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IColumnDomainValueList)))
                result = CreateColumnDomainValueList(args);
            #endregion //ColumnDomainValueCollection

            if (result != null)
                args.Result = result;
        }

		#region Creation Methoden

		#region ColumnDomainRange

		/// <summary>
		/// Builds the concrete generic memento by reflection. The metadata for this property set
		/// names the memento type, its generic arguments are read from it, an instance is created,
		/// and AMemento fills that instance from the stored properties. Example: metadata naming
		/// ColumnDomainRangeDump&lt;int&gt; gives T = int. The created object must derive from
		/// AMemento; otherwise the cast yields null and the fill call throws.
		/// </summary>
		public static IMemento CreateColumnDomainRange(ICreateMementoRequestEventArgs args)
		{
			if(!_authorizationManager.Initialized)
				return null;

			IMementoMetaInformation specificMetaInformation = args.MetaInformationLookUpTable[args.PropertySetRepresentation];
			Type[] genericTypes = Global.Core.Reflection.ReflectionManager.GetGenericArguments(specificMetaInformation.Memento);
			object column = Global.Core.Reflection.ReflectionManager.CreateGenericObject(specificMetaInformation.Memento, genericTypes);

			(column as AMemento).FillClassFromPropertySetRepresentation(args.PropertySetRepresentation, args.MetaInformationLookUpTable);

			return column as IMemento;
		}

		#endregion //ColumnDomainRange

		#region ColumnDomainValueCombination

		/// <summary>
		/// The memento must be a ColumnDomainValueCombinationDump. The return value of
		/// ConvertToOriginator is not used; dump.DomainValues goes to the constructor, which needs
		/// an IList&lt;IColumnDomainValue&gt; whose values are all strings.
		/// </summary>
		public static IMementoOriginator CreateColumnDomainValueCombinationOriginator(IMemento memento)
        {
	        if (!_authorizationManager.Initialized)
		        return null;

	        ColumnDomainValueCombinationDump dump = memento as ColumnDomainValueCombinationDump;
            Global.Core.Memento.MementoManager.ConvertToOriginator(dump.DomainValues);

            return new ColumnDomainValueCombination(dump.DomainValues, dump.Separator);
        }

        public static IMemento CreateColumnDomainValueCombination(ICreateMementoRequestEventArgs args)
        {
	        if(!_authorizationManager.Initialized)
		        return null;
	        
			// Returns only the stored state as a dump. A working domain is built later by
			// CreateColumnDomainValueCombinationOriginator.
			return new ColumnDomainValueCombinationDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

		#endregion //ColumnDomainValueCombination

		#region ColumnDomainValueCollection

		public static IMemento CreateColumnDomainValueList(ICreateMementoRequestEventArgs args)
		{
			if(!_authorizationManager.Initialized)
				return null;

			// Same pattern as the combination case: a dump filled from the stored property set.
			return new ColumnDomainValueListDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
		}
		#endregion //ColumnDomainValueCollection

		#region ColumnDomainValue

		public static IMementoOriginator CreateColumnDomainValueOriginator(IMemento memento)
        {
	        if(!_authorizationManager.Initialized)
		        return null;
	        
			IColumnDomainValue columnDomainValue = memento as IColumnDomainValue;
            // Only Value passes through ConvertToOriginator; Name is copied as stored.
            object value = Global.Core.Memento.MementoManager.ConvertToOriginator(columnDomainValue.Value);

            return new ColumnDomainValue(columnDomainValue.Name, value);
        }

        public static IMemento CreateColumnDomainValue(ICreateMementoRequestEventArgs args)
        {
	        if(!_authorizationManager.Initialized)
		        return null;

	        return new ColumnDomainValueDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
		#endregion //ColumnDomainValue

		#endregion //Creation Methoden

		#endregion //Methoden
	}
}
