/*
 * Reads IsAdminUser from appSettings as raw text, giving null when the key is absent.
 */
using System.Configuration;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static string IsAdminUser
        {
            get { return ConfigurationManager.AppSettings["IsAdminUser"]; }
        }
    }
}
