/*
 * Checks the brand views seen by customers: a page for each brand that needs a logged-in user, and
 * the getBrand JSON answer, which wraps a list of products under "result". The products are first
 * added through AdminTests.AddProduct as the admin.
 */
using System.Text.Json;

namespace MvcApplication4.Tests;

public class CatalogueTests
{
    [Fact]
    public async Task Brand_page_lists_that_brands_products_only_to_a_logged_in_user()
    {
        var admin = await Site.Admin();
        var (armani, _, _) = await AdminTests.AddProduct(admin, "Men", "Armani");
        var (balmain, _, _) = await AdminTests.AddProduct(admin, "Men", "Balmain");
        var (_, id, _) = await AdminTests.AddProduct(admin, "Men", "Zara");
        var token = Site.Token(await admin.GetStringAsync("Admin/EditProduct/" + id));
        // Editing the brand to empty leaves a product with no brand in the store while the brand
        // page is read.
        await admin.Post("Admin/EditProduct/" + id, ("__RequestVerificationToken", token), ("Id", id), ("gender", "Men"), ("category", "Shoes"), ("brand", ""));
        var client = Site.Visitor();
        // Before login the brand page redirects to Home/Index.
        Assert.Equal("/Home/Index", (await client.GetAsync("Home/Armani")).Headers.Location?.OriginalString);
        var user = await Site.SignUp(client);
        await client.Post("", ("name", user.name), ("password", user.password));
        var page = await client.GetStringAsync("Home/Armani");
        Assert.Contains(armani, page);
        Assert.DoesNotContain(balmain, page);
    }

    [Fact]
    public async Task GetBrand_answers_the_brands_products_as_json()
    {
        var client = await Site.Admin();
        var (picture, _, _) = await AdminTests.AddProduct(client, "Women", "Tiffany & Co.");
        // The brand is escaped because its "&" and spaces would otherwise break the id value in
        // the query string.
        var found = JsonDocument.Parse(await client.GetStringAsync("Home/getBrand?id=" + Uri.EscapeDataString("Tiffany & Co."))).RootElement.GetProperty("result");
        Assert.Contains(found.EnumerateArray(), product => product.GetProperty("picture").GetString() == picture);
        Assert.All(found.EnumerateArray(), product => Assert.Equal("Tiffany & Co.", product.GetProperty("brand").GetString()));

        var none = JsonDocument.Parse(await client.GetStringAsync("Home/getBrand?id=" + Site.Unique("brand"))).RootElement.GetProperty("result");
        // An unknown brand gives an empty array under "result", and "result" is still present.
        Assert.Equal(0, none.GetArrayLength());
    }
}
