/*
 * Registers a global filter so unhandled exceptions in any MVC action render an error view.
 */
using System.Web;
using System.Web.Mvc;

namespace MvcApplication4
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
