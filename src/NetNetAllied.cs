using System;
using System.Configuration;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using FT;
using FTWebControl;

/// <summary>
/// The code-behind of the tablet page: it holds the controls that the page builds and fills, before
/// the page renders, the values that the page reads.
/// </summary>
public class NetNetAllied : BasePage, IRequiresSessionState
{
    /// <summary>The session key under which the sign-in keeps the signed-in user.</summary>
    public const string UserSessionKey = "User";

    protected HtmlInputHidden hidCSSFileName;
    protected HtmlForm frmNetNetAllied;
    protected HtmlGenericControl hdr;
    protected HtmlGenericControl topNav;
    protected HtmlGenericControl topNavCTCL;
    protected HtmlGenericControl dvHeaderMenu;
    protected HtmlGenericControl newFooter;
    protected HtmlGenericControl CustAreaContactUs;
    protected HtmlGenericControl Ul1;
    protected HtmlGenericControl social;
    protected HtmlImage imgLogo;
    protected HtmlAnchor LBLogout;
    protected FTWebLiteral abtus;
    protected FTWebLiteral help;
    protected FTWebLiteral close;
    protected FTWebLiteral lblContactUs;

    protected string strCSS;
    protected string strMenuId;
    protected string strSubMenuId;
    protected string strUserId;
    protected string strCipherDisc;
    protected UserInfo objUser;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        strMenuId = Request.QueryString["MenuId"];
        strSubMenuId = Request.QueryString["SubMenuId"];
        objUser = (UserInfo)Session[UserSessionKey];
        strUserId = objUser.UserId;
        hidCSSFileName.Value = ConfigurationManager.AppSettings["CSSFileName"];
        strCSS = "\r\n    <link href=\"" + hidCSSFileName.Value + "\" rel=\"stylesheet\" type=\"text/css\" />";
        strCipherDisc = ConfigurationManager.AppSettings["CipherDisclaimer"];
    }
}
