/*
 * Describes a furniture item with labelled fields: name, description, price, image path, the two
 * flags IsApproved and IsHome, and its category.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace MebelSayt.Entity
{
    public class Product
    {
        public int Id { get; set; }
        [DisplayName("Mebel Adı")]
        public string Name { get; set; }
        [DisplayName("Acıqlaması")]
        public string Description { get; set; }
        [DisplayName("Qiyməti")]
        public double Price { get; set; }
        [DisplayName("Səkilləri")]
        public string Image { get; set; }
        [DisplayName("Onay")]
        public bool IsApproved { get; set; }
        [DisplayName("Əsas Səyfə")]
        public bool IsHome { get; set; }
        [DisplayName("Kateqoriyası")]
        public int CategoryId { get; set; }
        
        public Category Category { get; set; } // Bir mebel bir categoryde ola bilerki bu bir deyer demekdir  bir Many ucun Categorinin icerisinde list yaziriq
    }
}
