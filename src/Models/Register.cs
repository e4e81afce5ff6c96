/*
 * Holds the sign-up form fields, and all six are required. Model validation also checks the email
 * format and that both password entries match.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace MebelSayt.Models
{
    public class Register
    {
        [Required]
        [DisplayName("Adıniz")]
        public string Name { get; set; }
        [Required]
        [DisplayName("Soyadıniz")]
        public string Surname { get; set; }
        [Required]
        [DisplayName("İstifadəçi adı")]
        public string Username { get; set; }
        /// <summary>
        /// EmailAddress accepts a null value, so Required is what rejects an empty field.
        /// EmailAddress only checks the format of what was typed.
        /// </summary>
        [Required]
        [DisplayName("Email")]
        [EmailAddress(ErrorMessage = "Eposta adresi düzgün deyil")]//Xaricden mesaj
        public string Email { get; set; }
        [Required]
        [DisplayName("Şifrə")]
        public string Password { get; set; }
        /// <summary>
        /// Compare fails validation unless RePassword is exactly equal to Password, and the error
        /// is reported under RePassword with the given message.
        /// </summary>
        [Required]
        [DisplayName("Təkrar şifrə")]
        [Compare("Password",ErrorMessage="Şifrələr uyğun deyil...")]
        public string RePassword { get; set; }
    }
}
