/*
 * User entity whose annotations MVC validation checks, supplying the messages shown for bad input.
 */
namespace MvcApplication4.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    public partial class user
    {
        /// <summary>
        /// Range is inclusive, so 100 passes and 101 fails.
        /// </summary>
        [Required(ErrorMessage = "The ID field is required")]
        [Range(0,100 , ErrorMessage = "This must not be greater than 100")]
        public int Id { get; set; }
        /// <summary>
        /// Used as the label text for this field.
        /// </summary>
        [Display(Name ="Your Name")]
        [Required(ErrorMessage = "This must be Your Name")]
        public string name { get; set; }
        /// <summary>
        /// EmailAddress only checks format; Required catches the empty value.
        /// </summary>
        [Required(ErrorMessage = "Email Address is required")]
        [EmailAddress(ErrorMessage = "This must be a valid email address")]
        public string email { get; set; }
        [Required(ErrorMessage = "The Password field is required")]
        public string password { get; set; }
    }
}
