using System;
using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;


namespace GARDETOR.Common.Core.Data.Project
{
	/// <summary>
	/// Basisklasse für die Verwaltung von Projekten.
	/// </summary>
	public abstract class AProjectManager : IBasic, IProjectManager, IBusyIndicating
	{

		#region Members

		private IBasicFrame		_basicFrame;
		private BusyState		_busyState;
		private IProject		_currentProject;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="AProjectManager"/> Instanz.
		/// </summary>
		/// <param name="basicFrame">Der zu verwendende BasicFrame.</param>
		/// <param name="configuration">Konfiguration des Projektmanagers.</param>
		public AProjectManager(IBasicFrame basicFrame, IProjectManagerConfiguration configuration)
		{
			this.BasicFrame = basicFrame;
			this.Configuration = configuration;
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gibt den BasicFrame zurück oder übernimmt die Einstellungen eines anderen.
		/// </summary>
		public IBasicFrame BasicFrame
		{
			get
			{
				if (this._basicFrame == null)
				{
					// The frame is created lazily on first access if none has been assigned.
					this._basicFrame = Global.Core.BasicFrameFactory.Create();
				} // if (this._basicFrame == null)
				return this._basicFrame;
			}
			// The setter does not replace the frame. It copies settings from the value into the
			// current frame, creating that frame first if needed.
			set { this.BasicFrame.UpdateClass(value); }
		} // BasicFrame

		/// <summary>
		/// Gibt den aktuellen Beschäftigungszustand zurück.
		/// </summary>
		public BusyState BusyState
		{
			get { return this._busyState; }
			protected set
			{
				// The event is raised only on a real change, which avoids repeated notifications.
				if (this._busyState == value)
				{
					return;
				} // if (this._busyState == value)
				this._busyState = value;
				this.BusyStateChanged?.Invoke(this, value);
			}
		} // BusyState

		/// <summary>
		/// Gibt die Konfiguration des Projektmanagers zurück.
		/// </summary>
		public IProjectManagerConfiguration Configuration
		{
			get;
		} // Configuration

		/// <summary>
		/// Gibt das aktuelle Projekt zurück.
		/// </summary>
		public virtual IProject CurrentProject
		{
			get { return this._currentProject; }
			protected set
			{
				IProject oldProject = this._currentProject;
				this._currentProject = value;
				// This fires even when the same project is assigned again. The handler receives
				// the new project first and the old one second.
				FireCurrentProjectChanged(this._currentProject, oldProject);
			}
		} // CurrentProject

		/// <summary>
		/// Gibt an, ob Projektvorlagen ausgewählt werden können.
		/// </summary>
		public Boolean CanSelectProjectTemplates
		{
			// This throws if a subclass returns null for the template names.
			get { return this.ProjectTemplateNames.Count > 0; }
		} // CanSelectProjectTemplates

		/// <summary>
		/// Gibt die Namen der Projektvorlagen zurück.
		/// </summary>
		public abstract IList ProjectTemplateNames
		{
			get;
		} // ProjectTemplateNames

		/// <summary>
		/// Gibt die Namen der Projekte zurück.
		/// </summary>
		public abstract IList ProjectNames
		{
			get;
		} // ProjectNames

		#endregion Properties

		#region Events

		/// <summary>
		/// Wird ausgelöst, wenn sich der Beschäftigungszustand ändert.
		/// </summary>
		public event BusyIndicatingBusyStateChanged BusyStateChanged;

		/// <summary>
		/// Wird ausgelöst, wenn sich das aktuelle Projekt ändert.
		/// </summary>
		public event ProjectManagerCurrentProjectChanged CurrentProjectChanged;

		/// <summary>
		/// Wird ausgelöst, wenn das aktuelle Projekt geladen wurde.
		/// </summary>
		public event CurrentProjectLoaded CurrentProjectLoaded;

		/// <summary>
		/// Wird ausgelöst, wenn das aktuelle Projekt entladen wird.
		/// </summary>
		public event CurrentProjectUnloading CurrentProjectUnloading;

		/// <summary>
		/// Wird ausgelöst, wenn sich die Projektnamen ändern.
		/// </summary>
		public event ProjectManagerProjectNamesChanged ProjectNamesChanged;

		#endregion Events

		#region Methods

		/// <summary>
		/// Gibt die Ressourcen frei.
		/// </summary>
		public abstract void Dispose();

		/// <summary>
		/// Prüft, ob ein Projekt wiederhergestellt werden muss.
		/// </summary>
		/// <param name="recoverProjectName">Name des wiederherzustellenden Projekts.</param>
		/// <returns><see langword="true"/>, wenn eine Wiederherstellung nötig ist.</returns>
		protected abstract Boolean CheckIfProjectRecoveryNecessary(out String recoverProjectName);

		/// <summary>
		/// Stellt das Projekt wieder her.
		/// </summary>
		public abstract void RecoverProject();

		/// <summary>
		/// Entlädt das aktuelle Projekt.
		/// </summary>
		public abstract void UnloadCurrentProject();

		/// <summary>
		/// Prüft, ob ein Projekt wiederhergestellt werden muss, und setzt in diesem Fall den Beschäftigungszustand.
		/// </summary>
		/// <param name="recoverProjectName">Name des wiederherzustellenden Projekts.</param>
		/// <returns><see langword="true"/>, wenn eine Wiederherstellung nötig ist.</returns>
		public Boolean ProjectRecoveryNecessary(out String recoverProjectName)
		{
			Boolean recoveryNecessary = CheckIfProjectRecoveryNecessary(out recoverProjectName);
			if (recoveryNecessary)
			{
				// The busy state is set only when recovery is needed. Clearing it is left to the
				// subclass.
				this.BusyState = BusyState.Busy;
			} // if (recoveryNecessary)
			return recoveryNecessary;
		} // ProjectRecoveryNecessary(…)

		/// <summary>
		/// Löst <see cref="CurrentProjectChanged"/> aus.
		/// </summary>
		/// <param name="newProject">Das neue Projekt.</param>
		/// <param name="oldProject">Das bisherige Projekt.</param>
		protected virtual void FireCurrentProjectChanged(IProject newProject, IProject oldProject)
		{
			this.CurrentProjectChanged?.Invoke(newProject, oldProject);
		} // FireCurrentProjectChanged(…)

		/// <summary>
		/// Löst <see cref="CurrentProjectLoaded"/> aus.
		/// </summary>
		protected virtual void FireCurrentProjectLoaded()
		{
			this.CurrentProjectLoaded?.Invoke(this.CurrentProject);
		} // FireCurrentProjectLoaded

		/// <summary>
		/// Löst <see cref="CurrentProjectUnloading"/> aus.
		/// </summary>
		protected virtual void FireCurrentProjectUnloading()
		{
			this.CurrentProjectUnloading?.Invoke(this.CurrentProject);
		} // FireCurrentProjectUnloading

		/// <summary>
		/// Löst <see cref="ProjectNamesChanged"/> aus.
		/// </summary>
		protected void FireProjectNamesChanged()
		{
			// Handlers receive the current list, read at the moment the event is raised.
			this.ProjectNamesChanged?.Invoke(this.ProjectNames);
		} // FireProjectNamesChanged

		#endregion Methods
	}
}
