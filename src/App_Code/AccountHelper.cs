/*
 * Builds an HTML account box that greets signed-in visitors and shows login and register links to
 * everyone else. The markup is written only when the returned HelperResult is rendered.
 */
using System.Web.WebPages;
using WebMatrix.WebData;

namespace ASP
{
    public partial class AccountHelper : HelperPage
    {
        public static HelperResult AccountSummary()
        {
            return new HelperResult(writer =>
            {
                WriteLiteralTo(writer, "<div id=\"accountSummary\">\r\n");
                // The check runs at render time, so it reflects the current request's login state.
                if (WebSecurity.IsAuthenticated)
                {
                    WriteLiteralTo(writer, "<p>\r\nWelcome \r\n</p>\r\n");
                }
                else
                {
                    WriteLiteralTo(writer, "<p>\r\n<a href=\"");
                    // Href resolves the "~/" path against the application root.
                    WriteTo(writer, Href("~/login"));
                    WriteLiteralTo(writer, "\">Login</a> |\r\n<a href=\"");
                    WriteTo(writer, Href("~/register"));
                    WriteLiteralTo(writer, "\">Register</a>\r\n</p>\r\n");
                }
                WriteLiteralTo(writer, "</div>\r\n");
            });
        }
    }
}
