/*
 * Round-trips one row through each of t1, t2 and Table1, using three separate contexts so that
 * every read comes from the database. It then deletes the rows with raw SQL.
 */
using System;
using System.Linq;
using BelneLin.js;
using Xunit;

namespace CarGallery.Tests
{
    public class DatabaseEntitiesTests
    {
        [Fact]
        public void RowsOfEverySetAreStoredReadBackAndChanged()
        {
            // Random.Next excludes its upper bound, so id falls between 1000000 and int.MaxValue -
            // 1.
            int id = new Random().Next(1000000, int.MaxValue);
            using (var entities = new DatabaseEntities())
            {
                t1 car = t1.Createt1(id);
                car.title = "Car";
                car.test = "stored";
                entities.AddTot1(car);
                t2 alert = t2.Createt2(id);
                alert.alrt = "Look";
                alert.img_min = "small.jpg";
                entities.AddTot2(alert);
                Table1 name = Table1.CreateTable1(id);
                name.name = "Name";
                entities.AddToTable1(name);
                entities.SaveChanges();
            }

            using (var entities = new DatabaseEntities())
            {
                t1 car = entities.t1.Single(row => row.id == id);
                // img is never set on the t1 row, so it must read back as null.
                Assert.Equal(new[] { "Car", null, "stored" }, new[] { car.title, car.img, car.test });
                t2 alert = entities.t2.Single(row => row.id == id);
                Assert.Equal(new[] { "Look", "small.jpg" }, new[] { alert.alrt, alert.img_min });
                Assert.Equal("Name", entities.Table1.Single(row => row.id == id).name);
                // car was loaded by this context, so SaveChanges writes the change without any Add
                // call.
                car.test = "changed";
                entities.SaveChanges();
            }

            using (var entities = new DatabaseEntities())
            {
                Assert.Equal("changed", entities.t1.Single(row => row.id == id).test);
                foreach (string table in new[] { "t1", "t2", "Table1" })
                {
                    // {0} is passed to the store as a parameter. The table name comes from the
                    // fixed list. If an assert above fails, these rows stay behind.
                    entities.ExecuteStoreCommand("DELETE FROM " + table + " WHERE id = {0}", id);
                }
            }
        }
    }
}
