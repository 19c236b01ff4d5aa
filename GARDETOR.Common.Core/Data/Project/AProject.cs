using System;


namespace GARDETOR.Common.Core.Data.Project
{
	/// <summary>
	/// Basisklasse für ein Projekt.
	/// </summary>
	public abstract class AProject : IProject
	{

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="AProject"/> Instanz.
		/// </summary>
		/// <param name="name">Name des Projekts.</param>
		/// <param name="configuration">Konfiguration des Projekts.</param>
		public AProject(String name, IProjectConfiguration configuration)
		{
			this.Name = name;
			this.Configuration = configuration;
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gibt an, ob das Projekt gültig ist.
		/// </summary>
		public abstract Boolean IsValid
		{
			// Each subclass defines what makes a project valid.
			get;
		} // IsValid

		/// <summary>
		/// Gibt die Konfiguration des Projekts zurück.
		/// </summary>
		public virtual IProjectConfiguration Configuration
		{
			// This is virtual, so subclasses may return a configuration other than the one passed
			// in.
			get;
		} // Configuration

		/// <summary>
		/// Gibt den Namen des Projekts zurück.
		/// </summary>
		public String Name
		{
			get;
		} // Name

		#endregion Properties
	}
}
