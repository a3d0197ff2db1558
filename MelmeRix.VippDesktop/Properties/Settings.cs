/*
 * Keeps three user-scoped strings through ApplicationSettingsBase, each empty by default and
 * reached through the single Default instance.
 */
namespace MelmeRix.VippDesktop.Properties
{
    /// <summary>
    /// User settings kept from the last PI work file.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that Default can be shared across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scope lets the value change at run time; it is kept per user once Save is called.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EmailRemetente
        {
            // The key must equal the property name, because ApplicationSettingsBase finds the
            // setting by that property; another key throws.
            get { return ((string)(this["EmailRemetente"])); }
            set { this["EmailRemetente"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MensagemPI
        {
            get { return ((string)(this["MensagemPI"])); }
            set { this["MensagemPI"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConteudoAR
        {
            get { return ((string)(this["ConteudoAR"])); }
            set { this["ConteudoAR"] = value; }
        }
    }
}
