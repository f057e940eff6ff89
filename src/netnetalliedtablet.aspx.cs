/*
 * Builds and renders the tablet shell page: a head holding the stylesheet and script includes, a
 * hidden field, and a form containing a header, a hidden header menu, a report iframe and a
 * footer. BuildControlTree creates the controls in a fixed order, and the RenderPage, RenderHead,
 * RenderForm and RenderSocial delegates replace default child rendering. They fetch children by
 * index, so those indices depend on that order. The final inline script passes user flags and ids
 * to the client and sizes the iframe from menu ids and configuration values.
 */
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using FTWebControl;

namespace ASP
{
    public class tablet_netnetalliedtablet_aspx : global::NetNetAllied, System.Web.IHttpHandler
    {
        /// <summary>
        /// Each entry becomes one script tag in the head, in this order, so a file that depends on
        /// another must appear after it.
        /// </summary>
        private static readonly string[] ScriptFiles = new string[]
        {
            "Constants.js",
            "Global.js",
            "Function.js",
            "DataManager.js",
            "registrationJS.js",
            "mwManager.js",
            "animatedcollapse.js",
            "NetNetBase.js",
            "Session.js",
            "modernizr-2.5.3.min.js",
            "jquery-1.7.1.min.js",
            "plugins.js",
            "helper.js",
            "script.js",
            "scripts-min.js"
        };

        public tablet_netnetalliedtablet_aspx()
        {
            AppRelativeVirtualPath = "~/Tablet/NetNetAlliedTablet.aspx";
            Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Runs during page construction, before the page lifecycle starts.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Child controls must exist before any render delegate runs, because the delegates
            // read them by index.
            BuildControlTree();
            // Makes the request's form, query string and cookie collections validate when they are
            // later accessed.
            Request.ValidateInput();
        }

        #region Control tree
        /// <summary>
        /// Adds the head at index 0, the hidden field at index 1 and the form at index 2;
        /// RenderPage reads those exact indices, so inserting or reordering controls here shifts
        /// what gets rendered.
        /// </summary>
        private void BuildControlTree()
        {
            InitializeCulture();

            // The title is the head's first child, which RenderHead renders as Controls[0].
            HtmlHead head = new HtmlHead("head");
            head.Controls.Add(new HtmlTitle());
            head.SetRenderMethodDelegate(new RenderMethod(RenderHead));
            Controls.Add(head);

            hidCSSFileName = new HtmlInputHidden();
            hidCSSFileName.ID = "hidCSSFileName";
            hidCSSFileName.Attributes["type"] = "hidden";
            hidCSSFileName.Value = "";
            Controls.Add(hidCSSFileName);

            frmNetNetAllied = new HtmlForm();
            frmNetNetAllied.ID = "frmNetNetAllied";
            frmNetNetAllied.Attributes["autocomplete"] = "off";
            // The header, menu and footer become the form's children 0, 1 and 2, matching the
            // indices used in RenderForm.
            frmNetNetAllied.Controls.Add(BuildHeader());
            frmNetNetAllied.Controls.Add(BuildHeaderMenu());
            frmNetNetAllied.Controls.Add(BuildFooter());
            frmNetNetAllied.SetRenderMethodDelegate(new RenderMethod(RenderForm));
            Controls.Add(frmNetNetAllied);

            // With this delegate set, the page's children render only through RenderPage, which
            // also writes the doctype, html and body markup.
            SetRenderMethodDelegate(new RenderMethod(RenderPage));
        }

