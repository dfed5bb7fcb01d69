/*
 * Checks the account flow over HTTP: the login form at "/", signing up, logging in and who lands
 * where. Each test signs up a user with a unique name, email and password through Site.SignUp, so
 * tests can share one database. Outcomes are read from the redirect Location or from the status
 * and body of a page that is shown again, because the client never follows redirects.
 */
using System.Net;

namespace MvcApplication4.Tests;

public class AccountTests
{
    [Fact]
    public async Task Home_page_is_the_login_form()
    {
        // The client does not follow redirects, so the empty path gets what "/" itself answers,
        // which must be the login form posting back to "/".
        var page = await Site.Visitor().GetStringAsync("");
        Assert.Contains("<form method=\"post\" action=\"/\">", page);
        Assert.Contains("name=\"name\"", page);
        Assert.Contains("name=\"password\"", page);
    }

    [Fact]
    public async Task Sign_up_stores_a_valid_user_and_refuses_an_empty_field_or_a_wrong_email()
    {
        var client = Site.Visitor();
        var user = await Site.SignUp(client);
        var login = await client.Post("", ("name", user.name), ("password", user.password));
        // A good login answers with a redirect rather than a page, so its Location header shows
        // where the user lands.
        Assert.Equal("/Home/home", login.Headers.Location?.OriginalString);

        var email = Site.Unique("nobody") + "@mail.example";
        var refused = await client.Post("Home/Signup", ("name", ""), ("email", email), ("password", "secret"));
        // An empty name gets the sign-up form back with status 200 and an error text, instead of
        // the redirect that SignUp expects.
        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        Assert.Contains("This must be Your Name", await refused.Content.ReadAsStringAsync());
        // ForgotPassword on the refused email shows that nothing was stored: the page it redirects
        // to says the email does not exist.
        var forgot = await client.Post("Home/ForgotPassword", ("email", email));
        Assert.Contains("Email not exist!", await client.GetStringAsync(forgot.Headers.Location));

        var wrong = await client.Post("Home/Signup", ("name", Site.Unique("user")), ("email", "no email"), ("password", "secret"));
        Assert.Contains("This must be a valid email address", await wrong.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Login_goes_home_for_a_user_to_admin_for_admin_and_back_for_a_wrong_password()
    {
        var client = Site.Visitor();
        var user = await Site.SignUp(client);

        var wrong = await client.Post("", ("name", user.name), ("password", "wrong"));
        Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
        // A wrong password shows the login page again with status 200 and no redirect.
        Assert.Contains("<h1>Login</h1>", await wrong.Content.ReadAsStringAsync());

        // This client has signed up but has not logged in yet, so both admin pages send it back to
        // Home/Index.
        Assert.Equal("/Home/Index", (await client.GetAsync("Home/Admin")).Headers.Location?.OriginalString);
        Assert.Equal("/Home/Index", (await client.GetAsync("Admin/ViewProduct")).Headers.Location?.OriginalString);
        var admin = await Site.Admin();
        Assert.Contains("View products", await admin.GetStringAsync("Home/Admin"));

        var login = await client.Post("", ("name", user.name), ("password", user.password));
        Assert.Equal("/Home/home", login.Headers.Location?.OriginalString);
        Assert.Contains("<h1>Welcome</h1>", await client.GetStringAsync("Home/home"));

        var namesake = Site.Visitor();
        // Sign-up accepts a name that is already taken if the email differs, and logging in with
        // that name and the new password still reaches Home/home.
        await namesake.Post("Home/Signup", ("name", user.name), ("email", Site.Unique("namesake") + "@mail.example"), ("password", "other"));
        Assert.Equal("/Home/home", (await namesake.Post("", ("name", user.name), ("password", "other"))).Headers.Location?.OriginalString);
    }
}
