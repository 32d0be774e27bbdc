/*
 * Provides XML persistence and in-memory lookup for records that carry an integer ID and a name.
 * DataTable writes an object to a file and reads objects back from a file, a stream or a byte
 * array, using a reader that ignores DTDs and has no resolver for external resources. Table<T>
 * keeps one static list per record type, filled through DataList, and finds entries by ID or name.
 * XMLObject<T> holds one record and looks it up in the matching Table<T> when its ID or name is
 * set, so that table must be filled first.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using Shared.Debug;

namespace Shared.Table
{
    public class DataTable
    {
        public static void Serialize<T>(string filename, object instance)
        {
            if (instance == null)
            {
                return;
            }

            if (filename.Length == 0)
            {
                return;
            }

            // FileMode.Create replaces an existing file of the same name.
            FileStream file = new FileStream(filename, FileMode.Create);
            if (file == null)
            {
                return;
            }

            StreamWriter writer = new StreamWriter(file);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            serializer.Serialize(file, instance);

            writer.Close();
        }

        private static XmlReader CreateSafeReader(TextReader reader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // Ignoring the DTD and clearing the resolver stops the parser from loading external
            // entities or documents.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            return XmlReader.Create(reader, settings);
        }

        public static T Derialize<T>(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            object instance = serializer.Deserialize(CreateSafeReader(reader));

            reader.Close();

            // Only this stream overload logs the result; the filename overload returns without
            // logging.
            Log.Write(instance);

            return (T)instance;
        }

        public static T Derialize<T>(string filename)
        {
            FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
            if (file == null)
            {
                return default(T);
            }

            StreamReader reader = new StreamReader(file);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            object instance = serializer.Deserialize(CreateSafeReader(reader));

            reader.Close();

            return (T)instance;
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream and reuses the stream overload, so the result is
        /// logged too.
        /// </summary>
        public static T Derialize<T>(byte[] stream)
        {
            MemoryStream memory = new MemoryStream(stream);
            return Derialize<T>(memory);
        }
    }

    public class BaseProperty
    {
        [XmlAttribute("ID")]
        public int ID = 0;

        [XmlAttribute("Name")]
        public string Name = null;
    }

    public abstract class Table<T> where T : BaseProperty
    {
        /// <summary>
        /// Being static in a generic class, each record type such as Table&lt;X&gt; gets its own
        /// list, shared by every user of that type.
        /// </summary>
        static protected List<T> s_table = new List<T>();

        static public T[] DataList
        {
            get { return s_table.ToArray(); }
            // The getter returns a new array and the setter copies into a new list, so resizing
            // either side doesn't change the other; the records themselves are shared.
            set { s_table = new List<T>(value); }
        }

        static public int Count
        {
            get { return s_table.Count; }
        }
        
        static public T GetProperty(int id)
        {
            // Find returns the first match, so with duplicate IDs the earlier entry wins; with no
            // match it returns null, which is logged.
            T instance = s_table.Find
            (
                delegate(T rhs)
                {
                    return rhs.ID == id;
                }
            );

            if (instance == null)
            {
                Shared.Debug.Log.Write("There isn't property of id" + id + " in " + typeof(Table<T>));
                return null;
            }

            return instance;
        }

        static public T GetProperty(string name)
        {
            T instance = s_table.Find
            (
                delegate(T rhs)
                {
                    return (rhs.Name == name);
                }
            );

            if (instance == null)
            {
                Shared.Debug.Log.Write("There isn't property of named " + name + " in " + typeof(Table<T>));
                return null;
            }

            return instance;
        }

        static public void Log()
        {
            foreach (T instance in s_table)
            {
                Shared.Debug.Log.Write(string.Format("ID : {0} Name : {1}", instance.ID, instance.Name));
            }

            Shared.Debug.Log.Write(string.Format("TotalCount : {0}", s_table.Count));
        }
    }

    public abstract class XMLObject<T> where T : BaseProperty
    {
        public T property;

        public int PropertyID
        {
            set
            {
                // Zero and negative IDs are rejected and leave the current property unchanged.
                if(value <= 0)
                {
                    Shared.Debug.Log.Write("Invalid PropertyID..!" + value);
                    return;
                }

                // The table is searched only when nothing is held or the ID differs; an unknown ID
                // sets property to null.
                if( (property == null) || (property.ID != value)) 
                {
                    property = Table<T>.GetProperty(value);
                }
            }
        }

        public string PropertyName
        {
            set
            {
                if(value.Length == 0)
                {
                    Shared.Debug.Log.Write("Invalid PropertyName : " + value);
                    return;
                }

                // Same rule as PropertyID: a lookup only when the name differs, and null when the
                // table has no such name.
                if( (property == null) || (property.Name != value) )
                {
                    property = Table<T>.GetProperty(value);
                }
            }
        }

        public T Property
        {
            get { return property; }
        }
    }
}
