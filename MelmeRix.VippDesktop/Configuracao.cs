/*
 * Reads and writes the appSettings of the running executable's configuration file. One
 * Configuration object is kept open per instance and saved after each Set or Remove.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;

namespace MelmeRix.VippDesktop
{
    public class Configuracao
    {
        private Configuration config;

        public Configuracao()
        {
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            
            // Saves once at construction, writing only modified sections.
            config.Save(ConfigurationSaveMode.Modified);
        }

        public string Get(string key)
        {
            return this.Get(key, null);
        }

        public string Get(string key, string defaultValue)
        {
            if (config.AppSettings.Settings[key] == null)
            {
                // Get(key) passes null here, so a missing key yields null.
                return defaultValue;
            }
            else
            {
                return config.AppSettings.Settings[key].Value;
            }
        }

        public void Set(string key, string value)
        {
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            
            // A ConfigurationErrorsException on save is dropped, so the value stays set in memory
            // but may not be written to disk.
            try
            {
                config.Save(ConfigurationSaveMode.Modified);
            }
            catch (ConfigurationErrorsException)
            {
            }
        }

        public void Remove(string key)
        {
            config.AppSettings.Settings.Remove(key);
            // Unlike Set, a failed save here throws to the caller.
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
