using MebelSayt.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MebelSayt.Models
{
    /// <summary>
    /// Holds the cart lines in memory only. Nothing here writes them to the database.
    /// </summary>
    public class Card//sebetde xususi mehsullar
    {
        //CardLine-->sebetde olan mehsullar
        private List<CardLine> cardLines=new List<CardLine>();//defolt olaraq bir dene olmaz mueyenn edirem
        public List<CardLine> CardLines
        {
            get { return cardLines; }
        }
        public void AddProduct(Product product,int quantity)
        {//sebete mehsul elave eleyir
            // Lines are matched by Product.Id, not by object reference, so a product reloaded from
            // the database still merges into its existing line.
            CardLine line = cardLines.FirstOrDefault(i => i.Product.Id == product.Id);
            //LINk-->var olan satirlarda seçtiklerimni id-leri uygun gelirse onu cartline-a verir xususi deyerine bahiriqla( elece de bele edede qeder silib varsa onda yeni elave ele)
            if (line == null) //sebetde mehsul yoxdusa yeni satir yarat
            {
                cardLines.Add(new CardLine()
                {
                    Product=product,//CardLine-dan
                    Quantity=quantity
                });
            }
            else
            {
                // Adding the same product twice raises its quantity on one line and never creates
                // a second line.
                line.Quantity += quantity;//sebetde eyni mehsuldan var
            }
        }
        /// <summary>
        /// Removes every line for this product whatever its quantity. If the product is not in the
        /// cart, nothing changes.
        /// </summary>
        public void DeleteProduct(Product product)
        {
            //Products sebetden gelir ki ordan sil
            cardLines.RemoveAll(i => i.Product.Id == product.Id);//LINQ-dan
            //burda verdiyim shortri productlarin ici ile gezir eyerki bu shorta uygun gelir onu silir.
        }
        /// <summary>
        /// An empty cart gives 0. Example: 2 × 1500 + 1 × 1000 = 4000.
        /// </summary>
        public double Total()
        {
            return cardLines.Sum(i => (i.Product.Price * i.Quantity));//LINQ-dan sum sebetdeki mehsulun teyin edir
        }
        public void Clear()
        {
            cardLines.Clear();//Sebeti temizliyir
        }
    }
    public class CardLine//her bir satir                           
    {
        public Product Product { get; set; }//Hansi Product-deyse onu secir
        public int Quantity { get; set; }//Nece eded
    }
}
