/*
 * Performance entity with validation attributes on its text fields, where Name is required; each
 * performance links to one theatre through TheatreId and its navigation property.
 */
namespace NationalTheatreMVC4.Models{
    using System;
    using Theatre = DravaNia.Theatre;

    public class Performance
    {
         public int PerformanceId { get; set; }

         [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Name is required")]
         [System.ComponentModel.DataAnnotations.MaxLength(250, ErrorMessage = "Maximum length for Name is 200 characters")]
         public string Name { get; set; }

         [System.ComponentModel.DataAnnotations.MaxLength(500, ErrorMessage = "Maximum length for Description is 200 characters")]
         public string Description { get; set; }

         /// <summary>
         /// Start and Price are nullable, so a performance may lack either value.
         /// </summary>
         public Nullable<System.DateTime> Start { get; set; }

         public Nullable<decimal> Price { get; set; }

         public int TheatreId { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework can lazily load the related theatre.
        /// </summary>
        public virtual Theatre Theatre { get; set; }
     }
 }
