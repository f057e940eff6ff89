/*
 * Reads the MENU_TYPE setting from appSettings, giving null when the key is absent.
 */
using System.Configuration;

namespace FT.GenericBL
{
    public static class ConfigManager
    {
        public static string MENU_TYPE
        {
            get { return ConfigurationManager.AppSettings["MENU_TYPE"]; }
        }
    }
}
