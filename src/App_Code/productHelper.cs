/*
 * Turns product fields into HTML fragments: two catalog tiles and a detail block with a size
 * picker and hidden fields. Each helper returns a HelperResult that writes nothing until it is
 * rendered, and string values go through WriteTo, so they are HTML-encoded. The two tile helpers
 * differ only in their link target ("~/productDetail.cshtml" or "~/user/productDetail.cshtml") and
 * in the price colour. productDetail emits its inputs and a submit button but no form element, so
 * the calling page must wrap it in a form for "Add to Cart" to post size, productID, productName
 * and price.
 */
using System;
using System.Web.WebPages;

namespace ASP
{
    public class productHelper : System.Web.WebPages.HelperPage {
        protected static System.Web.HttpApplication ApplicationInstance {
            get {
                return Context.ApplicationInstance;
            }
        }
/// <summary>
/// Image paths may be app-relative ("~/images/a.jpg") because they pass through Href; the price is
/// written exactly as the caller formatted it.
/// </summary>
public static HelperResult defaultPage(string pImage, string pName, string pPrice) {
    return new HelperResult(__razor_helper_writer => {
        WriteLiteralTo(__razor_helper_writer, @"           <div");
WriteLiteralTo(__razor_helper_writer, " class=\"item\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n\t\t\t\t        <img");
WriteAttributeTo(__razor_helper_writer, "src", Tuple.Create(" src=", 277), Tuple.Create("", 295)
, Tuple.Create(Tuple.Create("", 282), Tuple.Create<object, int>(Href(pImage), 282), false)
);
WriteLiteralTo(__razor_helper_writer, " alt=\"\"");
WriteLiteralTo(__razor_helper_writer, " width=\"220\"");
WriteLiteralTo(__razor_helper_writer, " height=\"278\"");
WriteLiteralTo(__razor_helper_writer, " border=\"0\"");
WriteLiteralTo(__razor_helper_writer, "/>\r\n                         <div>       <a");
// Href appends pName as a URL-encoded path segment, not a query string: "Red Shirt" gives
// "/productDetail.cshtml/Red%20Shirt" at the site root, so the name travels in the path.
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 381), Tuple.Create("\"", 426)
, Tuple.Create(Tuple.Create("", 388), Tuple.Create<object, int>(Href("~/productDetail.cshtml", pName), 388), false)
);
WriteLiteralTo(__razor_helper_writer, " class=\"name\"");
WriteLiteralTo(__razor_helper_writer, ">");
WriteTo(__razor_helper_writer, pName);
WriteLiteralTo(__razor_helper_writer, "</a>\r\n                                <span");
WriteLiteralTo(__razor_helper_writer, " style=\"color:#ff6a00\"");
WriteLiteralTo(__razor_helper_writer, ">");
// The price is written with no currency symbol or formatting, so the tile shows whatever string
// the caller passes.
WriteTo(__razor_helper_writer, pPrice);
WriteLiteralTo(__razor_helper_writer, "</span></div>\r\n                       \r\n               \r\n           </div>\r\n");
});
}

/// <summary>
/// Same tile as defaultPage, but the link leads to the user area and the price has no colour style.
/// </summary>
public static HelperResult userDefaultPage(string pImage, string pName, string pPrice) {
    return new HelperResult(__razor_helper_writer => {
        WriteLiteralTo(__razor_helper_writer, @"           <div");
WriteLiteralTo(__razor_helper_writer, " class=\"item\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n\t\t\t\t        <img");
WriteAttributeTo(__razor_helper_writer, "src", Tuple.Create(" src=", 742), Tuple.Create("", 760)
, Tuple.Create(Tuple.Create("", 747), Tuple.Create<object, int>(Href(pImage), 747), false)
);
WriteLiteralTo(__razor_helper_writer, " alt=\"\"");
WriteLiteralTo(__razor_helper_writer, " width=\"220\"");
WriteLiteralTo(__razor_helper_writer, " height=\"278\"");
WriteLiteralTo(__razor_helper_writer, " border=\"0\"");
WriteLiteralTo(__razor_helper_writer, "/>\r\n                         <div>       <a");
// The name goes in as a path segment here too, but under "~/user/", so tiles on user pages open
// the user detail page.
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 846), Tuple.Create("\"", 896)
, Tuple.Create(Tuple.Create("", 853), Tuple.Create<object, int>(Href("~/user/productDetail.cshtml", pName), 853), false)
);
WriteLiteralTo(__razor_helper_writer, " class=\"name\"");
WriteLiteralTo(__razor_helper_writer, ">");
WriteTo(__razor_helper_writer, pName);
WriteLiteralTo(__razor_helper_writer, "</a>\r\n                                <span>");
WriteTo(__razor_helper_writer, pPrice);
WriteLiteralTo(__razor_helper_writer, "</span></div>\r\n                       \r\n               \r\n           </div>\r\n");
});
}

