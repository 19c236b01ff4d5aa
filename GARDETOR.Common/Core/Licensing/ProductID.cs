/*
 * Numeric identifiers for licensed products, as taken by ILicenceServer.CheckOutLicence and
 * exposed by IProductInfo.
 */
namespace GARDETOR.Common.Core.Licensing
{
    public enum ProductID
    {
        /// <summary>
        /// Values are explicit and start at 1, so no member is 0 and reordering the members keeps
        /// their numbers.
        /// </summary>
        GI_Mobil = 1,
        FKS = 2,
        NTV2 = 3,
        GISConnectorExcel = 4,
        StakeOutTool = 5,
        GI_Mobil_Runtime = 6,
        GI_Field = 7,
        GeoTools = 8,
        SignalProcessing = 9,
        MasterModelling = 10,
        MasterModelling_Frame_V6 = 11,
        ConstructionImaging = 12,
        SignalProcessing_Frame_V7 = 13,
        XpertBase = 14,
    }
}
