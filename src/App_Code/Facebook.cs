using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using System.Web.Helpers;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.WebPages;
using System.Web.WebPages.Html;
using WebMatrix.Data;
using WebMatrix.WebData;

namespace ASP
{
    public class Facebook : System.Web.WebPages.HelperPage {
        protected static System.Web.HttpApplication ApplicationInstance {
            get {
                return Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Returns true only when a new account was created and signed in. Returns false when the
        /// combined name already exists, and then no login happens.
        /// </summary>
        public static bool RegisterUserOnLocalDb(IDictionary<string, object> profile) {
            // Check if user already exists

            var db = Database.Open("StarterSite");
            var selectQueryString = "SELECT UserName FROM UserProfile WHERE UserName = @0";
            // Overwrites the caller's dictionary entry with first and last name joined by a space,
            // so "Ann" and "Lee" become "Ann Lee". Both keys must be present and non-null.
            profile["UserName"] = profile["UserName"].ToString() + " " + profile["LastName"].ToString();
            if (db.QuerySingle(selectQueryString, profile["UserName"]) == null) {
                // Insert name into the profile table
                var insertQueryString = "INSERT INTO UserProfile (UserName) VALUES (@0)";
                // The profile row must exist first, because WebSecurity.CreateAccount attaches a
                // membership account to an existing user.
                db.Execute(insertQueryString, profile["UserName"]);

                // Create and associate a random password with the user.
                string newPassword = Membership.GeneratePassword(16, 2);
                // This call creates the new user account, using the random password.
                WebSecurity.CreateAccount(
                    profile["UserName"].ToString(),
                    newPassword);
                // This call signs in the user using the random password.
                WebSecurity.Login(profile["UserName"].ToString(), newPassword);
                return true;
            }
            return false;
        }
    }
}
