/*
 * Drives the admin's product pages over HTTP and checks what the product list and the Images
 * folder show afterwards. Every test first logs in through Site.Admin. The shared AddProduct
 * helper, which CatalogueTests also uses, reads the form for its anti-forgery token, posts a
 * multipart form, follows the redirect to read the message, and finds the new product's Id in
 * ViewProduct by its unique picture name. Edit and delete then post that Id back with a token
 * taken from their own form pages.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace MvcApplication4.Tests;

public class AdminTests
{
    /// Adds a product with a picture of its own (a file of that extension, none for "") through Admin/AddProduct as the
    /// admin; returns the picture's name, the product's Id ("" where none is listed) and the page that AddProduct answered.
    internal static async Task<(string picture, string id, string page)> AddProduct(HttpClient client, string gender, string brand, string extension = ".png")
    {
        string message;
        // The unique picture name is what later finds the product's row in the list; with no
        // extension both the name and the file body are empty.
        var picture = extension == "" ? "" : Site.Unique("picture") + extension;
        var form = new MultipartFormDataContent
        {
            { new StringContent(Site.Token(await client.GetStringAsync("Admin/AddProduct"))), "__RequestVerificationToken" },
            { new StringContent(gender), "gender" },
            { new StringContent("Shoes"), "category" },
            { new StringContent(brand), "brand" },
        };
        // Four fixed bytes, which the first test reads back unchanged from Images; with no
        // extension the file part carries no bytes.
        var file = new ByteArrayContent(extension == "" ? [] : [137, 80, 78, 71]);
        // The name is wrapped in quotes so that the header carries it as a quoted string.
        file.Headers.ContentDisposition = new("form-data") { Name = "file", FileName = "\"" + picture + "\"" };
        form.Add(file);
        var added = await client.PostAsync("Admin/AddProduct", form);
        // Success and refusal both redirect back to the AddProduct form, and the message is on the
        // page that the redirect leads to.
        Assert.Equal("/Admin/AddProduct", added.Headers.Location?.OriginalString);
        message = await client.GetStringAsync(added.Headers.Location);
        var list = await client.GetStringAsync("Admin/ViewProduct");
        // Singleline lets .*? cross line breaks, so the first EditProduct number after the picture
        // name gives the Id; a refused product is not listed, which leaves the id empty.
        var row = Regex.Match(list, Regex.Escape(picture) + ".*?EditProduct/(\\d+)", RegexOptions.Singleline);
        return (picture, row.Success ? row.Groups[1].Value : "", message);
    }

    [Fact]
    public async Task Add_product_saves_the_picture_and_lists_the_product_but_wants_a_gender_and_an_image()
    {
        var client = await Site.Admin();
        var (picture, id, page) = await AddProduct(client, "Men", "H&M");
        Assert.Contains("Product Added", page);
        Assert.NotEqual("", id);
        // The stored picture is served from Images under the name it was uploaded with, byte for
        // byte.
        Assert.Equal([137, 80, 78, 71], await client.GetByteArrayAsync("Images/" + picture));

        // A gender of "0" counts as none chosen: the product is refused, it is not listed and no
        // file is saved.
        var (refused, none, refusal) = await AddProduct(client, "0", "H&M");
        Assert.Contains("please Select Gender", refusal);
        Assert.Equal("", none);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("Images/" + refused)).StatusCode);

        // A .txt upload is refused as not a picture, and its file is not kept either.
        var (text, _, notImage) = await AddProduct(client, "Men", "H&M", ".txt");
        Assert.Contains("please Select a Picture", notImage);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("Images/" + text)).StatusCode);
        // Sending no file at all is still accepted, unlike a file that is not an image.
        Assert.Contains("Product Added", (await AddProduct(client, "Men", "H&M", "")).page);
    }

    [Fact]
    public async Task Edit_product_changes_what_the_list_shows()
    {
        var client = await Site.Admin();
        var (picture, id, _) = await AddProduct(client, "Women", "Zara");
        var form = await client.GetStringAsync("Admin/EditProduct/" + id);
        Assert.Contains("value=\"Zara\"", form);

        var category = Site.Unique("category");
        // The same Id and picture are posted back with a new, unique category, so the list can be
        // matched to this product alone.
        var saved = await client.Post("Admin/EditProduct/" + id, ("__RequestVerificationToken", Site.Token(form)), ("Id", id), ("gender", "Women"), ("category", category), ("brand", "Zara"), ("picture", picture));
        Assert.Equal("/Admin/ViewProduct", saved.Headers.Location?.OriginalString);
        // The picture, the new category and this product's edit link must appear in that order,
        // which ties the new category to this product's row.
        Assert.Matches("(?s)" + Regex.Escape(picture) + ".*?" + category + ".*?EditProduct/" + id + "\"", await client.GetStringAsync("Admin/ViewProduct"));
    }

    [Fact]
    public async Task Delete_product_after_its_confirm_page_removes_it()
    {
        var client = await Site.Admin();
        var (picture, id, _) = await AddProduct(client, "Men", "Obey");
        // A GET only shows the confirmation page, which names the picture; the POST that follows
        // removes the product.
        var confirm = await client.GetStringAsync("Admin/DeleteProduct/" + id);
        Assert.Contains(picture, confirm);

        var deleted = await client.Post("Admin/DeleteProduct/" + id, ("__RequestVerificationToken", Site.Token(confirm)), ("Id", id));
        Assert.Equal("/Admin/ViewProduct", deleted.Headers.Location?.OriginalString);
        var list = await client.GetStringAsync("Admin/ViewProduct");
        Assert.Contains("Product Deleted", list);
        Assert.DoesNotContain(picture, list);
        // Once the product is deleted, its confirmation page answers 404, so the Id no longer
        // leads to a product.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("Admin/DeleteProduct/" + id)).StatusCode);
    }
}
