using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DravaNia
{
    /**
     * Entita reprezentujici divadlo.
     */
    public class Theatre
    {
        /**
         * Unikatni ID generovane databazi.
         */
        [Key]
        public int TheatreId { get; set; }

        /**
         * Jmeno divadla.
         */
        [Required(ErrorMessage = "Name is required")]
        [MaxLength(200, ErrorMessage = "Maximum length for Name is 200 characters")]
        public string Name { get; set; }
        /**
         * Adresa divadla.
         */
        [MaxLength(200, ErrorMessage = "Maximum length for Address is 200 characters")]
        [MinLength(5, ErrorMessage = "Minimum length is 5 characters.")]
        public string Address { get; set; }

        /**
         * Telefon divadla.
         */
        [MaxLength(15)]
        public string Phone { get; set; }

        /**
         * Kapacita divadla.
         */
        public int Capacity { get; set; }

        /**
         * Reference na vsechna predstaveni v tomto divadle.
         */
        public virtual List<Performance> Performances { get; set; }




    }
}
