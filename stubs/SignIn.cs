// A stand-in for the sign-in, a service outside this back end: it signs in whoever asks, as the
// user that the request's fields describe, and sends the browser on to ReturnUrl.
using System;
using System.Web;
using System.Web.SessionState;
using FT;

public class SignIn : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable
    {
        get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        UserInfo user = new UserInfo();
        user.UserId = request["UserId"];
        user.VendorId = request["VendorId"];
        user.CipherValidity = request["CipherValidity"];
        user.IsTransLevel = Flag(request, "IsTransLevel");
        user.IsPGLevel = Flag(request, "IsPGLevel");
        user.IsDPLevel = Flag(request, "IsDPLevel");
        user.IsPGFundWLevel = Flag(request, "IsPGFundWLevel");
        user.IsPGFundWCANLevel = Flag(request, "IsPGFundWCANLevel");
        user.IsPosConverion = Flag(request, "IsPosConverion");
        user.IsCipherLnkEnabled = Flag(request, "IsCipherLnkEnabled");
        context.Session[NetNetAllied.UserSessionKey] = user;
        context.Response.Redirect(request["ReturnUrl"]);
    }

    private static bool Flag(HttpRequest request, string name)
    {
        return string.Equals(request[name], "true", StringComparison.OrdinalIgnoreCase);
    }
}
