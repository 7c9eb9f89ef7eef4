/*
 * Implements the contract on top of ASP.NET session state. LoginProcess compares the supplied
 * credentials with the "id" and "pw" appSettings and, on a match, stores them in the session.
 * GetMemberID later reads that ID back, so it returns a user only after a successful login in the
 * same session.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using System.Web.Configuration;

namespace SessionEXForWCF
{
    /// <summary>
    /// Needed so that HttpContext.Current and its Session are available inside service calls.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]

    public class Service1 : IService1
    {
        public bool LoginProcess(string id, string pw)
        {
            string my_id = WebConfigurationManager.AppSettings["id"];
            string pass = WebConfigurationManager.AppSettings["pw"];

            if (my_id.Equals(id) && pass.Equals(pw))
            {
                HttpContext.Current.Session["ID"] = id;
                HttpContext.Current.Session["PW"] = pw;
                return true;
            }
            else return false;
        }
        public string GetMemberID()
        {
            // The session holds no ID until LoginProcess succeeds.
            if (HttpContext.Current.Session["ID"] != null)
            {
                return HttpContext.Current.Session["ID"].ToString();
            }
            else
            {
                return "no user";
            }
        }
    }
}
