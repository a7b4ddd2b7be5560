using System.Configuration;

namespace PrinoZa.Properties
{
    /// <summary>
    /// The library's user settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The top folder under which .DAT files are searched for.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SearchFolder
        {
            get { return (string)this["SearchFolder"]; }
            set { this["SearchFolder"] = value; }
        }
    }
}
