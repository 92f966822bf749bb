using System;
using System.ComponentModel.DataAnnotations;

namespace DravaNia
{
    //entita reprezentujici predstaveni
    public class Performance
    {
        /**
         * ID predstaveni
         */
        public int PerformanceId { get; set; }

        /**
         * Jmeno predstaveni.
         */
        [MaxLength(250, ErrorMessage = "Maximum length for Name is 200 characters")]
        [Required(ErrorMessage = "Name is required")]
        public string Name { get; set; }
        /**
         * Popis predstaveni
         */
        [MaxLength(500, ErrorMessage = "Maximum length for Description is 200 characters")]
        public string Description { get; set; }

        /**
         * Datum a cas vystoupeni.
         */
        public Nullable<DateTime> Start { get; set; }
        /**
         * Cena vstupu na predstaveni.
         */
        public Nullable<decimal> Price { get; set; }
        /**
         * Cizi klic k id divadla ve kterem predstaveni probehne.
         */
        public int TheatreId { get; set; }
        /**
         * Reference na divadlo.
         */
        public virtual Theatre Theatre { get; set; }




    }
}
