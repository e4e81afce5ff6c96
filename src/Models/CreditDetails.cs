/*
 * Flattens a credit sale and its monthly payments into one view shape. CreditDetails repeats the
 * Credit fields but replaces Name and Surname with a single FullName. Line mirrors a CreditLine
 * without the link back to its credit.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace MebelSayt.Models
{
    public class CreditDetails
    {
        public int CreditId { get; set; }
        public string ProductName { get; set; }
        public int Total { get; set; }
        public int Remaining { get; set; }
        public int Payed { get; set; }
        public int Initial { get; set; }
        public DateTime CreditDate { get; set; }
        public string Image { get; set; }
        public int Month { get; set; }
        public int RemainingMonth { get; set; }
        public string FullName { get; set; }
       
        public string Adress1 { get; set; }
       
        public string Sehir { get; set; }
      
        public string Telefon { get; set; }
       
        public string Ekstra { get; set; }
        /// <summary>
        /// Lines holds one entry per monthly payment, in the same role that CreditLines has on
        /// Credit.
        /// </summary>
        public List<Line> Lines { get; set; }
    }
    public class Line
    {
        /// <summary>
        /// MonthlyId carries the payment row's own Id, so a single installment can be identified.
        /// </summary>
        public int MonthlyId { get; set; }
        public DateTime PaymentDate { get; set; }
        public int MonthlyPayment { get; set; }
        public MebelSayt.Entity.EnumCreditState CreditState { get; set; }
    }
    
}
