/*
 * Checks the data-annotation rules of the Register, Login and ShippingDetails forms by running
 * Validator the way model binding does, then comparing the failure messages with the expected
 * ones.
 */
using MebelSayt.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Xunit;

namespace MebelSayt.Tests
{
    public class FormTests
    {
        // Validates as MVC's model binding does: every property, each failure with its message.
        private static List<string> Errors(object model)
        {
            var results = new List<ValidationResult>();
            // The final true validates every attribute, not only Required. Without it, the e-mail
            // format and password match errors would not appear.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results.Select(i => i.ErrorMessage).ToList();
        }

        [Fact]
        public void FormsAreCheckedByTheirAnnotations()
        {
            var register = new Register()
            {
                Name = "Orxan", Surname = "Nabiyev", Username = "orxannabiyev", Email = "orxan-mail",
                Password = "parol1", RePassword = "parol2"
            };
            var errors = Errors(register);
            // A malformed address and mismatched passwords give exactly these two errors; every
            // other field passes.
            Assert.Equal(2, errors.Count);
            Assert.Contains("Eposta adresi düzgün deyil", errors);
            Assert.Contains("Şifrələr uyğun deyil...", errors);
            register.Email = "orxan@mail.example";
            register.RePassword = "parol1";
            Assert.Empty(Errors(register));

            // An empty Login gives two errors, and setting Username and Password clears both.
            Assert.Equal(2, Errors(new Login()).Count);
            Assert.Empty(Errors(new Login() { Username = "orxannabiyev", Password = "parol1" }));

            var shipping = new ShippingDetails() { Name = "Orxan", Surname = "Nabiyev", Adress1 = "Nizami 1", Sehir = "Bakı", Telefon = "0500000000" };
            Assert.Empty(Errors(shipping));
            shipping.Telefon = null;
            // With Telefon removed, that field's message is the only error left.
            Assert.Equal(new[] { "Zəhmət olmasa Telefon daxil edin." }, Errors(shipping));
        }
    }
}
