using System.Collections.Specialized;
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

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public StringCollection Servers
        {
            get { return (StringCollection)this["Servers"]; }
            set { this["Servers"] = value; }
        }
    
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WindowPlacement
        {
            get { return (string)this["WindowPlacement"]; }
            set { this["WindowPlacement"] = value; }
        }
    }
}
