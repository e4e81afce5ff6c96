/*
 * Checks the cart rules through Card. Adding a product whose Id is already present raises that
 * line's quantity, Total sums price times quantity, deleting a product that is not in the cart
 * changes nothing, and Clear empties it.
 */
using MebelSayt.Entity;
using MebelSayt.Models;
using Xunit;

namespace MebelSayt.Tests
{
    public class CardTests
    {
        [Fact]
        public void LinesMergeByProductIdAndTotalSums()
        {
            var card = new Card();
            var sofa = new Product() { Id = 1, Price = 1500 };
            var kitchen = new Product() { Id = 10, Price = 1000 };
            card.AddProduct(sofa, 1);
            card.AddProduct(kitchen, 1);
            card.AddProduct(new Product() { Id = 1, Price = 1500 }, 1);
            Assert.Equal(2, card.CardLines.Count);
            Assert.Equal(2, card.CardLines[0].Quantity);
            // Two sofas at 1500 and one kitchen at 1000 give 2 × 1500 + 1000 = 4000.
            Assert.Equal(4000, card.Total());

            card.DeleteProduct(new Product() { Id = 99 });
            Assert.Equal(4000, card.Total());
            card.DeleteProduct(new Product() { Id = 1 });
            Assert.Equal(1000, card.Total());
            card.Clear();
            Assert.Empty(card.CardLines);
            Assert.Equal(0, card.Total());
        }
    }
}
