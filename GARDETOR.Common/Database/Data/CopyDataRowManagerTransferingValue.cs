/*
 * Handler signature for ICopyDataRowManager.TransferingValue, with per-column event data.
 */
namespace GARDETOR.Common.Database.Data
{
    public delegate void CopyDataRowManagerTransferingValue(ICopyDataRowManager sender, CopyDataRowManagerTransferColumnValueEventargs e);
}
