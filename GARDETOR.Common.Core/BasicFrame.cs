namespace GARDETOR.Common.Core
{
    using System.Reflection;

    /// <summary>
    /// Dieses Objekt soll für jede Elementinstanz zugreifbar sein und so die grundlegende Funkionalität zur Verfügung stellen
    /// </summary>
    internal class BasicFrame : IBasicFrame
    {
        #region Fields

        private delegate void OnClassUpdatedEvent();

        private IExceptionHandler exHandler;

        private string _companyName;

        private string _productName;

        private GARDETOR.Common.Core.Communication.INotificationManager _notificationManager;

        private BasicFrame parentClass;

        private bool _instanceWiredToExceptionHandler;

        #endregion Fields

        #region Events

        private event OnClassUpdatedEvent OnClassUpdated;

        #endregion Events

        #region Properties

        public GARDETOR.Common.Core.Logging.ILogger DebugLogger
        {
            get
            {
                return this.EH.DebugLogger;
            }
        }

        /// <summary>
        /// Created on first use with a block handler, which logs only. The name events are wired
        /// back to this frame.
        /// </summary>
        public IExceptionHandler EH
        {
            get
            {
                if (this.exHandler == null)
                {
                    this.exHandler = (new BlockExceptionHandlerFactory(null)).Create();
                    var bbEH = this.exHandler as AExceptionHandler;
                    if (bbEH != null)
                    {
                        // wenn bbEH == null (also z.B. die LogFileExceptionHandlerFactory) steht der OnRequestCompanyName Event nicht zur verfügung.
                        bbEH.OnRequestCompanyName += new AExceptionHandler.RequestCompanyName(this.newExceptionHandler_OnRequestCompanyName);
                        bbEH.OnRequestProductName += new AExceptionHandler.RequestProductName(this.newExceptionHandler_OnRequestProductName);
                    }
                }
                return this.exHandler;
            }
        }

        private string newExceptionHandler_OnRequestCompanyName()
        {
            return this.CompanyName;
        }

        private string newExceptionHandler_OnRequestProductName()
        {
            return this.ProductName;
        }

        /// <summary>
        /// Taken from the main assembly's company attribute and cached. If there is no main
        /// assembly or the value is blank, a fixed placeholder is used.
        /// </summary>
        public string CompanyName
        {
            get
            {
                if (this._companyName == null)
                {
                    // Die CompanyName-Eigenschaft muss immer existieren, deshalb ist sie nicht im MainApplicationMainAssemblyInformation enthalten
                    Assembly currentMainAssembly = GARDETOR.Global.Core.Reflection.ApplicationMainAssembly;
                    if (currentMainAssembly != null)
                    {
                        this._companyName = GARDETOR.Global.Core.Reflection.ReflectionManager.GetAssemblyAttribute(currentMainAssembly, GARDETOR.Common.Core.Reflection.AssemblyAttribute.Company);
                    }
                    if (string.IsNullOrWhiteSpace(this._companyName))
                    {
                        this._companyName = "Example Company";
                    }
                }
                return this._companyName;
            }
        }

        public string ProductName
        {
            get
            {
                if (this._productName == null)
                {
                    // Die ProductName-Eigenschaft muss immer existieren, deshalb ist sie nicht im MainApplicationMainAssemblyInformation enthalten
                    Assembly currentMainAssembly = GARDETOR.Global.Core.Reflection.ApplicationMainAssembly;
                    if (currentMainAssembly != null)
                    {
                        this._productName = GARDETOR.Global.Core.Reflection.ReflectionManager.GetAssemblyAttribute(currentMainAssembly, GARDETOR.Common.Core.Reflection.AssemblyAttribute.Product);
                    }
                    if (string.IsNullOrWhiteSpace(this._productName))
                    {
                        this._productName = "unknown";
                    }
                }
                return this._productName;
            }
        }

        /// <summary>
        /// returns the NotificationManager
        /// </summary>
        public GARDETOR.Common.Core.Communication.INotificationManager NotificationManager
        {
            get
            {
                if (_notificationManager == null)
                {
                    this._notificationManager = new GARDETOR.Common.Core.Communication.NotificationManager();
                }
                return this._notificationManager;
            }
        }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Konstruktor zum Anlegen eines BasicFrame Object -> Dies ist die empfohlene Erstellungsart
        /// </summary>
        /// <param name="basicFrameClass">Basisobjekt über welches z.B. der ExceptionHandler erstellt wird</param>
        public BasicFrame(IBasicFrame basicFrameClass)
        {
            UpdateClass(basicFrameClass);
        }

        /// <summary>
        /// Konstruktor zum Anlegen eines BasicFrame Object -> es ist nur für sehr wenige Fälle vorgesehen BasicFrameFactory.Create() zu benutzen
        /// </summary>
        /// <param name="exceptionHandler"></param>
        public BasicFrame(IExceptionHandler exceptionHandler)
        {
            var bbEH = exceptionHandler as AExceptionHandler;
            if (bbEH != null)
            {
                // wenn bbEH == null (also z.B. die LogFileExceptionHandler) steht der OnRequestCompanyName Event nicht zur verfügung.
                bbEH.OnRequestCompanyName += new AExceptionHandler.RequestCompanyName(this.newExceptionHandler_OnRequestCompanyName);
                bbEH.OnRequestProductName += new AExceptionHandler.RequestProductName(this.newExceptionHandler_OnRequestProductName);
            }
            this.exHandler = exceptionHandler;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Update Class
        /// </summary>
        /// <param name="basicFrame"></param>
        public void UpdateClass(IBasicFrame basicFrame)
        {
            // wird hier nichts übergeben, soll auch nichts geupdatet werden!
            if (basicFrame == null)
            {
                return;
            }

            // Sicherheit bzgl. ewiger Verlinkungen als Exception mit Nachricht
            if (this == basicFrame)
            {
                // Linking a frame to itself would loop through its own update event.
                throw new System.Exception("It is not allowed to update the class with the same instance.");
            }

            // Event an BasicFrame anmelden
            if (this.parentClass != null && this.parentClass != basicFrame || this.parentClass == null)
            {
                if (this.parentClass != null)
                {
                    // bei der ersten Initilaisierung ist this.parentClass == null 
                    this.parentClass.OnClassUpdated -= new OnClassUpdatedEvent(this.parentClass_OnClassUpdated);
                }
                // The parent must be a BasicFrame. Any other IBasicFrame gives null here, and the
                // next line then throws NullReferenceException.
                this.parentClass = (basicFrame as BasicFrame);
                this.parentClass.OnClassUpdated += new OnClassUpdatedEvent(this.parentClass_OnClassUpdated);
            }

            SetContent(basicFrame);

            if (OnClassUpdated != null)
            {
                OnClassUpdated();
            }
        }

        /// <summary>
        /// SetContent
        /// </summary>
        /// <param name="basicFrame"></param>
        private void SetContent(IBasicFrame basicFrame)
        {
            this._notificationManager = basicFrame.NotificationManager;
            SetExceptionHandler(basicFrame.EH);
        }

        /// <summary>
        /// Unwiring depends on _instanceWiredToExceptionHandler, which the shown code never sets to
        /// true, so the previous handler keeps its name subscriptions.
        /// </summary>
        private void SetExceptionHandler(IExceptionHandler exceptionHandler)
        {
            var bbEH = this.exHandler as AExceptionHandler;
            if (this._instanceWiredToExceptionHandler)
            {
                this._instanceWiredToExceptionHandler = false;
                if (bbEH != null)
                {
                    // wenn bbEH == null (also z.B. die LogFileExceptionHandler) steht der OnRequestCompanyName Event nicht zur verfügung.
                    bbEH.OnRequestCompanyName -= new AExceptionHandler.RequestCompanyName(this.newExceptionHandler_OnRequestCompanyName);
                    bbEH.OnRequestProductName -= new AExceptionHandler.RequestProductName(this.newExceptionHandler_OnRequestProductName);
                }
            }
            this.exHandler = exceptionHandler;
        }

        private void parentClass_OnClassUpdated()
        {
            UpdateClass(this.parentClass);
        }
        #endregion Methods
    }
}
