/*
 * Entity Framework context that exposes six entity sets. Its connection string is looked up by the
 * name CTutorialEntities4 in configuration.
 */
namespace Tutorial_Site.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class CTutorialEntities4 : DbContext
    {
        public CTutorialEntities4()
            : base("name=CTutorialEntities4")
        {
        }
    
        /// <summary>
        /// Throwing here stops Code First from building the model, so the mapping must come from
        /// the database-first model that the connection string names.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<comment> comments { get; set; }
        public DbSet<video> videos { get; set; }
        public DbSet<answeredQ> answeredQs { get; set; }
        public DbSet<question> questions { get; set; }
        public DbSet<QuestionLike> QuestionLikes { get; set; }
        public DbSet<userInfo> userInfoes { get; set; }
    }
}
