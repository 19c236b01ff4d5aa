namespace GARDETOR.Common.Core.Data.Project
{
	/// <summary>
	/// Basisklasse für die Konfiguration eines Projektmanagers.
	/// </summary>
	public abstract class AProjectManagerConfiguration : IProjectManagerConfiguration
	{

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="AProjectManagerConfiguration"/> Instanz.
		/// </summary>
		/// <param name="projectConfigurationDefault">Standardkonfiguration für Projekte.</param>
		public AProjectManagerConfiguration(IProjectConfiguration projectConfigurationDefault)
		{
			this.ProjectConfigurationDefault = projectConfigurationDefault;
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gibt die Standardkonfiguration für Projekte zurück.
		/// </summary>
		public IProjectConfiguration ProjectConfigurationDefault
		{
			get;
		} // ProjectConfigurationDefault

		#endregion Properties
	}
}
