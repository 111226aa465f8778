using System;
using System.Web.Security;
using WebMatrix.Data;
using WebMatrix.WebData;

namespace ASP
{
    public partial class AccountHelper : System.Web.WebPages.HelperPage {

		public static void RegisterNewUser(string email, string password) {
		try {
			// Throws MembershipCreateUserException when the email is already taken, so no sign-in
			// or update runs for a duplicate.
			WebSecurity.CreateUserAndAccount(email,password);
			WebSecurity.Login(email, password);
		
			// Note: O WebMatrix implementa um esquema que não permite salvar o password no registro
			// do próprio usuário, por isso adicionei o campo email no schema do banco, 
			// assim podemos consultar o usuário pelo email posteriormente
			var db = Database.Open("StarterSite");
			var queryString = "UPDATE UserProfile SET email = @0 WHERE UserId = @1";
			db.Execute(queryString, email, WebSecurity.GetUserId(email));


			}
		catch (Exception ex) {
			throw ex;
		}
	}

	public static bool RegisterUserWithInitialPassword(string email) {
		try {
			// 16 characters with at least 2 non-alphanumeric; it is never returned, so this call
			// only signs the user in.
			string newPassword = Membership.GeneratePassword(16, 2);
			WebSecurity.CreateUserAndAccount(email, newPassword);
			WebSecurity.Login(email, newPassword);
			var db = Database.Open("StarterSite");
			var queryString = "UPDATE UserProfile SET UserName = @0 WHERE UserId = @1";
			db.Execute(queryString, email, WebSecurity.GetUserId(email));
			return true;
		}
		catch (Exception ex) {
			throw ex;
		}
	}

    }
}
