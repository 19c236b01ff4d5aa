/*
 * Holds the configuration that FlexNetAPI.GetFeatureConfig reads back for one feature: its config
 * type plus start and expiration dates already parsed into DateTime. LicenceServerFN switches on
 * the type to choose a single-use or concurrent checkout and passes the expiration date on. All
 * values are fixed at construction.
 */
using System;
using Core = GARDETOR.Common.Core;
using Flex = GARDETOR.Common.Core.Licensing.FlexNet;

namespace GARDETOR.Common.Core.Licensing.FlexNet
{
    /// <summary>
    ///  ConfigType Internal Enum 
    /// </summary>
    internal enum ConfigType
    {
        /// <summary>
        /// These values are copied straight from the native FeatureConfigAPI record, so each number
        /// must match what the native library writes. A value outside this list leads
        /// LicenceServerFN to throw NotSupportedException.
        /// </summary>
        Unknown = 0x00,
        ClientTS = 0x01,
        UnservedCert = 0x02,
        ServedTS = 0x03,
        ServedCert = 0x04
    }

    /// <summary>
    /// Internal class for storaging feature configuration
    /// </summary>
    internal class FeatureConfig
    {
        #region Properties

        private ConfigType _configType;
        /// <summary>
        /// flexlm client licence type
        /// </summary>
        internal ConfigType ConfigType
        {
            get { return this._configType; }
        }

        /// <summary>
        /// Holds DateTime.MinValue when the native record carried no expiration date.
        /// </summary>
        private DateTime _expirationDate;
        /// <summary>
        /// expiration date
        /// </summary>
        public DateTime ExpirationDate
        {
            get { return this._expirationDate; }
        }

        /// <summary>
        /// Holds DateTime.MinValue when the native record carried no start date.
        /// </summary>
        private DateTime _startDate;
        /// <summary>
        /// startdate
        /// </summary>
        public DateTime StartDate
        {
            get { return this._startDate; }
        }

        #endregion

        #region Constructors

        public FeatureConfig(ConfigType configType, DateTime startDate, DateTime expirationDate)
        {
            this._configType = configType;
            this._startDate = startDate;
            this._expirationDate = expirationDate;
        }

        #endregion
    }
}
