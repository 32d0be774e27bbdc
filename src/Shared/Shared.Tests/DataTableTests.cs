/*
 * Checks that DataTable round-trips rows through a temporary XML file read three ways: by file
 * name, by stream and by byte array. The stream and byte-array reads log their result, while the
 * file-name read does not. Serialize writes nothing for a null instance or an empty name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Debug;
using Shared.Table;
using Xunit;

namespace Shared.Tests
{
    public class DataTableTests : IDisposable
    {
        public class Row : BaseProperty
        {
        }

        /// <summary>
        /// A fresh GUID name per test instance keeps files apart, and Dispose deletes it.
        /// </summary>
        private string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            System.IO.File.Delete(file);
        }

        [Fact]
        public void ReadsBackFromFileNameStreamAndBytes()
        {
            List<object> logged = new List<object>();
            DataTable.Serialize<Row[]>(file, new Row[] { new Row { ID = 7, Name = "seven" } });

            // Registered only after the file is written, so the list holds only what the three
            // reads log.
            Log.AddLog(logged.Add);
            Row[] fromFile = DataTable.Derialize<Row[]>(file);
            Row[] fromStream = DataTable.Derialize<Row[]>(System.IO.File.OpenRead(file));
            Row[] fromBytes = DataTable.Derialize<Row[]>(System.IO.File.ReadAllBytes(file));
            Log.RemoveLog(logged.Add);

            foreach (Row[] rows in new Row[][] { fromFile, fromStream, fromBytes })
            {
                Assert.Equal(7, Assert.Single(rows).ID);
                Assert.Equal("seven", rows[0].Name);
            }
            Assert.Equal(new object[] { fromStream, fromBytes }, logged);
        }

        [Fact]
        public void SerializeWritesNothingForNullInstanceOrEmptyName()
        {
            DataTable.Serialize<Row>(file, null);
            DataTable.Serialize<Row>("", new Row());

            Assert.False(System.IO.File.Exists(file));
        }
    }
}
