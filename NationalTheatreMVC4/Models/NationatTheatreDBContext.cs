/*
 * Entity Framework context whose two sets let the application query and save theatres and
 * performances.
 */
namespace NationalTheatreMVC4.Models{
    using System.Data.Entity;
    using Theatre = DravaNia.Theatre;

    public class NationatTheatreDBContext : DbContext
    {
        public DbSet<Theatre> Theatres { get; set; }
        public DbSet<DravaNia.Performance> Performances { get; set; }
    }
}
