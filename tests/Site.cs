using System.Net;
using System.Text.RegularExpressions;

namespace MvcApplication4.Tests;

/// The running site, at SITE_URL (default http://127.0.0.1:8080/), and the Maildir of its mail stand-in, at MAILDIR.
static class Site
{
    static readonly Uri Address = new(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");

    /// A visitor of its own: keeps its cookies and does not follow redirects.
    public static HttpClient Visitor() =>
        new(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = Address };

    public static Task<HttpResponseMessage> Post(this HttpClient client, string path, params (string, string)[] fields) =>
        client.PostAsync(path, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))));

    /// A visitor logged in as the admin of src/Web.config.
    public static async Task<HttpClient> Admin()
    {
        var client = Visitor();
        var login = await client.Post("", ("name", "admin"), ("password", "admin"));
        Assert.Equal("/Home/Admin", login.Headers.Location?.OriginalString);
        return client;
    }

    /// The anti-forgery token of the form on the page.
    public static string Token(string page) =>
        Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;

    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..10];

    /// Signs up a new user and returns its name, email and password.
    public static async Task<(string name, string email, string password)> SignUp(HttpClient client)
    {
        var name = Unique("user");
        var user = (name, email: name + "@mail.example", password: Unique("pw"));
        var answer = await client.Post("Home/Signup", ("name", user.name), ("email", user.email), ("password", user.password));
        Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
        return user;
    }

    /// The mails in the Maildir that hold the given text.
    public static string[] Mails(string text)
    {
        var maildir = Environment.GetEnvironmentVariable("MAILDIR") ?? throw new InvalidOperationException("MAILDIR is not set");
        return Directory.GetFiles(Path.Combine(maildir, "new")).Select(File.ReadAllText).Where(mail => mail.Contains(text)).ToArray();
    }
}
