/*
 * Seeds a theatre with two performances on first run, then asks for a title fragment and prints
 * the names of matching performances. It also prints how many performances belong to theatres
 * whose name contains "Mahen". Each method opens and disposes its own context, so no entities are
 * shared between steps. Every context writes its generated SQL to the console, so that log text
 * appears among the prompts and results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.ComponentModel.DataAnnotations;

namespace DravaNia
{
	class Program
	{
		static void Main(string[] args)
		{
			CreateSampleData();
			Console.Write("Zadejte nazev predstaveni: ");
			string q = Console.ReadLine();
   			List<Performance> results = FindPerformanceByName(q);
            Console.WriteLine("Vysledky vyhledavani:");
            foreach (var r in results)
            {
                Console.WriteLine(r.Name);
            }
            Console.ReadKey();
            
			Console.WriteLine("Performances count:");
			Console.WriteLine(CountPerformances("Mahen"));
			Console.ReadKey();
			
		}

        private static void CreateSampleData()
        {
            using (NationatTheatreDBContext db = new NationatTheatreDBContext())
            {
                // Seeding is skipped whenever any theatre row already exists, so later runs keep
                // the same data.
                if (db.Theatres.Any())
                    return;
                
                Theatre t = new Theatre();
                t.Name = "Mahenovo divadlo";
                t.Address = "Malinovského nám. 1";
                t.Phone = "789456123";
                t.Capacity = 350;
                
                db.Theatres.Add(t);
                // The theatre is saved first; both performances then reference the tracked
                // instance through the navigation property.
                db.SaveChanges();
                
                Performance p = new Performance();
                p.Name = "Králova řeč";
                p.Price = 400;
                p.Start = new DateTime(2014, 4, 22);
                p.Theatre = t;
                
                db.Performances.Add(p);
                
                Performance p1 = new Performance();
                p1.Name = "Jak je důležité míti Filipa";
                p1.Price = 350;
                p1.Start = new DateTime(2014, 4, 25);
                p1.Theatre = t;
                
                db.Performances.Add(p1);
                db.SaveChanges();
            }
        }
		
        public static List<Performance> FindPerformanceByName(string substr)
        {
        	List<Performance> performances = null;
        	using (NationatTheatreDBContext ctx = new NationatTheatreDBContext())
   			{
   				// ToList runs the query before the context is disposed; returning the deferred
   				// query instead would fail when enumerated after disposal.
   				performances = ctx.Performances.Where(p => p.Name.Contains(substr)).ToList();
        	}
        	return performances;
        }
        
        private static int CountPerformances(string theatreName)
        {
            int count = 0;
			using (NationatTheatreDBContext db = new NationatTheatreDBContext())
			{
				// A null or empty name counts every performance; otherwise the match is a
				// substring test on the related theatre's name.
				if (string.IsNullOrEmpty(theatreName))
					count = db.Performances.Count();
				else
					count = db.Performances.Count(p => p.Theatre.Name.Contains(theatreName));
			}
			return count;            
        }
	}
	
	public class NationatTheatreDBContext : DbContext
	{
		public System.Data.Entity.DbSet<Theatre> Theatres { get; set; }
		public System.Data.Entity.DbSet<Performance> Performances { get; set; }
		
		public NationatTheatreDBContext()
		{
            // The log delegate is set per instance, so every new context logs its SQL and
            // connection activity.
            this.Database.Log = s => System.Console.WriteLine(s);
        }
	}
}
