// Stand-in for WebMatrix.WebData, which no package registry serves here: only the WebSecurity members
// that the site calls. Accounts live in the site's database through WebMatrix.Data: the user's row in
// the user table and a salted password hash in webpages_Membership; signing in uses forms authentication.
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using WebMatrix.Data;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        private static string _ConnectionStringName, _UserTable, _UserIdColumn, _UserNameColumn;

        /// <summary>
        /// The autoCreateTables argument is ignored here, so the user table and webpages_Membership
        /// must already exist, unlike WebMatrix, which creates any that are missing when this
        /// argument is true.
        /// </summary>
        public static void InitializeDatabaseConnection(string connectionStringName, string userTableName, string userIdColumn, string userNameColumn, bool autoCreateTables)
        {
            _ConnectionStringName = connectionStringName;
            _UserTable = userTableName;
            _UserIdColumn = userIdColumn;
            _UserNameColumn = userNameColumn;
        }

        public static bool IsAuthenticated
        {
            get { return HttpContext.Current.Request.IsAuthenticated; }
        }

        public static string CurrentUserName
        {
            get { return HttpContext.Current.User.Identity.Name; }
        }

        public static string CreateUserAndAccount(string userName, string password)
        {
            CheckNotEmpty(userName, password);
            if (GetUserId(userName) != -1)
                throw new MembershipCreateUserException(MembershipCreateStatus.DuplicateUserName);
            using (var db = Database.Open(_ConnectionStringName))
                db.Execute("INSERT INTO " + _UserTable + " (" + _UserNameColumn + ") VALUES (@0)", userName);
            return CreateAccount(userName, password);
        }

        public static string CreateAccount(string userName, string password)
        {
            CheckNotEmpty(userName, password);
            int userId = GetUserId(userName);
            if (userId == -1)
                throw new MembershipCreateUserException(MembershipCreateStatus.InvalidUserName);
            using (var db = Database.Open(_ConnectionStringName))
                db.Execute("INSERT INTO webpages_Membership (UserId, Password) VALUES (@0, @1)", userId, NewHash(password));
            return null;
        }

        /// <summary>
        /// Only the password hash is checked here. WebMatrix's Login also refuses accounts that are
        /// not yet confirmed and counts failed password attempts; this stub does neither.
        /// </summary>
        public static bool Login(string userName, string password)
        {
            if (!CheckPassword(GetUserId(userName), password))
                return false;
            FormsAuthentication.SetAuthCookie(userName, false);
            return true;
        }

        public static void Logout()
        {
            FormsAuthentication.SignOut();
        }

        public static bool ChangePassword(string userName, string currentPassword, string newPassword)
        {
            int userId = GetUserId(userName);
            if (String.IsNullOrEmpty(newPassword) || !CheckPassword(userId, currentPassword))
                return false;
            using (var db = Database.Open(_ConnectionStringName))
                db.Execute("UPDATE webpages_Membership SET Password = @0 WHERE UserId = @1", NewHash(newPassword), userId);
            return true;
        }

        public static int GetUserId(string userName)
        {
            using (var db = Database.Open(_ConnectionStringName))
            {
                object userId = db.QueryValue("SELECT " + _UserIdColumn + " FROM " + _UserTable + " WHERE " + _UserNameColumn + " = @0", userName);
                return userId == null ? -1 : Convert.ToInt32(userId);
            }
        }

        private static void CheckNotEmpty(string userName, string password)
        {
            if (String.IsNullOrEmpty(userName))
                throw new MembershipCreateUserException(MembershipCreateStatus.InvalidUserName);
            if (String.IsNullOrEmpty(password))
                throw new MembershipCreateUserException(MembershipCreateStatus.InvalidPassword);
        }

        private static bool CheckPassword(int userId, string password)
        {
            using (var db = Database.Open(_ConnectionStringName))
            {
                object stored = db.QueryValue("SELECT Password FROM webpages_Membership WHERE UserId = @0", userId);
                return stored != null && (string)stored == Hash(password, ((string)stored).Split(':')[0]);
            }
        }

        // The salt and the PBKDF2 hash of the password, both in base 64, as "salt:hash".
        private static string Hash(string password, string salt)
        {
            using (var kdf = new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt), 10000))
                return salt + ":" + Convert.ToBase64String(kdf.GetBytes(32));
        }

        private static string NewHash(string password)
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return Hash(password, Convert.ToBase64String(salt));
        }
    }
}
