/*
 * Tests the static methods of DravaNia.Program by calling them through reflection against a SQLite
 * file that is rebuilt from NationalTheatre.sql before every test. They also check query logging
 * to the console, entity validation on save, and that a second context type reads and writes the
 * same database.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using DravaNia;
using Xunit;

namespace DravaNia.Tests
{
    // One class, so the tests run one after another on their own fresh database file.
    public class ProgramTests
    {
        /// <summary>
        /// Looked up by name in the assembly that holds the context, so Program's members can be
        /// reached even when they are not public.
        /// </summary>
        static readonly Type Program = typeof(NationatTheatreDBContext).Assembly.GetType("DravaNia.Program");

        /// <summary>
        /// xUnit creates a new instance for each test, so this constructor resets the database
        /// before every test.
        /// </summary>
        public ProgramTests()
        {
            // File.Delete does not throw when the file is missing, so the first run also works.
            File.Delete("NationalTheatre.db");
            using (var c = new SQLiteConnection("Data Source=NationalTheatre.db"))
            {
                c.Open();
                new SQLiteCommand(File.ReadAllText("NationalTheatre.sql"), c).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Finds a static method by name, public or not, and returns its result boxed; callers cast
        /// it or compare it as an object.
        /// </summary>
        static object Call(string name, params object[] args) =>
            Program.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void SearchFindsPerformanceByPartOfItsName()
        {
            Call("CreateSampleData");
            var found = (List<Performance>)Call("FindPerformanceByName", "důležité");
            Assert.Equal(new[] { "Jak je důležité míti Filipa" }, found.Select(p => p.Name));
        }

        [Fact]
        public void CountFiltersByTheatreNameAndEmptyNameCountsAll()
        {
            Call("CreateSampleData");
            using (var db = new NationatTheatreDBContext())
            {
                var t = new Theatre { Name = "Národní divadlo", Address = "Ostrovní 1" };
                db.Performances.Add(new Performance { Name = "Prodaná nevěsta", Theatre = t });
                db.SaveChanges();
            }
            // Sample data holds two performances, and one more is added above, so the filter gives
            // 2 and the empty name counts all 3.
            Assert.Equal(2, Call("CountPerformances", "Mahen"));
            Assert.Equal(3, Call("CountPerformances", ""));
        }

        [Fact]
        public void SampleDataIsWrittenOnce()
        {
            Call("CreateSampleData");
            // The second call must add nothing, so the counts stay at 1 theatre and 2
            // performances.
            Call("CreateSampleData");
            using (var db = new NationatTheatreDBContext())
            {
                Assert.Equal(1, db.Theatres.Count());
                Assert.Equal(2, db.Performances.Count());
            }
        }

        [Fact]
        public void QueriesAreEchoedToConsole()
        {
            var original = Console.Out;
            var output = new StringWriter();
            // Output is captured, and the finally block restores the real writer even if the query
            // throws.
            Console.SetOut(output);
            try
            {
                using (var db = new NationatTheatreDBContext())
                    db.Performances.ToList();
            }
            finally
            {
                Console.SetOut(original);
            }
            // The generated SQL must have been written to the console, with the table name in
            // brackets.
            Assert.Contains("FROM [Performances]", output.ToString());
        }

        [Fact]
        public void ModelsContextSharesTheDatabase()
        {
            // This context type comes from another namespace, yet the DravaNia context must read
            // the rows it saves.
            using (var db = new NationalTheatreMVC4.Models.NationatTheatreDBContext())
            {
                var t = new Theatre { Name = "Reduta", Address = "Zelný trh 4" };
                db.Performances.Add(new Performance { Name = "Hamlet", Theatre = t });
                db.SaveChanges();
            }
            using (var db = new NationatTheatreDBContext())
                Assert.Equal("Reduta", db.Performances.Single(p => p.Name == "Hamlet").Theatre.Name);
        }

        [Fact]
        public void InvalidEntitiesAreRefusedOnSave()
        {
            using (var db = new NationatTheatreDBContext())
            {
                // The test expects this address to fail a validation rule on Theatre.
                db.Theatres.Add(new Theatre { Name = "Reduta", Address = "abcd" });
                Assert.Throws<DbEntityValidationException>(() => db.SaveChanges());
            }
            using (var db = new NationatTheatreDBContext())
            {
                // The performance has no Name, so it must be refused.
                db.Performances.Add(new Performance { Theatre = new Theatre { Name = "Reduta", Address = "Zelný trh 4" } });
                Assert.Throws<DbEntityValidationException>(() => db.SaveChanges());
            }
        }
    }
}
