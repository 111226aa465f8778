/*
 * Renders the account bar: a one-row table holding the cart item count and account links. The bar
 * has two layouts, chosen by WebSecurity.IsAuthenticated: signed-in visitors get
 * Welcome/Cart/Logout, others get Login/Cart/Register. AccountSummary returns a HelperResult whose
 * lambda runs only when the result is rendered, so the session cart and the sign-in state are read
 * at render time, not when the method is called. The cart count defaults to zero when no cart is
 * stored in the session.
 */
using System;
using System.Web.Security;
using System.Web.WebPages;
using WebMatrix.WebData;

namespace ASP
{
    public class MembershipHelpers : System.Web.WebPages.HelperPage {
        /// <summary>
        /// Reads through the static Context, so it only returns a value while a request is being
        /// handled.
        /// </summary>
        protected static System.Web.HttpApplication ApplicationInstance {
            get {
                return Context.ApplicationInstance;
            }
        }
        public static HelperResult AccountSummary() {
    return new HelperResult(__razor_helper_writer => {
    // Stays 0 when the session has no "cart" entry, so a visitor who has not added anything still
    // sees "Cart - 0 item(s)".
    int itemCount=0;
    // Whatever is stored under "cart" must be a Cart; any other type makes this cast throw while
    // the page renders.
    if (Session["cart"]!= null) { itemCount=((Cart)Session["cart"]).Items.Count; }
    if (WebSecurity.IsAuthenticated) {
        WriteLiteralTo(__razor_helper_writer, "         \r\n        <table");
WriteLiteralTo(__razor_helper_writer, " width=\"50%\"");
WriteLiteralTo(__razor_helper_writer, "  border=\"0\"");
WriteLiteralTo(__razor_helper_writer, " cellspacing=\"0\"");
WriteLiteralTo(__razor_helper_writer, " cellpadding=\"0\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n\t\t<tr>\r\n           <td");
WriteLiteralTo(__razor_helper_writer, " style=\"width: 0px; color:#b200ff\"");
WriteLiteralTo(__razor_helper_writer, "> Welcome <a");
// Href resolves the app-relative "~/ChangePassword" against the application root, so the link
// keeps working when the site runs under a virtual directory.
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 372), Tuple.Create("\"", 404)
, Tuple.Create(Tuple.Create("", 379), Tuple.Create<object, int>(Href("~/ChangePassword"), 379), false)
);
WriteLiteralTo(__razor_helper_writer, ">");
// WriteTo HTML-encodes the user name before writing it, so characters such as < in a name appear
// as text.
WriteTo(__razor_helper_writer, WebSecurity.CurrentUserName);
WriteLiteralTo(__razor_helper_writer, " </a></td>\r\n           <td");
WriteLiteralTo(__razor_helper_writer, " style=\"width: 0px\"");
WriteLiteralTo(__razor_helper_writer, "><a");
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 482), Tuple.Create("\"", 504)
, Tuple.Create(Tuple.Create("", 489), Tuple.Create<object, int>(Href("~/Cart"), 489), false)
);
WriteLiteralTo(__razor_helper_writer, ">Cart - ");
WriteTo(__razor_helper_writer, itemCount);
WriteLiteralTo(__razor_helper_writer, " item(s)</a> </td>\r\n           <td");
WriteLiteralTo(__razor_helper_writer, " style=\"width: 0px\"");
WriteLiteralTo(__razor_helper_writer, "><a");
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 583), Tuple.Create("\"", 607)
, Tuple.Create(Tuple.Create("", 590), Tuple.Create<object, int>(Href("~/logout"), 590), false)
);
WriteLiteralTo(__razor_helper_writer, ">Logout</a> </td> \r\n         </tr>\r\n\t\t</table>\r\n         \r\n");
    }
    else {
        // Anonymous layout: it adds a 20px left margin and fixed cell widths, and it also shows
        // the cart count, so guests can see their items before signing in.
        WriteLiteralTo(__razor_helper_writer, "         \r\n        <table");
WriteLiteralTo(__razor_helper_writer, " width=\"50%\"");
WriteLiteralTo(__razor_helper_writer, "  border=\"0\"");
WriteLiteralTo(__razor_helper_writer, " cellspacing=\"0\"");
WriteLiteralTo(__razor_helper_writer, " cellpadding=\"0\"");
WriteLiteralTo(__razor_helper_writer, " style=\"margin-left: 20px\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n\t\t<tr>\r\n           <td");
WriteLiteralTo(__razor_helper_writer, " style=\"width: 80px;\"");
WriteLiteralTo(__razor_helper_writer, " ><a");
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 852), Tuple.Create("\"", 876)
, Tuple.Create(Tuple.Create("", 859), Tuple.Create<object, int>(Href("~/signin"), 859), false)
);
WriteLiteralTo(__razor_helper_writer, ">Login</a> | </td>\r\n           <td");
WriteLiteralTo(__razor_helper_writer, " style=\"width: 130px\"");
WriteLiteralTo(__razor_helper_writer, "><a");
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 935), Tuple.Create("\"", 957)
, Tuple.Create(Tuple.Create("", 942), Tuple.Create<object, int>(Href("~/Cart"), 942), false)
);
WriteLiteralTo(__razor_helper_writer, ">Cart - ");
WriteTo(__razor_helper_writer, itemCount);
WriteLiteralTo(__razor_helper_writer, " item(s)</a> |</td>\r\n           <td");
WriteLiteralTo(__razor_helper_writer, " style=\"width: 0px\"");
WriteLiteralTo(__razor_helper_writer, "><a");
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 1037), Tuple.Create("\"", 1061)
, Tuple.Create(Tuple.Create("", 1044), Tuple.Create<object, int>(Href("~/signup"), 1044), false)
);
WriteLiteralTo(__razor_helper_writer, ">Register</a> </td> \r\n         </tr>\r\n\t\t</table>\r\n\r\n         \r\n");
    }
});

}

    }
}
