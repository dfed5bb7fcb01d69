/*
 * Defines the Web API route table that maps api URLs to API controllers.
 */
using System.Web.Http;

namespace MvcApplication4
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // For example, api/products/5 selects ProductsController with id 5, and api/products
            // works with no id.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
