using System.Net;
using System.Text.RegularExpressions;
using Xunit;

// Uses the site that `make test` serves, as a browser would: one cookie-keeping client a user.
public class SiteTests
{
    static HttpClient NewBrowser()
    {
        return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8081/") };
    }

    static async Task<string> Send(HttpClient browser, string path, params (string Name, string Value)[] form)
    {
        // An empty form means a GET; any fields are posted URL-encoded in the order given.
        // HttpClientHandler follows redirects by default, so after a POST the returned page is the
        // final page, and cookies set along the way are kept.
        var response = form.Length == 0 ? await browser.GetAsync(path)
            : await browser.PostAsync(path, new FormUrlEncodedContent(form.Select(f => new KeyValuePair<string, string>(f.Name, f.Value))));
        var page = await response.Content.ReadAsStringAsync();
        // The page body is the failure message, so a server error page shows up in the test
        // output.
        Assert.True(response.IsSuccessStatusCode, page);
        return page;
    }

    // Posts the product detail page's form, with its hidden fields, in the given size.
    static async Task<string> AddToCart(HttpClient browser, string path, string size)
    {
        // The pattern only matches inputs whose attributes are written in the order name, type,
        // value. For example, name="x" type="hidden" value="3" becomes ("x", "3"), and ("size",
        // size) is appended last.
        var form = Regex.Matches(await Send(browser, path), "name=\"(\\w+)\" type=\"hidden\" value=\"([^\"]*)\"")
            .Select(m => (m.Groups[1].Value, m.Groups[2].Value)).Append(("size", size)).ToArray();
        return await Send(browser, path, form);
    }

    static string Welcome(string userName)
    {
        // The space before the closing tag is part of the expected HTML, so the fragment must
        // match the site's output exactly.
        return "Welcome <a href=\"/ChangePassword\">" + userName + " </a>";
    }

    static string NewEmail()
    {
        // The "N" format gives 32 hex digits with no hyphens, so each run signs up an address that
        // has not been used before.
        return Guid.NewGuid().ToString("N") + "@example.com";
    }

    [Fact]
    public async Task CatalogueListsEachProductUnderTheAccountBar()
    {
        var page = await Send(NewBrowser(), "/");
        foreach (var (name, price) in new[] { ("Shirt", "19.90"), ("Jeans", "49.90"), ("Jacket", "89.00") })
            Assert.Matches("href=\"/productDetail.cshtml/" + name + "\" class=\"name\">" + name + "</a>\\s*<span[^>]*>" + price + "</span>", page);
        Assert.Contains(">Login</a>", page);
        Assert.Contains(">Cart - 0 item(s)</a>", page);
        Assert.Contains(">Register</a>", page);
    }

    [Fact]
    public async Task CartTakesRemovesAndClearsItemsFromBothCatalogues()
    {
        var browser = NewBrowser();
        await AddToCart(browser, "/productDetail.cshtml/Shirt", "S");
        // A count of 2 depends on the cookie container carrying the cart from the first add to the
        // second.
        Assert.Contains("Cart - 2 item(s)", await AddToCart(browser, "/productDetail.cshtml/Jeans", "L"));
        var cart = await Send(browser, "/Cart");
        Assert.Contains("<td>Shirt</td><td>S</td><td>19.90</td>", cart);
        Assert.Contains("<td>Jeans</td><td>L</td><td>49.90</td>", cart);

        // Index 0 is the first row, which is the Shirt added first.
        cart = await Send(browser, "/Cart", ("remove", "0"));
        Assert.DoesNotContain("<td>Shirt</td>", cart);
        Assert.Contains("<td>Jeans</td><td>L</td>", cart);
        cart = await Send(browser, "/Cart", ("clear", ""));
        Assert.DoesNotContain("<td>Jeans</td>", cart);
        Assert.Contains("Cart - 0 item(s)", cart);

        Assert.Contains("href=\"/user/productDetail.cshtml/Jacket\"", await Send(browser, "/user/"));
        // The cart was cleared above, so the Jacket from the /user/ catalogue makes the count 1.
        Assert.Contains("Cart - 1 item(s)", await AddToCart(browser, "/user/productDetail.cshtml/Jacket", "XL"));
        Assert.Contains("<td>Jacket</td><td>XL</td><td>89.00</td>", await Send(browser, "/Cart"));
    }

    [Fact]
    public async Task SignUpSignsInRefusesAnEmailAlreadyRegisteredAndChangesThePassword()
    {
        var email = NewEmail();
        var browser = NewBrowser();
        Assert.Contains(Welcome(email), await Send(browser, "/signup", ("email", email), ("password", "secret")));
        // A fresh client is not signed in, so the refusal comes from the e-mail already existing,
        // not from the session.
        Assert.Contains("The username is already in use.", await Send(NewBrowser(), "/signup", ("email", email), ("password", "other")));
        Assert.Contains("The password is not changed.", await Send(browser, "/ChangePassword", ("currentPassword", "wrong"), ("newPassword", "changed")));
        Assert.Contains("The password is changed.", await Send(browser, "/ChangePassword", ("currentPassword", "secret"), ("newPassword", "changed")));
        // With no form fields, this logout is a GET.
        Assert.Contains(">Login</a>", await Send(browser, "/logout"));

        // The same client is now signed out, and the old password must fail after the change.
        var refused = await Send(browser, "/signin", ("username", email), ("password", "secret"));
        Assert.Contains("The user name or password is wrong.", refused);
        Assert.DoesNotContain("Welcome", refused);
        Assert.Contains(Welcome(email), await Send(browser, "/signin", ("username", email), ("password", "changed")));
    }

    [Fact]
    public async Task RegisteredEmailIsSignedInButItsInitialPasswordIsNotShared()
    {
        var email = NewEmail();
        Assert.Contains(Welcome(email), await Send(NewBrowser(), "/register", ("email", email)));
        // Registering from one client must not leave an account that signs in with this password
        // from another.
        Assert.Contains("The user name or password is wrong.", await Send(NewBrowser(), "/signin", ("username", email), ("password", "newpassword")));
    }

    [Fact]
    public async Task FacebookProfileRegistersOnce()
    {
        // Eight hex digits of a GUID keep the full name new on each run, so the first post
        // registers.
        var lastName = "Smith" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Assert.Contains(Welcome("John " + lastName), await Send(NewBrowser(), "/facebook", ("UserName", "John"), ("LastName", lastName)));
        // Posting the same profile from a fresh client must be refused rather than create a second
        // account.
        Assert.Contains("already registered", await Send(NewBrowser(), "/facebook", ("UserName", "John"), ("LastName", lastName)));
    }
}
