/*
 * Credit holds one credit sale: the product name and image, the money amounts, the term and the
 * remaining months, the start date and the customer's contact fields. CreditLine is one monthly
 * payment row. It is tied to its Credit through CreditId and carries a payment date, an amount and
 * a state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace MebelSayt.Entity
{
    public class Credit
    {
        public int Id { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// Amounts are whole numbers, and nothing in this class ties Remaining, Payed and Initial
        /// to Total.
        /// </summary>
        public int Total { get; set; }
        public int Remaining { get; set; }
        public int Payed { get; set; }
        public int Initial { get; set; }
        public DateTime CreditDate { get; set; }
        public string Image { get; set; }
        public int Month { get; set; }
        public int RemainingMonth { get; set; }
        public string Name { get; set; }
        
        public string Surname { get; set; }
        
        public string Adress1 { get; set; }
       
        public string Sehir { get; set; }
       
        public string Telefon { get; set; }
       
        public string Ekstra { get; set; }


        public List<CreditLine> CreditLines { get; set; }
    }

    public class CreditLine
    {
        public int Id { get; set; }
        public int CreditId { get; set; }//Bele bir Order id
        public DateTime PaymentDate { get; set; }
        public int MonthlyPayment { get; set; }
        public EnumCreditState CreditState { get; set; }
        /// <summary>
        /// Being virtual lets Entity Framework lazy-load the owning Credit, and by naming
        /// convention CreditId is the foreign key behind it.
        /// </summary>
        public virtual Credit Credit { get; set; }
    }
}
