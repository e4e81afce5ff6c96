/*
 * Describes a furniture category with a labelled name and description. Products is the collection
 * side of the relation: each Product points back to its category through CategoryId.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Web;

namespace MebelSayt.Entity
{
    public class Category
    {
        public int Id { get; set; }
        [DisplayName("Kateqoriya Adı")]
        public string Name { get; set; }
        [DisplayName("Açıqlama")]
        public string Description { get; set; }
        public List<Product> Products { get; set; } // bir categoegry cox mebeli ele bilerki Bir De Many elaqe 
    }
}
