/*
 * Fills the shop database with sample data whenever Entity Framework recreates it. Categories are
 * inserted and saved first, and then products that refer to them by numeric CategoryId.
 * Global.asax registers this class for DataContext, separately from the Identity initializer,
 * which targets another context type.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;

namespace MebelSayt.Entity
{
    /// <summary>
    /// DropCreateDatabaseIfModelChanges drops and rebuilds the database when the entity model no
    /// longer matches the stored one. Seed then runs on the empty database, so any data entered
    /// earlier is lost and replaced by these rows.
    /// </summary>
    public class DataInitializer : DropCreateDatabaseIfModelChanges<DataContext>//DropCreateDatabaseIfModelChanges
    {
        protected override void Seed(DataContext context)
        {//Her hansi bir deyisiklik olduqda DataContex-inden gelen Databaseni silib yenisini yaradecaq.
            // The products below use the hardcoded CategoryId values 1, 2, 3 and 5. They therefore
            // rely on these five rows getting identity values 1 to 5 in list order on the fresh
            // database. Category 4 receives no products.
            var Categories = new List<Category>()
            {
                new Category(){Name="Qonaq Dəsti",Description="Qonaq Otağı"},
                new Category(){Name="Yataq Dəsti",Description="Yataq Otağı"},
                new Category(){Name="Mətbəx Mebelləri",Description="Mətbəx"},
                new Category(){Name="Yumuşaq Mebellər",Description="Yumuşaq Mebellər"},
                new Category(){Name="Usağ Otağı",Description="Usağ Otağı"}
            };
            foreach (var item in Categories)
            {
                context.Categories.Add(item);
            }
            // Saving here gives the categories real keys in the database before any product row
            // that refers to them is inserted.
            context.SaveChanges();//db e elave et
            // Twelve products, three for each used category. Eight have IsApproved true and nine
            // have IsHome true, and two products have IsHome true with IsApproved false, for
            // example the third bedroom set. The prices are written as integers but stored in the
            // double Price.
            var products = new List<Product>()
            {
                new Product(){Name="Qırmızı Qonaq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=true,Price=1500,CategoryId=1,Image="/theme/img/slide-4.jpg"},
                new Product(){Name="Qara Qonaq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=true,Price=2500,CategoryId=1,Image="/theme/img/slide-4.jpg"},
                new Product(){Name="Boz Qonaq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=false,IsHome=false,Price=3000,CategoryId=1,Image="/theme/img/slide-4.jpg"},

                 new Product(){Name="Qırmızı Yataq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=true,Price=1500,CategoryId=2,Image="/theme/img/slide-3.jpg"},
                new Product(){Name="Qara Yataq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=true,Price=2500,CategoryId=2,Image="/theme/img/slide-2.jpg"},
                new Product(){Name="Boz Yataq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=false,IsHome=true,Price=2000,CategoryId=2,Image="/theme/img/slide-4.jpg"},

                new Product(){Name="Qırmızı Uşaq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=true,Price=1000,CategoryId=5,Image="/theme/img/slide-1.png"},
                new Product(){Name="Qara Uşaq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=false,Price=1200,CategoryId=5,Image="/theme/img/slide-4.jpg"},
                new Product(){Name="Boz Uşaq Otağı Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=false,IsHome=true,Price=1350,CategoryId=5,Image="/theme/img/slide-2.jpg"},
                
                new Product(){Name="Qırmızı Mətbəx  Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=true,Price=1000,CategoryId=3,Image="/theme/img/slide-3.jpg"},
                new Product(){Name="Qara Mətbəx Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=true,IsHome=true,Price=2700,CategoryId=3,Image="/theme/img/slide-4.jpg"},
                new Product(){Name="Boz Mətbəx Dəsti",Description="Bu qonaq otağı dəstində 2 dənə divan: 1 sadə, 1 dənə L səklində divan, 3 kreslo, 1 jurnalni və birdə TV altı var. Hamısı orjinal keyfiyetli materyallardan hazırlanır.",IsApproved=false,IsHome=false,Price=1350,CategoryId=3,Image="/theme/img/slide-4.jpg"}

            };
            foreach (var item in products)
            {
                context.Products.Add(item);
            }
            // The second save inserts all twelve products in one call.
            context.SaveChanges();
            // Runs the base initializer's Seed after both saves have finished.
            base.Seed(context); //DropCreateDatabaseIfModelChanges modelde deyisiklik olduqda bunu işlədəcək

        }
    }
}
