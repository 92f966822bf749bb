using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using DravaNia;
using Xunit;

namespace DravaNia.Tests
{
    public class ProgramTests
    {
        static readonly System.Type Program = typeof(NationatTheatreDBContext).Assembly.GetType("DravaNia.Program");

        public ProgramTests()
        {
            File.Delete("NationalTheatre.db");
            using (var c = new SQLiteConnection("Data Source=NationalTheatre.db"))
            {
                c.Open();
                new SQLiteCommand(File.ReadAllText("NationalTheatre.sql"), c).ExecuteNonQuery();
            }
        }

        static object Call(string name, params object[] args) =>
            Program.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void SearchFindsPerformanceByPartOfItsName()
        {
            using (var db = new NationatTheatreDBContext())
            {
                var t = new Theatre { Name = "Mahenovo divadlo", Address = "Malinovského nám. 1" };
                db.Performances.Add(new Performance { Name = "Jak je důležité míti Filipa", Theatre = t });
                db.Performances.Add(new Performance { Name = "Králova řeč", Theatre = t });
                db.SaveChanges();
            }
            var found = (List<Performance>)Call("FindPerformanceByName", "důležité");
            Assert.Equal(new[] { "Jak je důležité míti Filipa" }, found.Select(p => p.Name));
        }
    }
}
