/*
 * Entity of the context's brands set, holding a brand's picture, category and name without
 * validation.
 */
namespace MvcApplication4.Models
{
    public partial class brand
    {
        public int Id { get; set; }
        public string picture { get; set; }
        public string category { get; set; }
        public string brandName { get; set; }
    
    }
}
