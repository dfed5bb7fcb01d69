using System.Text.Json;

namespace MvcApplication4.Tests;

public class CatalogueTests
{
    [Fact]
    public async Task Brand_page_lists_that_brands_products_only()
    {
        var client = Site.Visitor();
        var (armani, _, _) = await AdminTests.AddProduct(client, "Men", "Armani");
        var (balmain, _, _) = await AdminTests.AddProduct(client, "Men", "Balmain");
        var page = await client.GetStringAsync("Home/Armani");
        Assert.Contains(armani, page);
        Assert.DoesNotContain(balmain, page);
    }

    [Fact]
    public async Task GetBrand_answers_the_brands_products_as_json()
    {
        var client = Site.Visitor();
        var (picture, _, _) = await AdminTests.AddProduct(client, "Women", "Tiffany & Co.");
        var found = JsonDocument.Parse(await client.GetStringAsync("Home/getBrand?id=" + Uri.EscapeDataString("Tiffany & Co."))).RootElement.GetProperty("result");
        Assert.Contains(found.EnumerateArray(), product => product.GetProperty("picture").GetString() == picture);
        Assert.All(found.EnumerateArray(), product => Assert.Equal("Tiffany & Co.", product.GetProperty("brand").GetString()));

        var none = JsonDocument.Parse(await client.GetStringAsync("Home/getBrand?id=" + Site.Unique("brand"))).RootElement.GetProperty("result");
        Assert.Equal(0, none.GetArrayLength());
    }
}
