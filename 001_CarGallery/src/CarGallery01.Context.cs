/*
 * Entity Framework context for the database named by the CarGallery01Entities connection string,
 * with sets for the diagram, comment, post and user tables.
 */
namespace CarGallery
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class CarGallery01Entities : DbContext
    {
        public CarGallery01Entities()
            : base("name=CarGallery01Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Stops the model from being built by Code First, so the model must come from the
            // designer mapping.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<sysdiagram> sysdiagrams { get; set; }
        public DbSet<tbl_comments> tbl_comments { get; set; }
        public DbSet<tbl_posts> tbl_posts { get; set; }
        public DbSet<tbl_user> tbl_user { get; set; }
    }
}