        /// <summary>
        /// Builds the header block with static markup around a logo image and two navigation
        /// placeholders, and stores each control in its field.
        /// </summary>
        private HtmlGenericControl BuildHeader()
        {
            hdr = new HtmlGenericControl("div");
            hdr.ID = "hdr";
            hdr.Controls.Add(new LiteralControl("\r\n                <!-- tphdr ends here -->\r\n                 <header class=\"header\">\r\n                    <div class=\"clearfix bc2 tc5\">\r\n    \t                <!-- Logo -->\r\n\t                    <h2 class=\"logo clear\">\r\n                            "));

            imgLogo = new HtmlImage();
            imgLogo.Src = "../Images/logoT.gif";
            imgLogo.ID = "imgLogo";
            imgLogo.Alt = "logo";
            hdr.Controls.Add(imgLogo);

            hdr.Controls.Add(new LiteralControl("\r\n                        </h2>       \r\n                        <!-- /Logo --> \t             \r\n                    </div>\r\n                    "));

            topNav = new HtmlGenericControl("div");
            topNav.ID = "topNav";
            // Hidden controls render nothing, so these placeholders produce no output unless
            // something sets Visible to true before rendering.
            topNav.Visible = false;
            hdr.Controls.Add(topNav);

            hdr.Controls.Add(new LiteralControl("\r\n                    "));

            topNavCTCL = new HtmlGenericControl("div");
            topNavCTCL.ID = "topNavCTCL";
            topNavCTCL.Visible = false;
            hdr.Controls.Add(topNavCTCL);

            hdr.Controls.Add(new LiteralControl("\r\n                </header>\r\n            "));
            return hdr;
        }

        /// <summary>
        /// Builds the About Us, Help and Close links; the literal text goes into FTWebLiteral
        /// controls placed between raw anchor markup.
        /// </summary>
        private HtmlGenericControl BuildHeaderMenu()
        {
            dvHeaderMenu = new HtmlGenericControl("div");
            dvHeaderMenu.ID = "dvHeaderMenu";
            // The menu is still rendered, but the inline style keeps it hidden in the browser.
            dvHeaderMenu.Attributes["style"] = "display:none;";
            dvHeaderMenu.Controls.Add(new LiteralControl("        \t        \r\n        \t    <a href=\"#\" onclick=\"javascript:OpenAboutUsAllied();\" class=\"lnkHTxt\">"));

            abtus = new FTWebLiteral();
            abtus.ID = "abtus";
            abtus.Text = "About Us";
            dvHeaderMenu.Controls.Add(abtus);

            dvHeaderMenu.Controls.Add(new LiteralControl("</a> | \r\n                <a href=\"#\" onclick=\"javascript:OpenHelpAllied();\" class=\"lnkHTxt\">"));

            help = new FTWebLiteral();
            help.ID = "help";
            help.Text = "Help";
            dvHeaderMenu.Controls.Add(help);

            dvHeaderMenu.Controls.Add(new LiteralControl("</a> | \r\n                "));

            // Close is a server-side anchor whose href is only "#", so clicking it does nothing
            // unless a handler is attached elsewhere.
            LBLogout = new HtmlAnchor();
            LBLogout.HRef = "#";
            LBLogout.Attributes["class"] = "lnkHTxt";
            LBLogout.ID = "LBLogout";
            close = new FTWebLiteral();
            close.ID = "close";
            close.Text = "Close";
            LBLogout.Controls.Add(close);
            dvHeaderMenu.Controls.Add(LBLogout);

            dvHeaderMenu.Controls.Add(new LiteralControl("                    \r\n            "));
            return dvHeaderMenu;
        }

