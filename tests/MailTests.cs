/*
 * Checks the two actions that send mail, ForgotPassword and Contact, by reading the site's Maildir
 * through Site.Mails. Each mail is found by a unique text it must hold, the user's password or a
 * unique subject, so mails left by other tests do not interfere. An unknown email gets an alert
 * and produces no mail.
 */
namespace MvcApplication4.Tests;

public class MailTests
{
    [Fact]
    public async Task Forgot_password_mails_the_login_details_to_a_known_email_only()
    {
        var client = Site.Visitor();
        var user = await Site.SignUp(client);
        var sent = await client.Post("Home/ForgotPassword", ("email", user.email));
        // A mail that is sent ends in a redirect to the home page "/".
        Assert.Equal("/", sent.Headers.Location?.OriginalString);
        // The password is unique for each user, so exactly one mail must contain it.
        var mail = Assert.Single(Site.Mails(user.password));
        Assert.Contains("To: " + user.email, mail);
        Assert.Contains("Your Username: " + user.name, mail);

        var unknown = Site.Unique("nobody") + "@mail.example";
        var refused = await client.Post("Home/ForgotPassword", ("email", unknown));
        Assert.Contains("alert('Email not exist!')", await client.GetStringAsync(refused.Headers.Location));
        Assert.Empty(Site.Mails(unknown));
    }

    [Fact]
    public async Task Contact_mails_the_shop_for_a_known_email_only()
    {
        var client = Site.Visitor();
        var user = await Site.SignUp(client);
        var subject = Site.Unique("subject");
        var sent = await client.Post("Home/Contact", ("name", user.name), ("email", user.email), ("subject", subject), ("message", "Where is my parcel?"));
        Assert.Equal("/Home/home", sent.Headers.Location?.OriginalString);
        var mail = Assert.Single(Site.Mails(subject));
        // The contact mail goes to the site's own configured address, not to the user who sent the
        // form.
        Assert.Contains("To: sender@mail.example", mail);
        Assert.Contains("Where is my parcel?", mail);

        var unknown = Site.Unique("subject");
        var refused = await client.Post("Home/Contact", ("name", "x"), ("email", Site.Unique("nobody") + "@mail.example"), ("subject", unknown), ("message", "hello"));
        Assert.Contains("Email not exist!", await client.GetStringAsync(refused.Headers.Location));
        Assert.Empty(Site.Mails(unknown));
    }
}
