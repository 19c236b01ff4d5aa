/*
 * Position values spaced ten apart; Default is 50, between Third and FifthLast, and
 * LatestExtension at 110 lies past Last.
 */
namespace GARDETOR.Common.Core
{
    public enum DelegateOrder
    {
        First = 10,
        Second = 20,
        Third = 30,
        FifthLast = 60,
        FourthLast = 70,
        ThirdLast = 80,
        SecondLast = 90,
        Last = 100,
        Default = 50,
        LatestExtension = 110
    }
}
