/*
 * Holds the delivery form for an order. Each required field has its own error message, which model
 * validation shows when that field is left empty.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace MebelSayt.Models
{
    public class ShippingDetails
    {
        [Required(ErrorMessage="Zəhmət olmasa Ad daxil edin.")]
        public string Name { get; set; }
        [Required(ErrorMessage = "Zəhmət olmasa Soyad daxil edin.")]
        public string Surname { get; set; }
        [Required(ErrorMessage = "Zəhmət olmasa Adress daxil edin.")]
        public string Adress1 { get; set; }
        /// <summary>
        /// Adress2 and Ekstra have no Required attribute, so they may stay empty and validation
        /// still passes.
        /// </summary>
        public string Adress2 { get; set; }
        [Required(ErrorMessage = "Zəhmət olmasa Şəhər daxil edin.")]
        public string Sehir { get; set; }
        [Required(ErrorMessage = "Zəhmət olmasa Telefon daxil edin.")]
        public string Telefon { get; set; }
        public string Ekstra { get; set; }
    }
}
