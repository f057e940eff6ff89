using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>
    /// The literal that the site's pages use for their text.
    /// </summary>
    public class FTWebLiteral : Literal
    {
    }
}