/// <summary>
/// The parameter order differs from the tile helpers: the name comes first and the image second, so
/// swapping arguments here puts the image path into the Name field.
/// </summary>
public static HelperResult productDetail(string pName, string pImage, string pPrice, string pDescription,int productID) {
    return new HelperResult(__razor_helper_writer => {
        WriteLiteralTo(__razor_helper_writer, @"            <table");
WriteLiteralTo(__razor_helper_writer, " width=\"100%\"");
WriteLiteralTo(__razor_helper_writer, "  border=\"0\"");
WriteLiteralTo(__razor_helper_writer, " cellspacing=\"0\"");
WriteLiteralTo(__razor_helper_writer, " cellpadding=\"0\"");
WriteLiteralTo(__razor_helper_writer, " align=\"center\"");
WriteLiteralTo(__razor_helper_writer, " style=\"margin-left: 200px; margin-top: 5px\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n                <tr>\r\n\t\t            <td");
WriteLiteralTo(__razor_helper_writer, " style=\"width: 320px\"");
WriteLiteralTo(__razor_helper_writer, "> <img");
WriteAttributeTo(__razor_helper_writer, "src", Tuple.Create(" src=", 1381), Tuple.Create("", 1399)
, Tuple.Create(Tuple.Create("", 1386), Tuple.Create<object, int>(Href(pImage), 1386), false)
);
WriteLiteralTo(__razor_helper_writer, " alt=\"\"");
WriteLiteralTo(__razor_helper_writer, " width=\"250\"");
WriteLiteralTo(__razor_helper_writer, " height=\"215\"");
WriteLiteralTo(__razor_helper_writer, " /><br /></td>\r\n\t\t            <td>\t        <p>Name: <b>");
WriteTo(__razor_helper_writer, pName);
// The description is encoded like the other fields, so any markup stored in it is shown as literal
// text rather than rendered.
WriteLiteralTo(__razor_helper_writer, "</b></p>\r\n\t\t\t\t                    <p>Descritpion: ");
WriteTo(__razor_helper_writer, pDescription);
// A "$" is written before the price, so pPrice should carry only the number: "19.99" renders as
// "Price: $19.99", while "$19.99" would show "$$19.99".
WriteLiteralTo(__razor_helper_writer, "</p>\r\n\t\t\t\t     <p>              Price: $");
WriteTo(__razor_helper_writer, pPrice);
WriteLiteralTo(__razor_helper_writer, "</p> \r\n                        <p></p>\r\n                                     <p> \r\n                                        <label");
WriteLiteralTo(__razor_helper_writer, " for=\"size\"");
WriteLiteralTo(__razor_helper_writer, ">Size:</label> \r\n                                        <select");
// The posted "size" value is the short code S, M, L or XL, not the label; with no selected
// attribute the browser submits S unless the visitor changes it.
WriteLiteralTo(__razor_helper_writer, " name=\"size\"");
WriteLiteralTo(__razor_helper_writer, "> \r\n                                        <option");
WriteLiteralTo(__razor_helper_writer, " value=\"S\"");
WriteLiteralTo(__razor_helper_writer, ">Small</option> \r\n                                        <option");
WriteLiteralTo(__razor_helper_writer, " value=\"M\"");
WriteLiteralTo(__razor_helper_writer, ">Medium</option> \r\n                                        <option");
WriteLiteralTo(__razor_helper_writer, " value=\"L\"");
WriteLiteralTo(__razor_helper_writer, ">Large</option> \r\n                                        <option");
WriteLiteralTo(__razor_helper_writer, " value=\"XL\"");
WriteLiteralTo(__razor_helper_writer, ">Extra Large</option> \r\n                                        </select> \r\n                                        </p> \r\n");
WriteLiteralTo(__razor_helper_writer, "                                    ");
// Html.Hidden writes an input of type hidden whose name and value come from these arguments;
// together with size these fields are what the surrounding form posts.
WriteTo(__razor_helper_writer, Html.Hidden("productID", productID));
WriteLiteralTo(__razor_helper_writer, " \r\n");
WriteLiteralTo(__razor_helper_writer, "                                    ");
WriteTo(__razor_helper_writer, Html.Hidden("productName", pName));
WriteLiteralTo(__razor_helper_writer, " \r\n");
WriteLiteralTo(__razor_helper_writer, "                                    ");
// The price goes back to the server as the same display string the page showed, not as a parsed
// number.
WriteTo(__razor_helper_writer, Html.Hidden("price", pPrice));
WriteLiteralTo(__razor_helper_writer, "\r\n\t\t\t\t                    <p><input");
// This button submits only when the caller has placed the fragment inside a form; on its own it
// posts nothing.
WriteLiteralTo(__razor_helper_writer, " type=\"submit\"");
WriteLiteralTo(__razor_helper_writer, " value=\"Add to Cart\"");
WriteLiteralTo(__razor_helper_writer, " /></p></td>\r\n                </tr>\r\n                </table>\r\n");
});
}
    }
}
