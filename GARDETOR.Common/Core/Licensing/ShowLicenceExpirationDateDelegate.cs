/*
 * Callback signature passing a licence checkout and the number of days left as an integer.
 */
namespace GARDETOR.Common.Core.Licensing
{
    public delegate void ShowLicenceExpirationDate(ILicenceCheckout licenceCheckout, int daysLeft);
}