        /// <summary>
        /// Builds the footer from a Contact Us span, an empty menu container and a social-icons div
        /// whose content comes from RenderSocial.
        /// </summary>
        private HtmlGenericControl BuildFooter()
        {
            newFooter = new HtmlGenericControl("div");
            newFooter.ID = "newFooter";
            newFooter.Controls.Add(new LiteralControl("<!-- BEGIN FOOTER CONTAINER -->\r\n\t\t        <p>"));

            CustAreaContactUs = new HtmlGenericControl("span");
            CustAreaContactUs.ID = "CustAreaContactUs";
            CustAreaContactUs.Controls.Add(new LiteralControl("<a href=\"#\" onclick=\"javascript:OpenContactUsAllied();\">"));
            lblContactUs = new FTWebLiteral();
            lblContactUs.ID = "lblContactUs";
            lblContactUs.Text = "Contact Us";
            CustAreaContactUs.Controls.Add(lblContactUs);
            CustAreaContactUs.Controls.Add(new LiteralControl("</a> |"));
            newFooter.Controls.Add(CustAreaContactUs);

            newFooter.Controls.Add(new LiteralControl("     \t           \r\n                "));

            Ul1 = new HtmlGenericControl("div");
            Ul1.ID = "Ul1";
            Ul1.Controls.Add(new LiteralControl("<!-- Begin Footer Menu -->"));
            newFooter.Controls.Add(Ul1);

            newFooter.Controls.Add(new LiteralControl("\r\n                <!-- End Footer Menu -->\r\n                "));

            social = new HtmlGenericControl("div");
            social.ID = "social";
            social.Attributes["class"] = "socialIcons";
            // Because a delegate is set, this div's body comes from RenderSocial, not from any
            // child controls.
            social.SetRenderMethodDelegate(new RenderMethod(RenderSocial));
            newFooter.Controls.Add(social);

            newFooter.Controls.Add(new LiteralControl("<!-- End Social Icons -->\r\n            "));
            return newFooter;
        }
        #endregion

        #region Rendering
        /// <summary>
        /// Writes the document skeleton around the three top-level controls, then appends the
        /// generated client script after the form.
        /// </summary>
        private void RenderPage(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n<body>\r\n");
            writer.Write("\r\n    <div id=\"dialog\" title=\"NetNetAdmin\" style=\"display:none;\">        \r\n    </div>\r\n    ");
            writer.Write("\r\n    ");
            container.Controls[1].RenderControl(writer);
            writer.Write("\r\n    ");
            container.Controls[2].RenderControl(writer);
            // The script is written after the head's includes, so functions and constants from
            // those files, including jQuery's $, are already defined when it runs.
            writer.Write(BuildScript());
        }

        /// <summary>
        /// Renders the title, then the CSS markup held in strCSS, then one script tag per
        /// ScriptFiles entry, each path prefixed with the configured JS folder.
        /// </summary>
        private void RenderHead(HtmlTextWriter writer, Control container)
        {
            container.Controls[0].RenderControl(writer);
            writer.Write(strCSS);
            foreach (string scriptFile in ScriptFiles)
            {
                writer.Write("\r\n    <script type=\"text/javascript\" src=\"");
                writer.Write(FT.BasePage.JSFolder);
                writer.Write(scriptFile + "\"></script>");
            }
            writer.Write("\r\n");
        }

        /// <summary>
        /// Writes the wrapper markup, the header and menu, the report iframe, and then the footer
        /// inside a hidden footerNav div.
        /// </summary>
        private void RenderForm(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n        <div id=\"wrapper\">\r\n            ");
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n             \r\n            ");
            container.Controls[1].RenderControl(writer);

            // Only menu id "604" lets the iframe scroll; any other value, including null, gives
            // "no".
            string strScrolling = strMenuId == "604" ? "auto" : "no";
            writer.Write("\r\n                <iframe id=\"fraReports\" name=\"fraReports\" scrolling=\"" + strScrolling + "\" src=\"../Trading/FrameDefault.htm\" style=\"margin: 0; padding: 0; width: 100%;overflow:hidden;\" frameborder=\"0\"></iframe>\r\n                ");

            writer.Write("\r\n            </div>\r\n           \r\n            <div id=\"footerNav\" style=\"display:none;\"> \r\n            ");
            container.Controls[2].RenderControl(writer);
            // strUserId is written directly after the footer control's output.
            writer.Write(strUserId);
            writer.Write("\r\n          </div>\r\n      </div>\r\n    </div>  \r\n  </div>\r\n</footer>\r\n</div>\r\n    ");
        }

