using System.Data.Entity;

namespace MebelSayt.Entity
{
    /// <summary>
    /// The catalog and the credits. It has a database of its own ("mebelConnection"), because
    /// DataInitializer drops the whole database when the model changes.
    /// </summary>
    public class DataContext : DbContext
    {
        public DataContext()
            : base("mebelConnection")
        {
        }
        public DbSet<Category> Categories { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<Credit> Credits { get; set; }
        public DbSet<CreditLine> CreditLines { get; set; }
    }
}
