/*
 * Checks which pages depend on login: About answers visitors but sends a logged-in user to
 * Home/Index, while Products sends visitors there and answers 200 once the user has logged in.
 */
using System.Net;

namespace MvcApplication4.Tests;

public class PageTests
{
    [Fact]
    public async Task About_is_for_visitors_and_Products_for_logged_in_users()
    {
        var client = Site.Visitor();
        Assert.Contains("<h1>About</h1>", await client.GetStringAsync("Home/About"));
        Assert.Equal("/Home/Index", (await client.GetAsync("Home/Products")).Headers.Location?.OriginalString);

        var user = await Site.SignUp(client);
        await client.Post("", ("name", user.name), ("password", user.password));
        Assert.Equal("/Home/Index", (await client.GetAsync("Home/About")).Headers.Location?.OriginalString);
        var products = await client.GetAsync("Home/Products");
        Assert.Equal(HttpStatusCode.OK, products.StatusCode);
        Assert.Contains("<h1>Products</h1>", await products.Content.ReadAsStringAsync());
    }
}
