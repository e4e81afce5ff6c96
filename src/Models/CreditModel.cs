/*
 * Holds a one-row summary of a credit for listing: amounts, remaining months, customer name, phone
 * and date, with display labels.
 */
using MebelSayt.Entity;
using System;
using System.ComponentModel;
using System.Web;

namespace MebelSayt.Models
{
    public class CreditModel
    {
        /// <summary>
        /// CreditId carries the Id of the Credit row that the summary describes.
        /// </summary>
        public int CreditId { get; set; }
        public int Total { get; set; }
        [DisplayName("Qalan Borc")]
        public int Remaining { get; set; }
        [DisplayName("Qalan Ay")]
        public int RemainingMonth { get; set; }
        [DisplayName("Ad Soyad")]
        public string FullName { get; set; }
        public string Telefon { get; set; }
        [DisplayName("Tarixi")]
        public DateTime CreditDate { get; set; }
        public bool Payday { get; set; }
    }
}
