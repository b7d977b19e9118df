/*
 * Inserts one row into each of the three entity sets under one new id and saves them together,
 * then changes a field of the t1 row, then reads back and prints every row with that id. Each step
 * opens its own DatabaseEntities in a using block, so the second and third steps load their rows
 * from the database rather than from objects the first context still tracks.
 */
using System;
using System.Linq;
using BelneLin.js;

namespace BelneLinjs.Example
{
    // Stores a row in each set of DatabaseEntities, reads them back, changes one and saves it.
    public static class Program
    {
        public static void Main()
        {
            int id;
            using (DatabaseEntities entities = new DatabaseEntities())
            {
                // Casting to int? lets Max return null for an empty set instead of throwing. The
                // outer Max skips nulls, and ?? 0 covers all three sets being empty. For example,
                // maxima 4, null and 7 give 7, so id becomes 8 and is unused in all three sets.
                id = new[] { entities.t1.Max(row => (int?)row.id), entities.t2.Max(row => (int?)row.id), entities.Table1.Max(row => (int?)row.id) }.Max() ?? 0;
                id++;

                t1 car = t1.Createt1(id);
                car.title = "Car " + id;
                car.img = "car.jpg";
                car.test = "stored";
                entities.AddTot1(car);

                t2 alert = t2.Createt2(id);
                alert.title = "Alert " + id;
                alert.alrt = "Look";
                alert.img_larg = "large.jpg";
                alert.img_min = "small.jpg";
                entities.AddTot2(alert);

                Table1 name = Table1.CreateTable1(id);
                name.name = "Name " + id;
                entities.AddToTable1(name);

                // One SaveChanges writes all three added rows.
                entities.SaveChanges();
            }

            using (DatabaseEntities entities = new DatabaseEntities())
            {
                // Single throws unless exactly one t1 row has this id.
                entities.t1.Single(row => row.id == id).test = "changed";
                entities.SaveChanges();
            }

            using (DatabaseEntities entities = new DatabaseEntities())
            {
                foreach (t1 row in entities.t1.Where(row => row.id == id))
                {
                    Console.WriteLine("t1: {0} {1} {2} {3}", row.id, row.title, row.img, row.test);
                }
                foreach (t2 row in entities.t2.Where(row => row.id == id))
                {
                    Console.WriteLine("t2: {0} {1} {2} {3} {4}", row.id, row.title, row.alrt, row.img_larg, row.img_min);
                }
                foreach (Table1 row in entities.Table1.Where(row => row.id == id))
                {
                    Console.WriteLine("Table1: {0} {1}", row.id, row.name);
                }
            }
        }
    }
}
