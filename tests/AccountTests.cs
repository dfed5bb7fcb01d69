using System.Net;

namespace MvcApplication4.Tests;

public class AccountTests
{
    [Fact]
    public async Task Home_page_is_the_login_form()
    {
        var page = await Site.Visitor().GetStringAsync("");
        Assert.Contains("<form method=\"post\" action=\"/\">", page);
        Assert.Contains("name=\"name\"", page);
        Assert.Contains("name=\"password\"", page);
    }

    [Fact]
    public async Task Sign_up_stores_a_valid_user_and_refuses_an_empty_field()
    {
        var client = Site.Visitor();
        var user = await Site.SignUp(client);
        var login = await client.Post("", ("name", user.name), ("password", user.password));
        Assert.Equal("/Home/home", login.Headers.Location?.OriginalString);

        var email = Site.Unique("nobody") + "@mail.example";
        var refused = await client.Post("Home/Signup", ("name", ""), ("email", email), ("password", "secret"));
        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        Assert.Contains("This must be Your Name", await refused.Content.ReadAsStringAsync());
        var forgot = await client.Post("Home/ForgotPassword", ("email", email));
        Assert.Contains("Email not exist!", await client.GetStringAsync(forgot.Headers.Location));
    }

    [Fact]
    public async Task Login_goes_home_for_a_user_to_admin_for_admin_and_back_for_a_wrong_password()
    {
        var client = Site.Visitor();
        var user = await Site.SignUp(client);

        var wrong = await client.Post("", ("name", user.name), ("password", "wrong"));
        Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
        Assert.Contains("<h1>Login</h1>", await wrong.Content.ReadAsStringAsync());

        var admin = await Site.Visitor().Post("", ("name", "admin"), ("password", "admin"));
        Assert.Equal("/Home/Admin", admin.Headers.Location?.OriginalString);

        var login = await client.Post("", ("name", user.name), ("password", user.password));
        Assert.Equal("/Home/home", login.Headers.Location?.OriginalString);
        Assert.Contains("<h1>Welcome</h1>", await client.GetStringAsync("Home/home"));
    }
}
