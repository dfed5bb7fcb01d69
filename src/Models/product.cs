/*
 * Product entity; MVC validation reports an empty brand with the message on its Required
 * attribute.
 */
namespace MvcApplication4.Models
{
    using System.ComponentModel.DataAnnotations;
    public partial class product
    {
        public int Id { get; set; }
        public string gender { get; set; }
        public string category { get; set; }
        [Required(ErrorMessage = "please Select Brand")]
        public string brand { get; set; }
        public string picture { get; set; }
    
    }
}
