/*
 * Tests Table lookups by ID and by name, its logging of misses and of its rows, and XMLObject
 * binding through PropertyID and PropertyName. Each test class fills the static DataList of its
 * row type in its constructor, registers a capturing logger there, and removes the logger in
 * Dispose. xUnit builds a new instance per test, so each test starts from the same two rows.
 */
using System;
using System.Collections.Generic;
using Shared.Debug;
using Shared.Table;
using Xunit;

namespace Shared.Tests
{
    public class TableTests : IDisposable
    {
        public class TableRow : BaseProperty
        {
        }

        public class RowTable : Table<TableRow>
        {
        }

        private List<object> logged = new List<object>();

        public TableTests()
        {
            RowTable.DataList = new TableRow[] { new TableRow { ID = 1, Name = "one" }, new TableRow { ID = 2, Name = "two" } };
            Log.AddLog(logged.Add);
        }

        public void Dispose()
        {
            Log.RemoveLog(logged.Add);
        }

        [Fact]
        public void CountsAndLooksUpByIDAndName()
        {
            Assert.Equal(2, RowTable.Count);
            Assert.Equal("two", RowTable.GetProperty(2).Name);
            Assert.Equal(1, RowTable.GetProperty("one").ID);
            Assert.Empty(logged);
        }

        [Fact]
        public void MissingIDOrNameLogsAndReturnsNull()
        {
            Assert.Null(RowTable.GetProperty(3));
            Assert.Null(RowTable.GetProperty("three"));
            // Each miss logs one entry and returns null.
            Assert.Equal(2, logged.Count);
        }

        [Fact]
        public void LogWritesEveryRowAndTheTotal()
        {
            RowTable.Log();

            // One line per row in list order, then the row count.
            Assert.Equal(new object[] { "ID : 1 Name : one", "ID : 2 Name : two", "TotalCount : 2" }, logged);
        }
    }

    public class XMLObjectTests : IDisposable
    {
        public class ObjectRow : BaseProperty
        {
        }

        public class Thing : XMLObject<ObjectRow>
        {
        }

        private List<object> logged = new List<object>();
        private Thing thing = new Thing();

        public XMLObjectTests()
        {
            // XMLObject<ObjectRow> resolves its binding against this static list of
            // Table<ObjectRow>, so no derived table is needed.
            Table<ObjectRow>.DataList = new ObjectRow[] { new ObjectRow { ID = 1, Name = "one" }, new ObjectRow { ID = 2, Name = "two" } };
            Log.AddLog(logged.Add);
        }

        public void Dispose()
        {
            Log.RemoveLog(logged.Add);
        }

        [Fact]
        public void BindsThroughPropertyIDAndPropertyName()
        {
            thing.PropertyID = 1;
            Assert.Equal("one", thing.Property.Name);

            thing.PropertyName = "two";
            Assert.Equal(2, thing.Property.ID);
        }

        [Fact]
        public void InvalidIDOrNameLogsAndKeepsProperty()
        {
            thing.PropertyID = 1;
            thing.PropertyID = 0;
            thing.PropertyName = "";

            // Rejected values log a message and leave the row bound by ID 1 in place.
            Assert.Equal(1, thing.Property.ID);
            Assert.Equal(new object[] { "Invalid PropertyID..!0", "Invalid PropertyName : " }, logged);
        }
    }
}
