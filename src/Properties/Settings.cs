using System.Configuration;

namespace DocNet.Properties {

    // Under Mono, Save() writes a setting still at its default as an empty value; assigning each
    // value to itself before saving makes it write every value as it is.
    internal sealed partial class Settings {

        public Settings() {
            this.SettingsSaving += (sender, e) => {
                foreach (SettingsPropertyValue value in this.PropertyValues)
                    value.PropertyValue = value.PropertyValue;
            };
        }
    }
}
