using System.Configuration;

namespace KWICFinder4.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Under Mono, Save writes a setting that still holds its default as an empty value,
            // which then reads back empty; assigning each value to itself makes Save write it.
            this.SettingsSaving += (sender, e) =>
            {
                foreach (SettingsPropertyValue value in PropertyValues)
                    value.PropertyValue = value.PropertyValue;
            };
        }
    }
}
