/*
 * Entity Framework context exposing brand, product and user sets through the connection string it
 * names.
 */
namespace MvcApplication4.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class fashionEntities5 : DbContext
    {
        /// <summary>
        /// The name= form requires a fashionEntities5 connection string entry in configuration.
        /// </summary>
        public fashionEntities5()
            : base("name=fashionEntities5")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Blocks code-first model building, so the model must come from that connection
            // string's mapping metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<brand> brands { get; set; }
        public DbSet<product> products { get; set; }
        public DbSet<user> users { get; set; }
    }
}
