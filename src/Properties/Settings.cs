using System.Configuration;
using System.Drawing;

namespace App.Properties
{
    /// <summary>
    /// The user settings that the designer binds to.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point ConnectWindowRestore
        {
            get { return (Point)this["ConnectWindowRestore"]; }
            set { this["ConnectWindowRestore"] = value; }
        }
    }
}
