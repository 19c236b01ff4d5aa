using System;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Project
{
	/// <summary>
	/// Basisklasse für die Konfiguration eines Projekts.
	/// </summary>
	public abstract class AProjectConfiguration : IProjectConfiguration, IMementoOriginator
	{

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="AProjectConfiguration"/> Instanz.
		/// </summary>
		protected AProjectConfiguration()
		{
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gibt den Bezeichner für die Serialisierung zurück.
		/// </summary>
		public String SerializationIdentifier
		{
			// The identifier is fixed, so every configuration subclass serializes under the same
			// key.
			get { return "ProjectConfiguration"; }
		} // SerializationIdentifier

		#endregion Properties

		#region IMementoOriginator

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public abstract IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable);

		/// <summary>
		/// Lädt den Status aus einem übergebenen Memento.
		/// </summary>
		/// <param name="memento">Memento, welches geladen werden soll.</param>
		public abstract void SetMemento(IMemento memento);

		#endregion IMementoOriginator
	}
}
