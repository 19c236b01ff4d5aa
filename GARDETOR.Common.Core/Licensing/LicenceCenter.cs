using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Repräsentiert ein Portable-Licence-Center.
    /// </summary>
    internal class LicenceCenter : ALicenceCenter
    {

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="LicenceCenter"/> Klasse.
        /// </summary>
        /// <param name="bf">BasicFrame.</param>
        public LicenceCenter(IBasicFrame bf)
            : base(bf)
        {
        }

        /// <summary>
        /// Führt Anwendungsspezifische Aufgaben aus, die mit dem Freigeben oder Zurücksetzen von nicht verwalteten Ressourcen zusammenhängen.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Liefert ein Laufzeitbasierteslizensproxy zurück.
        /// </summary>
        /// <param name="productID">ProduktID.</param>
        /// <param name="productVersion">Produktversion.</param>
        /// <returns>Laufzeitbasierteslizensproxy.</returns>
        public override ILicenceCheckout CheckOutLicence(ProductID productID, Version productVersion)
        {
            // XpertBase always throws here; every other product is handled by the base class.
            if (productID == ProductID.XpertBase) throw new NotImplementedException();
            return base.CheckOutLicence(productID, productVersion);
        }
    }
}
