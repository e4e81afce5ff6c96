/*
 * Runs the catalog against a real database through DataContext and DataInitializer. Each test
 * starts with the database deleted, so its first context recreates and seeds it. One test checks
 * the seeded categories and products, and checks that a forced second initialization keeps added
 * data without seeding again. The other checks that a credit and its monthly lines come back as
 * they were stored.
 */
using MebelSayt.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Xunit;

namespace MebelSayt.Tests
{
    public class CatalogTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test begins by deleting the
        /// database. The next DataContext then recreates and seeds it through the initializer set
        /// here.
        /// </summary>
        public CatalogTests()
        {
            Database.SetInitializer(new DataInitializer());
            using (var context = new DataContext())
            {
                context.Database.Delete();
            }
        }

        [Fact]
        public void FirstUseSeedsTheCatalogOnce()
        {
            using (var context = new DataContext())
            {
                var categories = context.Categories.OrderBy(i => i.Id).ToList();
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, categories.Select(i => i.Id));
                Assert.Equal(new[] { "Qonaq Dəsti", "Yataq Dəsti", "Mətbəx Mebelləri", "Yumuşaq Mebellər", "Usağ Otağı" }, categories.Select(i => i.Name));
                var products = context.Products.ToList();
                // The twelve products are three for each of four families, found by a word in the
                // product name; category 4 is expected to have none.
                Assert.Equal(12, products.Count);
                foreach (var family in new Dictionary<string, int>() { { "Qonaq", 1 }, { "Yataq", 2 }, { "Mətbəx", 3 }, { "Uşaq", 5 } })
                {
                    Assert.Equal(new[] { family.Value, family.Value, family.Value }, products.Where(p => p.Name.Contains(family.Key)).Select(p => p.CategoryId));
                }
                Assert.DoesNotContain(products, p => p.CategoryId == 4);

                context.Credits.Add(new Credit() { ProductName = "Qara Mətbəx Dəsti", CreditDate = DateTime.Today });
                context.SaveChanges();
            }
            using (var context = new DataContext())
            {
                // Forcing initialization again, with the model unchanged, must neither drop the
                // credit just added nor add the categories a second time.
                context.Database.Initialize(force: true);
                Assert.Equal(1, context.Credits.Count());
                Assert.Equal(5, context.Categories.Count());
            }
        }

        [Fact]
        public void CreditLinesAreStoredWithTheirCredit()
        {
            int id;
            using (var context = new DataContext())
            {
                var credit = new Credit()
                {
                    ProductName = "Qara Mətbəx Dəsti", Total = 2700, Initial = 700, Remaining = 2000, Month = 2, RemainingMonth = 2,
                    CreditDate = new DateTime(2026, 12, 1), Name = "Orxan", Surname = "Nabiyev", Telefon = "0500000000",
                    CreditLines = new List<CreditLine>()
                    {
                        new CreditLine() { PaymentDate = new DateTime(2027, 1, 1), MonthlyPayment = 1200, CreditState = EnumCreditState.Payed },
                        new CreditLine() { PaymentDate = new DateTime(2027, 2, 1), MonthlyPayment = 800, CreditState = EnumCreditState.Waiting }
                    }
                };
                context.Credits.Add(credit);
                context.SaveChanges();
                // Id is not set by hand, so the value read here is the key that SaveChanges
                // brought back from the database.
                id = credit.Id;
            }
            using (var context = new DataContext())
            {
                // Include loads the lines with the credit. The lines are then sorted by
                // PaymentDate, because the query sets no order on them.
                var credit = context.Credits.Include(i => i.CreditLines).Single(i => i.Id == id);
                Assert.Equal("Orxan", credit.Name);
                Assert.Equal(new DateTime(2026, 12, 1), credit.CreditDate);
                var lines = credit.CreditLines.OrderBy(i => i.PaymentDate).ToList();
                // CreditId was never set on the lines: saving them inside the credit's collection
                // gives each one the credit's key.
                Assert.Equal(new[] { id, id }, lines.Select(i => i.CreditId));
                Assert.Equal(new[] { 1200, 800 }, lines.Select(i => i.MonthlyPayment));
                Assert.Equal(new[] { EnumCreditState.Payed, EnumCreditState.Waiting }, lines.Select(i => i.CreditState).ToArray());
                Assert.Equal(new DateTime(2027, 2, 1), lines[1].PaymentDate);
            }
        }
    }
}
