using System.Configuration;

namespace FT
{
    /// <summary>
    /// The base of the site's pages. The folders that the pages' markup links its scripts and
    /// images from are read from web.config's appSettings.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        public static string JSFolder
        {
            get { return ConfigurationManager.AppSettings["JSFolder"]; }
        }

        public static string IMAGESFolder
        {
            get { return ConfigurationManager.AppSettings["IMAGESFolder"]; }
        }
    }
}
