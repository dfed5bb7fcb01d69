/*
 * Admin-only product management over an Entity Framework context. Before each action runs, a
 * request without an admin session is redirected to Home/Index. GET actions render forms or lists,
 * and POST actions validate, write through the shared context, then redirect, often with a
 * TempData message. Adding a product saves uploaded images under ~/Images, while delete and edit
 * first look the product up by id and return 404 if it is absent.
 */
using MvcApplication4.Models;

using System;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MvcApplication4.Controllers
{
    public class AdminController : Controller
    {
        /// <summary>
        /// One context per controller instance is shared by every action and released in Dispose.
        /// </summary>
        private fashionEntities5 db = new fashionEntities5();

        // Only the admin, logged in through Home/Index, reaches these pages
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (Session["admin"] == null)
            {
                filterContext.Result = Redirect("~/Home/Index");
            }
        }

        public ActionResult Index()
        {
            return View();
        }

        /// Add Products
        public ActionResult AddProduct()
        {
           
            return View();
        }


        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult AddProduct(product p)
        {
            // "0" marks the unselected dropdown option; each check redirects to a fresh form, so
            // entered values are not kept.
            if (p.gender.Equals("0"))
            {
                TempData["msg"] = "please Select Gender";
                
                return RedirectToAction("AddProduct");
                
            }

            if (p.category.Equals("0"))
            {
                TempData["msg"] = "please Select Category";
                return RedirectToAction("AddProduct");
            }

            if ("0".Equals(p.brand))
            {
                TempData["msg"] = "please Select Brand";
                return RedirectToAction("AddProduct");
            }


            if (ModelState.IsValid)
            {
                // A non-image upload aborts the add, but files saved earlier in this loop remain
                // on disk.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    var f = Request.Files[i];
                    if (string.IsNullOrEmpty(f.FileName))
                    {
                        continue;
                    }
                    // Keeps only the name part, so "C:\pics\a.png" becomes "a.png"; a file with
                    // the same name in ~/Images is overwritten.
                    var fileName = Path.GetFileName(f.FileName);
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(Path.GetExtension(fileName).ToLowerInvariant()))
                    {
                        TempData["msg"] = "please Select a Picture";
                        return RedirectToAction("AddProduct");
                    }
                    f.SaveAs(Path.Combine(Server.MapPath("~/Images/"), fileName));
                    // With several uploads, picture ends up holding the last saved file's name.
                    p.picture = fileName;
                }

                // These three fields are reassigned from the raw posted form values just before
                // saving.
                p.gender = Request.Form["gender"];
                p.category = Request.Form["category"];
                p.brand = Request.Form["brand"];
                db.products.Add(p);
                db.SaveChanges();
                TempData["msg"] = "Product Added";
                return RedirectToAction("AddProduct");

            }
            return View(p);
        }


        //view products
        public ActionResult ViewProduct()
        {
            return View(db.products.ToList());
        }

        // delete id product
        public ActionResult DeleteProduct(int Id = 0)
        {
            // A missing Id defaults to 0, which gives 404 unless a row has key 0.
            product product = db.products.Find(Id);
            if (product == null)
            {
                return HttpNotFound();
            }
            return View(product);
        }



        /// <summary>
        /// ActionName lets this POST share the DeleteProduct URL, while the different C# name
        /// avoids clashing with the GET's signature.
        /// </summary>
        [HttpPost, ActionName("DeleteProduct"), ValidateAntiForgeryToken]
        public ActionResult DeleteConfirmed(int Id)
        {
            product product = db.products.Find(Id);
            if (product == null)
            {
                return HttpNotFound();
            }
            db.products.Remove(product);
            db.SaveChanges();
            TempData["msg"] = "Product Deleted";
            return RedirectToAction("ViewProduct");

        }
        // Delete products end

        //** cleaning up model
        protected override void Dispose(bool disposing)
        {

            // The context is disposed whatever the disposing flag is.
            db.Dispose();
            base.Dispose(disposing);

        }




        // Edit products
        //retrieving data 
        public ActionResult EditProduct(int Id)
        {
            product product = db.products.Find(Id);
            if (product == null)
            {
                return HttpNotFound();
            }
            return View(product);
        }



        //updation data
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult EditProduct(product p)
        {
            if (!ModelState.IsValid)
            {
                return View(p);
            }
            // Marking the entity Modified updates every mapped column from the posted values, so
            // any field missing from the form is saved with its default.
            db.Entry(p).State = EntityState.Modified;
            db.SaveChanges();
            return RedirectToAction("ViewProduct");

        }
    }
}
