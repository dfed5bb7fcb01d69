/*
 * Serves the site's pages, sign-up and login, a contact form and a password reminder, plus one
 * catalog page per brand that lists the products whose brand column equals a fixed string. Access
 * depends on two session keys: a user login stores the matched user entity under "user", an admin
 * login stores the posted name under "admin"; informational pages send signed-in users back to
 * Index, while catalog pages and Products send anyone without "user" there, and Admin needs
 * "admin". The contact and reminder actions look up a user by email, send mail through an
 * SmtpClient configured from AppSettings, and report the outcome through TempData before
 * redirecting. All data access goes through one context field that Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using MvcApplication4.Models;

namespace MvcApplication4.Controllers
{
    /// <summary>
    /// MVC creates a new controller for each request, so the context below and every query made
    /// through it last for one request only. Session and TempData carry state between requests.
    /// </summary>
    public class HomeController : Controller
    {

        /// <summary>
        /// Entity Framework context shared by every action in this controller for the length of one
        /// request; users and products are read through it and sign-up writes through it. It is
        /// released in Dispose at the bottom of the class.
        /// </summary>
        fashionEntities5 db= new fashionEntities5();
        /// <summary>
        /// Landing page that the login, contact and catalog flows redirect to. It has no session
        /// check, so signed-in and anonymous visitors both reach it, and it is where the Contact
        /// action's TempData message arrives.
        /// </summary>
        public ActionResult home()
        {
     
           return View();
        }
        /// <summary>
        /// Informational pages such as this one are meant for anonymous visitors only.
        /// </summary>
        public ActionResult About()
        {
            // A signed-in user has a non-null "user" entry, set by the Index POST, and is sent to
            // the login page instead of this view. The "admin" key is not checked, so an admin who
            // is not also a user still gets the view.
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        /// <summary>
        /// GET half of the contact form; same anonymous-only guard as About. The POST overload
        /// below handles the submission.
        /// </summary>
        public ActionResult Contact()
        {
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        /// <summary>
        /// Reads the form fields straight from Request by name rather than from the bound
        /// parameter, so the view's inputs must be named exactly name, email, subject and message.
        /// The name field is read but never put into the mail.
        /// </summary>
        [HttpPost]
        public ActionResult Contact(user u )
        {
            string name=Request["name"];
            string email=Request["email"];
            string subject=Request["subject"];
            string message=Request["message"];
            // The posted email only gates the send: a message goes out only when some stored user
            // has exactly this email. The query runs before the try, so a database failure here is
            // not turned into the friendly TempData message.
            user us= db.users.FirstOrDefault(m => m.email.Equals(email));
          
            // Everything that can fail while building or sending the mail sits inside this try,
            // including int.Parse and bool.Parse on the SMTP settings. A missing or malformed
            // SmtpPort or SmtpEnableSsl value therefore ends in the catch rather than as an error
            // page.
            try  
            {
                if (us != null)
                {

                    // The sender is a fixed mailbox, and so is the recipient below, so submissions
                    // reach the site's own inbox. The visitor's email address is not written into
                    // the message anywhere.
                    var msg = new MailMessage
                    {
                        From = new MailAddress("sender@mail.example")
                    };
                    // Subject and body are copied unchanged from the form, and IsBodyHtml is set,
                    // so any markup typed into the message field is delivered as HTML.
                    msg.To.Add("sender@mail.example");
                    msg.Subject = subject;
                    msg.Body = message;
                    msg.IsBodyHtml = true;

                    // Stacked using blocks dispose the SmtpClient and then the MailMessage when
                    // the block exits, including when Send throws, before the exception reaches
                    // the catch. Port comes from parsing text: an SmtpPort of "587" becomes 587.
                    using (msg)
                    using (var client = new SmtpClient
                    {
                        Host = ConfigurationManager.AppSettings["SmtpHost"],
                        Port = int.Parse(ConfigurationManager.AppSettings["SmtpPort"]),
                        Credentials = new NetworkCredential("sender@mail.example", "SMTP_PASSWORD_PLACEHOLDER"),
                        EnableSsl = bool.Parse(ConfigurationManager.AppSettings["SmtpEnableSsl"])
                    })
                    {
                        client.Send(msg);
                    }
            
                    // TempData lives until the next request reads it, which lets the message
                    // survive the redirect to the home action. The text is plain, unlike the
                    // script strings stored by ForgotPassword.
                    TempData["msg"] = "Your Password details sent to your Email Account!";
                    return RedirectToAction("home");

                }
                else
                {
                    // When no user has the posted email, nothing is sent and the visitor is still
                    // redirected home with a message.
                    TempData["msg"] = "Email not exist!";
                    return RedirectToAction("home");
                }
            }
            catch (Exception e)
            {
                // The exception goes only to standard output; the visitor sees a generic message
                // and is redirected home, the same destination as on success.
                Console.WriteLine("{0} Exception caught.", e);
                TempData["msg"] = "Your message could not be sent!";
                return RedirectToAction("home");
            }
        }
        /// <summary>
        /// Same anonymous-only guard as About.
        /// </summary>
        public ActionResult Events()
        {
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        /// <summary>
        /// Same anonymous-only guard as About.
        /// </summary>
        public ActionResult Portfolio()
        {
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        /// <summary>
        /// Same anonymous-only guard as About.
        /// </summary>
        public ActionResult Shortcodes()
        {
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        /// <summary>
        /// Same anonymous-only guard as About.
        /// </summary>
        public ActionResult Single()
        {
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            
            return View();
        }
        /// <summary>
        /// The guard is inverted here, as in every catalog action: only a request whose session
        /// holds "user" gets the view, and everyone else is sent to the login page.
        /// </summary>
        public ActionResult Products()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        /// <summary>
        /// Reachable only after the admin branch of the Index POST has set Session["admin"]; a user
        /// login alone does not open it.
        /// </summary>
        public ActionResult Admin()
        {
            if (Session["admin"] == null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }




        /// <summary>
        /// Login form. It has no session check, so it is also where every guard in this class
        /// redirects.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Tries a user login first and the configured admin credentials only if that fails, so a
        /// stored user whose name and password equal the admin's values always gets a user session
        /// instead.
        /// </summary>
        [HttpPost]
        public ActionResult Index(user u1)
        {
            // Matches on name and password together. FirstOrDefault returns null when no row
            // matches, and picks one row if several users share both values.
            user us= db.users.FirstOrDefault(e => e.name.Equals(u1.name) && e.password.Equals(u1.password));
            // The in-memory string.Equals is ordinal and case-sensitive. If the database compares
            // text without regard to case, a row returned for "Sam" when the form sent "sam" fails
            // this second check and the login is refused.
            if ((us != null)&& (us.name.Equals(u1.name)) && (us.password.Equals(u1.password)) )
            {
                // Stores the whole user entity in the session; later requests only test it for
                // null.
                Session["user"] = us;
                return RedirectToAction("home");
            }
            else if (u1.name == ConfigurationManager.AppSettings["AdminName"] && u1.password == ConfigurationManager.AppSettings["AdminPassword"])
            {
                // Admin login compares against AppSettings values with ==, an ordinal comparison,
                // and stores just the posted name. It does not remove an existing "user" entry,
                // and the user branch does not remove "admin".
                Session["admin"] = u1.name;
                return RedirectToAction("Admin");
            }
            // On failure the view is returned without the model and without a message, so the form
            // shows no error.
            return View();
        }

        /// <summary>
        /// Sign-up form, anonymous-only like About.
        /// </summary>
        public ActionResult Signup()
        {
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        [HttpPost]
        public ActionResult Signup(user u)
        {
            // ModelState reflects the binding and any validation attributes on the user model;
            // this action adds no checks of its own, such as for a name or email that already
            // exists.
            if (ModelState.IsValid)
            {
            
                // The bound entity is inserted as posted, password included. SaveChanges writes
                // it, and any database constraint failure surfaces as an exception because there
                // is no catch.
                db.users.Add(u);
                db.SaveChanges();
                return RedirectToAction("Index", "Home");
            }
            // Passing the model back redisplays the form with the visitor's entries and the
            // validation messages.
            return View(u);
        }
        /// <summary>
        /// Catalog pattern repeated by every brand action below: require a signed-in user, load the
        /// whole products table, keep the rows whose brand equals one literal, and render the
        /// matching view with that list.
        /// </summary>
        public ActionResult Armani()
        {
            // Without Session["user"] the visitor goes to the login page, so the catalog pages are
            // for signed-in users only.
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            // The result list starts empty, so a brand with no rows gives the view an empty list
            // rather than null.
            List<product> products = new List<product>();
            // ToList loads every product row into memory and the filter runs in C#. With 500
            // products of which 12 carry this brand, all 500 are read and 12 reach the view.
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                // string.Equals is ordinal and case-sensitive, so the stored brand must match the
                // literal exactly, including spaces and capitals. Equals is called on item.brand,
                // so each row needs a non-null brand for the loop to finish.
                if (item.brand.Equals("Armani"))
                {
                    products.Add(item);
                }
            }
            // The view receives the matches in the order the database returned the rows.
            return View(products);
           
        }
        /// <summary>
        /// Same catalog pattern as the first brand action, with its own literal.
        /// </summary>
        public ActionResult Balmain()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Balmain"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        public ActionResult Zara()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Zara"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        public ActionResult Valentino()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Valentino"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        /// <summary>
        /// Same catalog pattern; the literal includes an ampersand, a space and a trailing period,
        /// so a stored brand must carry all of them.
        /// </summary>
        public ActionResult Tiffany()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                // A stored brand without the period, or with a different amount of space, is left
                // out.
                if (item.brand.Equals("Tiffany & Co."))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        public ActionResult Prada()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Prada"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        /// <summary>
        /// Same catalog pattern. The action name is shorter than the literal it filters on, and the
        /// match uses the literal exactly as spelled in the code.
        /// </summary>
        public ActionResult Mark()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Mark Jocabs"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        public ActionResult Hermes()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Hermes"))
                {
                    products.Add(item);
                }
            }
            return View(products);
        }
        /// <summary>
        /// Same catalog pattern; the literal contains an ampersand, which is compared like any
        /// other character.
        /// </summary>
        public ActionResult Hm()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("H&M"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        /// <summary>
        /// Same catalog pattern; the literal is all capitals, so a row stored in mixed case is not
        /// returned by this ordinal comparison.
        /// </summary>
        public ActionResult Gucci()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("GUCCI"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        public ActionResult Fendi()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Fendi"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        /// <summary>
        /// Same catalog pattern; the literal is written with periods between the letters, so a
        /// stored brand without them matches nothing here.
        /// </summary>
        public ActionResult Dkny()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("D.K.N.Y"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        public ActionResult Chanel()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Chanel"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        public ActionResult Cartier()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Cartier"))
                {
                    products.Add(item);
                }
            }
            return View(products);
         
        }
        public ActionResult Burberry()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Burberry"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        /// <summary>
        /// Same catalog pattern with an all-capitals literal; matching depends on the stored value
        /// using the same case.
        /// </summary>
        public ActionResult Dior()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("DIOR"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        /// <summary>
        /// Same catalog pattern with an all-capitals literal.
        /// </summary>
        public ActionResult Cat()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("CAT"))
                {
                    products.Add(item);
                }
            }
            return View(products);
       
        }
        public ActionResult Rayban()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Rayban"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        /// <summary>
        /// Same catalog pattern; the all-capitals literal repeats one letter three times, and the
        /// stored brand must match letter for letter.
        /// </summary>
        public ActionResult Ziiiro()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("ZIIIRO"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        /// <summary>
        /// Same catalog pattern with an all-capitals literal.
        /// </summary>
        public ActionResult Seiko()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("SEIKO"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        public ActionResult Ferrari()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Ferrari"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        /// <summary>
        /// Same catalog pattern; the literal is two words, so the action name covers only its first
        /// word.
        /// </summary>
        public ActionResult Hugo()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Hugo Boss"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Nike()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Nike"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        public ActionResult Lacoste()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Lacoste"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Adidas()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Adidas"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Diesel()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Diesel"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        public ActionResult Tom()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Tom Ford"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Vans()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Vans"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        public ActionResult Lee()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Lee"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        /// <summary>
        /// Same catalog pattern; the literal has two words joined by one space.
        /// </summary>
        public ActionResult Calvin()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Calvin Klein"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Fred()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Fred Perry"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Bulgari()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Bulgari"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Clarks()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Clarks"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Topman()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Topman"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        /// <summary>
        /// Same catalog pattern; the stored brand must equal the two-word literal exactly as
        /// spelled here.
        /// </summary>
        public ActionResult Helly()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Helly Hensen"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Brioni()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Brioni"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Champion()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Champion"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        public ActionResult Alfani()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Alfani"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Esprit()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Esprit"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Frye()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Frye"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Jambu()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Jambu"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        public ActionResult Rado()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Rado"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        /// <summary>
        /// Same catalog pattern; the literal begins with an initial, a period and a space.
        /// </summary>
        public ActionResult Link()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                // A row stored without the leading initial does not match, since the whole string
                // is compared.
                if (item.brand.Equals("A. Link"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Graff()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Graff"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Bergio()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Bergio"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Takat()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Takat"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        /// <summary>
        /// Same catalog pattern with a single-word literal.
        /// </summary>
        public ActionResult Coach()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Coach"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Piaget()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Piaget"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Rolex()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Rolex"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Timex()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Timex"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        /// <summary>
        /// Same catalog pattern with a two-word literal.
        /// </summary>
        public ActionResult Kate()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Kate Spade"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Mulberry()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Mulberry"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Versace()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Versace"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        /// <summary>
        /// Same catalog pattern; the literal repeats one word twice with a space between.
        /// </summary>
        public ActionResult Miu()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Miu Miu"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Reebok()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Reebok"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        
        /// <summary>
        /// Same catalog pattern, following the same session guard and full-table load.
        /// </summary>
        public ActionResult Rocky()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Rocky"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        public ActionResult Puma()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Puma"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Reef()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Reef"))
                {
                    products.Add(item);
                }
            }
            return View(products);
          
        }
        /// <summary>
        /// Same catalog pattern with a two-word literal.
        /// </summary>
        public ActionResult Maui()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Maui Jim"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        /// <summary>
        /// Same catalog pattern; the literal is a single word, and because the comparison is exact,
        /// a stored brand that continues past that word is not returned.
        /// </summary>
        public ActionResult Ralph()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Ralph"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
        public ActionResult Persol()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Persol"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Fossil()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Fossil"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        public ActionResult Lanvin()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Lanvin"))
                {
                    products.Add(item);
                }
            }
            return View(products); 

        }
        /// <summary>
        /// Same catalog pattern with an all-capitals literal.
        /// </summary>
        public ActionResult Hex()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("HEX"))
                {
                    products.Add(item);
                }
            }
            return View(products);

        }
        /// <summary>
        /// Same catalog pattern, the last of the per-brand actions.
        /// </summary>
        public ActionResult Obey()
        {
            if (Session["user"] == null)
            {
                return Redirect("~/Home/Index");
            }
            List<product> products = new List<product>();
            List<product> pr = db.products.ToList();
            foreach (var item in pr)
            {
                if (item.brand.Equals("Obey"))
                {
                    products.Add(item);
                }
            }
            return View(products);
           
        }
       
        //Search by Brand
        public ActionResult SearchBrand()
        {

            // Renders the search page with no model; the page has no session check and is served
            // to any visitor.
            return View();
        }

        /// <summary>
        /// JSON endpoint returning the products whose brand equals the id route or query value.
        /// Unlike the catalog actions it has no session check, and the comparison happens in the
        /// database query, where its case rules apply instead of C#'s ordinal Equals.
        /// </summary>
        public JsonResult getBrand(string id)
        {
            // Declared dynamic because the two branches assign wrapper types with different type
            // arguments.
            dynamic retJSON = null;
            try
            {
                // Where only composes a query here; the rows are fetched whenever the query is
                // enumerated.
                var result = db.products.Where(e => e.brand.Equals(id));
                // The query is wrapped in customJsonResult before being serialized.
                retJSON = new customJsonResult<IQueryable<product>>(result);
            }
            catch (Exception)
            {
                // On an exception the wrapper carries an empty string instead of product data, so
                // the client gets a valid JSON response rather than an error page.
                retJSON = new customJsonResult<String>("");
            }
            // JsonRequestBehavior.AllowGet is needed because MVC refuses to return JSON to GET
            // requests by default.
            return Json(retJSON, JsonRequestBehavior.AllowGet);
        }



       
        /// <summary>
        /// Reminder form, anonymous-only like About.
        /// </summary>
        public ActionResult ForgotPassword()
        {
            if (Session["user"] != null)
            {
                return Redirect("~/Home/Index");
            }
            return View();
        }
        /// <summary>
        /// Looks up the user by the posted email and mails that user's stored name and password to
        /// the address on record, not to the address typed in.
        /// </summary>
        [HttpPost]
        
        public ActionResult ForgotPassword(user u)
        {
               
            // The lookup sits outside the try, so a database error here is not turned into the
            // alert message.
            user us = db.users.FirstOrDefault(m => m.email.Equals(u.email));
          

            // As in Contact, parsing the SMTP settings and sending are inside the try, so bad
            // configuration ends in the catch branch.
            try
            {
                if (us != null)
                {

                    var msg = new MailMessage
                    {
                        From = new MailAddress("sender@mail.example")
                    };
                    // The recipient comes from the stored row, so the mail goes to whatever
                    // address the user registered with.
                    msg.To.Add(us.email);
                    msg.Subject = "Your Password Details";
                    // Username and password are concatenated into the HTML body as stored, without
                    // encoding.
                    msg.Body = ("Hi, <br/>" +
                                "Please check your Login Details" + "<br/><br/>" +
                                "Your Username: "+us.name+"<br/><br/>Your Password: "+us.password+"" + "<br/><br/>");
                    // The body uses br tags, so it has to be sent as HTML for the line breaks to
                    // show.
                    msg.IsBodyHtml = true;

                    // Same SMTP settings and disposal order as in Contact.
                    using (msg)
                    using (var client = new SmtpClient
                    {
                        Host = ConfigurationManager.AppSettings["SmtpHost"],
                        Port = int.Parse(ConfigurationManager.AppSettings["SmtpPort"]),
                        Credentials = new NetworkCredential("sender@mail.example", "SMTP_PASSWORD_PLACEHOLDER"),
                        EnableSsl = bool.Parse(ConfigurationManager.AppSettings["SmtpEnableSsl"])
                    })
                    {
                        client.Send(msg);
                    }
                    // The TempData value is a script element; for the alert to run, the Index view
                    // must output it without HTML encoding.
                    TempData["msg"] = "<script>alert('Your Password details sent to your Email Account!');</script>";

                    return RedirectToAction("Index");

                }
                else
                {
                    // An unknown email also leads to Index, with a different alert.
                    TempData["msg"] = "<script>alert('Email not exist!');</script>";
                    return RedirectToAction("Index");
                }
            }
            catch (Exception e)
            {
                // On failure the visitor is sent back to the reminder form rather than to Index,
                // so they can try again.
                Console.WriteLine("{0} Exception caught.", e);
                TempData["msg"] = "<script>alert('Your Password details could not be sent!');</script>";
                return RedirectToAction("ForgotPassword");
            }
        }

        /// <summary>
        /// Releases the context field when MVC disposes the controller at the end of the request.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The context is disposed whatever the disposing flag says, before the base Controller
            // cleans up.
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
