using System;

using GARDETOR.Common.Core.Registry;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Schnittstelle zu den Auscheckobjekten.
    /// </summary>
    public abstract class ALicenceCheckout : IBasic, ILicenceCheckout
    {
        private IBasicFrame _basicFrame = null;
        public IBasicFrame BasicFrame
        {
            get
            {
                // Created on first read, so a setter call also creates the frame before handing
                // the value to UpdateClass.
                if (this._basicFrame == null) { this._basicFrame = Global.Core.BasicFrameFactory.Create(); }
                return this._basicFrame;
            }
            set
            {
                this.BasicFrame.UpdateClass(value);
            }
        }

        // Timer
        private ITimer _expirationTimer = null;
        private ITimer _showLicenceExpirationDateTimer = null;
        /// <summary>
        /// A stored expiry-day count above this value shows nothing; with 7, the daily notice
        /// starts once 7 or fewer days remain.
        /// </summary>
        protected int _showLicenceExpirationDateThreshold = 7; // Anzeigen der restlichen Tage wird gestartet, wenn genau 7 verbleiben (incl.)
        
        // auszucheckendes Produkt
        private bool _licenceRevoked = false;
        private IProductInfo _productInfo = null;
        private IProductKey _productKey = null;
        private Version _productVersion = null;
        private LicenceType _licenceType;
        private DateTime _expirationDate = DateTime.MinValue;
        private string _thirdPartyLicenceInformation = null;

        /// <summary>
        /// The bf argument is not stored; BasicFrame is built lazily on first use. Subclasses must
        /// call Initialize themselves once their own fields are set.
        /// </summary>
        public ALicenceCheckout(IBasicFrame bf,
                                 IProductInfo productInfo,
                                 IProductKey productKey,
                                 Version productVersion,
                                 LicenceType licenceType,
                                 DateTime expirationDate,
                                 string thirdPartyLicenceInformation)
        {
            this._productInfo = productInfo;
            this._productKey = productKey;
            this._productVersion = productVersion;
            this._licenceType = licenceType;
            this._expirationDate = expirationDate;
            this._thirdPartyLicenceInformation = thirdPartyLicenceInformation;
        }

        /// <summary>
        /// Initialisierung erst nach dem Konstruktor, damit ggf. die abgeleiteten Instanzwerte bestimmt war.
        /// </summary>
        protected virtual void Initialize()
        {
            // The notice timer is set up before the expiry timer, so an already expired checkout
            // can still get a notice before it is revoked.
            this.InitShowLicenceExpirationDateTimer();
            this.InitLicenceExpirationTimer();
        }

        /// <summary>
        /// FireShowLicenceExpirationDate-Timer muss beim Entfernen des Auscheckobjekts im Destruktor fertig gemacht werden, trennen
        /// </summary>
        ~ALicenceCheckout()
        {
            // Only the notice timer is disposed here; the expiry timer disposes itself when it
            // fires.
            if (this._showLicenceExpirationDateTimer != null)
            {
                // Timer fertig machen
                this._showLicenceExpirationDateTimer.Dispose();
                this._showLicenceExpirationDateTimer = null;
            }
        }

        /// <summary>
        /// Timer initialisieren und starten vor FireShowLicenceExpirationDate-Event wenn in Konstruktor gesetztem Threshold
        /// </summary>
        private void InitShowLicenceExpirationDateTimer()
        {
            // kein Ablaufdatums bei normaler Registrierung
            if (this._expirationDate.Equals(DateTime.MinValue) || this._expirationDate.Equals(DateTime.MaxValue)) { return; }
            // keine Anzeige für zeitlich begrenzte Trial-Lizenz
            ILicenceCheckoutTrial licenceCheckoutTrial = this as ILicenceCheckoutTrial;
            // The short trial from the product's trial time is skipped, but a trial built from
            // registry data (FixedDate) still shows the notice.
            if (licenceCheckoutTrial != null && licenceCheckoutTrial.TrialType == LicenceCheckoutTrialType.TimeLimited) { return; }
            // Days is truncated, so the +1 counts the current partial day: 6 days and 3 hours left
            // gives 7.
            int daysLeft = (this._expirationDate - DateTime.Now).Days + 1; // wichtig, Anzeige der restlichen Tage bis Ablauf
            // im akzeptierten Tageszeitraum
            if (daysLeft > this._showLicenceExpirationDateThreshold) { return; }
            // The last shown count is kept per user under the company and product key, so the
            // notice survives a restart.
            IRegistryKey key = Global.Core.Registry.RegistryFactory.CreateKey(RootKey.CurrentUser, RegistryKeyView.Default, @"Software\" + this.BasicFrame.CompanyName + "\\" + this.BasicFrame.ProductName);
            // Reading with the (int) cast assumes the value was written as a DWord by this method.
            IRegistryValue showExpirationDateValue = Global.Core.Registry.RegistryFactory.CreateValue(key, "ShowExpirationDate", RegistryValueKindGI.DWord);
            // wenn nicht schon angezeigt wurde
            if (showExpirationDateValue.Exists && daysLeft == (int)showExpirationDateValue.Value) { return; }
            // Wert in Registry aktuelle Anzahl speichern, damit nach Neustart, wenn immer noch im Thresholdereich, nicht nochmal alle Tage angezeigt wird
            showExpirationDateValue.Value = daysLeft;
            // wenn nicht schon angezigt wurde, Timer starten
            this._showLicenceExpirationDateTimer = Global.Core.TaskManagement.TimerFactory.Create(FireShowLicenceExpirationDate, new TimeSpan(100), new TimeSpan(1, 0, 0, 0), daysLeft); // 1. Feuern sofort, Frequenz 1X pro Tag (1 Day)
        }

        /// <summary>
        /// Timer initialisieren und starten wenn nicht für alle Zeiten.
        /// </summary>
        private void InitLicenceExpirationTimer()
        {
            // kein Ablaufdatums bei normaler Registrierung
            if (this._expirationDate.Equals(DateTime.MinValue) || this._expirationDate.Equals(DateTime.MaxValue)) { return; }
            // An expiry already in the past gets a near-immediate due time, so revocation still
            // happens through the timer.
            TimeSpan floatingTimeTillRevocation = TimeSpan.Zero;
            if (this._expirationDate < DateTime.Now)
            {
                floatingTimeTillRevocation = new TimeSpan(100);
            }
            else
            {
                floatingTimeTillRevocation = this._expirationDate - DateTime.Now;
            }
            // A period of -1 tick makes the timer fire only once.
            this._expirationTimer = Global.Core.TaskManagement.TimerFactory.Create(timer_Elapsed, floatingTimeTillRevocation, new TimeSpan(-1), null);
        }

        /// <summary>
        /// Disposes the timer and revokes the licence with reason Expired.
        /// </summary>
        private void timer_Elapsed(object state)
        {
            this._expirationTimer.Dispose();
            this.ReleaseLicence(LicenceRevocationReason.Expired);
        }
        

        public bool LicenceRevoked
        {
            get { return this._licenceRevoked; }
        }

        public void ReleaseLicence()
        {
            ReleaseLicence(LicenceRevocationReason.Ok);
        }

        /// <summary>
        /// The flag is set before the event, so handlers already see LicenceRevoked as true.
        /// Calling this more than once fires the event again.
        /// </summary>
        protected virtual void ReleaseLicence(LicenceRevocationReason reason)
        {
            // aktuelles Handle freigeben
            this._licenceRevoked = true;
            // Aufrufende über Event vom Verlust des Licence Objekts informieren, so NICHT direkt von Serverstate_changed() in Licencemanager raushängen
            FireLicenceRevokedEvent(reason);
        }

        /// <summary>
        /// Event feuern, dass Lizenz abgelaufen ist.
        /// </summary>
        private void FireLicenceRevokedEvent(LicenceRevocationReason reason)
        {
            // With no subscribers, revocation only sets the flag.
            if (this.OnLicenceRevoked != null) { this.OnLicenceRevoked(this, reason); }
        }
        public event LicenceRevoked OnLicenceRevoked;

        /// <summary>
        /// FireShowLicenceExpirationDate-Event feuer beim Starten des Checkouts, danach täglich.
        /// </summary>
        private void FireShowLicenceExpirationDate(object daysLeft)
        {
            // The state is always the int daysLeft that was given when the timer was created.
            if (this.OnShowLicenceExpirationDate != null) { this.OnShowLicenceExpirationDate(this, (int)daysLeft); }
        }
        public event ShowLicenceExpirationDate OnShowLicenceExpirationDate;

        public IProductInfo ProductInfo { get { return this._productInfo; } }
        public IProductKey ProductKey { get { return this._productKey; } }
        public Version ProductVersion { get { return this._productVersion; } }
        public LicenceType LicenceType { get { return this._licenceType; } }
        public DateTime ExpirationDate { get { return this._expirationDate; } }
        public string ThirdPartyLicenceInformation { get { return this._thirdPartyLicenceInformation; } }
    }
}