        /// <summary>
        /// Writes the Twitter and Facebook icon links, with image paths built from the configured
        /// images folder.
        /// </summary>
        private void RenderSocial(HtmlTextWriter writer, Control container)
        {
            writer.Write("<!-- Social Icons -->\r\n                <!-- The span is the text appearing on hover, use the tooltip class in the link -->\r\n                    <a id=\"lnkTwitter\" class=\"tooltip\" onclick=\"javascript:OpenTwitter();\"><img src='");
            writer.Write(FT.BasePage.IMAGESFolder);
            writer.Write("twitter.png' alt=\"\" /><span>Twitter</span></a>\r\n                    <a id=\"lnkFacebook\" class=\"tooltip\" onclick=\"javascript:OpenFacebook();\"><img src='");
            writer.Write(FT.BasePage.IMAGESFolder);
            writer.Write("facebook.png' alt=\"\" /><span>Facebook</span></a>\r\n                ");
        }

        /// <summary>
        /// Builds the inline script as one string; the server-side values are inserted into
        /// JavaScript string literals when the page is rendered.
        /// </summary>
        private string BuildScript()
        {
            StringBuilder strScript = new StringBuilder();

            strScript.Append("<script language='javascript'>");
            strScript.Append("var bTransactionLevel = false;");
            // Each flag starts false and becomes true only when the value's string form is exactly
            // "True", which is how .NET formats a true bool; any other text, such as "False" or an
            // empty string, leaves the flag false.
            strScript.Append("if (\"" + this.objUser.IsTransLevel + "\" == \"True\")");
            strScript.Append("{");
            strScript.Append("bTransactionLevel = true;}");
            strScript.Append("var bPGLevel = false;");
            strScript.Append("if ( \"" + this.objUser.IsPGLevel + "\" == \"True\")");
            strScript.Append("{");
            strScript.Append("bPGLevel = true;}");
            strScript.Append("var bTransactionLevel = false;");
            strScript.Append("if (\"" + this.objUser.IsTransLevel + "\" == \"True\")" );
            strScript.Append("{");
            strScript.Append("bTransactionLevel = true;}");
            strScript.Append("var bDPLevel = false;");
            strScript.Append("if (\"" + this.objUser.IsDPLevel + "\" == \"True\")" );
            strScript.Append("{");
            strScript.Append("bDPLevel = true;}");
            strScript.Append("var bPGFundWLevel = false;");
            strScript.Append("if (\"" + this.objUser.IsPGFundWLevel + "\" == \"True\")");
            strScript.Append("{");
            strScript.Append("bPGFundWLevel = true;}");
            strScript.Append("var bPGFundWCANLevel = false;");
            strScript.Append("if (\"" + this.objUser.IsPGFundWCANLevel + "\" == \"True\")");
            strScript.Append("{");
            strScript.Append("bPGFundWCANLevel = true;}");
            strScript.Append("var bPosConverion = false;");
            strScript.Append("if (\"" + this.objUser.IsPosConverion + "\" == \"True\")");
            strScript.Append("{");
            strScript.Append("bPosConverion = true;}");
            strScript.Append("var VendorId = \"" + this.objUser.VendorId + "\";");
            strScript.Append("var bCipherLnkEnabled = false;");
            strScript.Append("if ( \"" + this.objUser.IsCipherLnkEnabled + "\" == \"True\")");
            strScript.Append("{");
            strScript.Append("bCipherLnkEnabled = true;}");
            strScript.Append("var CipherValidity = \"" + this.objUser.CipherValidity + "\";");
            // The server value is passed as a quoted string to the client IsAdminUser function,
            // whose result becomes bAdminUser.
            strScript.Append("var bAdminUser = IsAdminUser('" + FT.GenericBL.GenericConfigManager.IsAdminUser + "');");
            strScript.Append("bCipherDisclaimer = \"" + strCipherDisc + "\";");

            //Set Allied Page height
            strScript.Append("var SCREEN_HEIGHT = C_V_ALLIED_REPORT_FRAME_HEIGHT;");

            // Once the DOM is ready, the iframe is loaded and sized, then the client id is set.
            strScript.Append("$(document).ready(function () {");
            strScript.Append("LoadFrames();");
            strScript.Append("ResizeFrameHeight();");

            strScript.Append("setClientId('" + this.objUser.UserId + "');"); //To set the clientId in DataManager.js 
            strScript.Append("});");

            // The menu type is fixed into the function when the page is rendered; the function
            // itself runs in the browser.
            strScript.Append("function ResizeFrameHeight() {var strMenuType = '" + FT.GenericBL.ConfigManager.MENU_TYPE + "';");
            strScript.Append("if (strMenuType == 'DHTML_MENU') {");
            strScript.Append("document.getElementById('fraReports').style.marginTop = 0;");

            // The menu id is escaped with JavaScriptStringEncode so quotes in it cannot break out
            // of the single-quoted literal.
            strScript.Append("if (ACCOUNTS_OP_LIST.includes('" + System.Web.HttpUtility.JavaScriptStringEncode(strMenuId) + "') == true) {");
            strScript.Append("document.getElementById('fraReports').style.height = C_5_DEV_PAGE_HEIGHT;");
            strScript.Append("} else {");
            strScript.Append("document.getElementById('fraReports').style.height = C_V_DEV_PAGE_HEIGHT;");
            strScript.Append("}");
            // Outside DHTML_MENU, the frame moves up 50px and is sized from the screen; for
            // example, a 1080px-high screen gives 1080 - 265 = 815px.
            strScript.Append("} else {");
            strScript.Append("document.getElementById('fraReports').style.marginTop = '-50px'; ");
            strScript.Append("document.getElementById('fraReports').style.height = screen.height - 265 + 'px';");
            strScript.Append("}");
            // This second check runs for every menu type and overwrites the height chosen above,
            // so only its outcome remains before the iframe loads.
            strScript.Append("if (ACCOUNTS_OP_LIST.includes('" + System.Web.HttpUtility.JavaScriptStringEncode(strMenuId) + "') == true ");
            // With a sub menu, a combined key is also tested; for example, menu "604" and sub menu
            // "3" give "604-3".
            if (strSubMenuId != null)
            {
                strScript.Append("|| ACCOUNTS_OP_LIST.includes('" + System.Web.HttpUtility.JavaScriptStringEncode(strMenuId + "-" + strSubMenuId) + "') == true");
            }
            
            // Looks for '1' followed by the values of the cust and diccfProductGroup elements in
            // the product-group list; indexOf returns -1 when there is no match.
            strScript.Append(" || (ACCOUNTS_PG_APPENDCODE_LIST.indexOf('1' + cust.value + diccfProductGroup.value) != -1)");
            // Also applies the taller height for non-admin users when the advAccounts element's
            // value is 1.
            strScript.Append(" || ('" + FT.GenericBL.GenericConfigManager.IsAdminUser + "'.toLowerCase() != 'true' && document.getElementById('advAccounts').value == 1))");
            strScript.Append("{");
            strScript.Append("document.getElementById('fraReports').style.height = C_5_DEV_PAGE_HEIGHT;");
            strScript.Append("}");
            strScript.Append("else {");
            strScript.Append("document.getElementById('fraReports').style.height = C_V_DEV_PAGE_HEIGHT;");
            strScript.Append("}");
            // After each iframe load, the height is reset to screen height minus 265px, replacing
            // whichever height was set above.
            strScript.Append("var iframes = document.getElementById('fraReports');");
            // attachEvent is used where the browser provides it; otherwise the onload property is
            // assigned, which replaces any earlier onload handler.
            strScript.Append("if (iframes.attachEvent) {");
            strScript.Append("iframes.attachEvent(\"onload\", function() {");
            strScript.Append("document.getElementById('fraReports').style.height = screen.height - 265 + 'px';");
            strScript.Append("});");
            strScript.Append("} else {");
            strScript.Append("iframes.onload = function() {");
            strScript.Append("document.getElementById('fraReports').style.height = screen.height - 265 + 'px'");
            strScript.Append("}");
            strScript.Append("}}</script>");

            return strScript.ToString();
        }
        #endregion
    }
}
