/*
 * Handler signature for IConfigurationEditing.RepeatAttributeValuesCleared; the sender is typed as
 * that editing configuration.
 */
using System;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    public delegate void ConfigurationEditingRepeatAttributeValuesCleared(IConfigurationEditing sender, EventArgs e);
}
