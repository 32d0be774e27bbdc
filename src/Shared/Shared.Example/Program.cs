/*
 * Demonstrates the shared library on an item table stored in the XML file named by the first
 * argument. It writes three sample items if that file is absent, loads them into ItemTable, looks
 * items up by ID and by name, binds an Item to rows, and splits the file's full path. Loading must
 * come before any lookup or binding, since both read the table's static list.
 */
using System;
using System.Xml.Serialization;
using Shared.Debug;
using Shared.File;
using Shared.Table;

namespace Shared.Example
{
    public class ItemProperty : BaseProperty
    {
        /// <summary>
        /// Written as a Price attribute; when a row lacks it, the field keeps its initializer 0.
        /// </summary>
        [XmlAttribute("Price")]
        public int Price = 0;
    }

    public class ItemTable : Table<ItemProperty>
    {
    }

    public class Item : XMLObject<ItemProperty>
    {
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            Log.AddLog(Console.WriteLine);

            // An existing file is left as it is, so hand edits survive between runs.
            if (!System.IO.File.Exists(args[0]))
            {
                DataTable.Serialize<ItemProperty[]>(args[0], new ItemProperty[]
                {
                    new ItemProperty { ID = 1, Name = "Sword", Price = 100 },
                    new ItemProperty { ID = 2, Name = "Shield", Price = 80 },
                    new ItemProperty { ID = 3, Name = "Potion", Price = 5 }
                });
            }

            ItemTable.DataList = DataTable.Derialize<ItemProperty[]>(args[0]);
            ItemTable.Log();

            ItemProperty byID = ItemTable.GetProperty(2);
            Console.WriteLine("By ID 2 : {0} Price : {1}", byID.Name, byID.Price);
            ItemProperty byName = ItemTable.GetProperty("Potion");
            Console.WriteLine("By Name Potion : ID {0} Price : {1}", byName.ID, byName.Price);

            Item item = new Item();
            item.PropertyID = 1;
            Console.WriteLine("Item bound by ID 1 : {0}", item.Property.Name);
            item.PropertyName = "Shield";
            Console.WriteLine("Item bound by Name Shield : ID {0}", item.Property.ID);

            Filename filename = new Filename(System.IO.Path.GetFullPath(args[0]));
            Console.WriteLine("Path : {0}", filename.Path);
            Console.WriteLine("Filename : {0}", filename.FilenameWithoutExtension);
            Console.WriteLine("Extension : {0}", filename.Extension);
        }
    }
}
