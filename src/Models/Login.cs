/*
 * Holds the login form fields. Required makes model validation fail when the username or password
 * is missing, while RememberMe is a plain bool that defaults to false.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace MebelSayt.Models
{
    public class Login
    {
        [Required]//Required-Bu onun bosaddim demekdir
        [DisplayName("İstifadəçi adı")]
        public string Username { get; set; }
        [Required]
        [DisplayName("Şifrə")]
        public string Password { get; set; }
        [DisplayName("Meni Xatırla")]
        public bool RememberMe { get; set; }
    }
}
