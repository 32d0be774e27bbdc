/*
 * Checks that Log.Write reaches each registered logger until that logger is removed, and that
 * registering null does not break writing.
 */
using System.Collections.Generic;
using Shared.Debug;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shared.Tests
{
    public class LogTests
    {
        [Fact]
        public void WritesToEveryLoggerUntilRemoved()
        {
            List<object> first = new List<object>();
            List<object> second = new List<object>();
            Log.AddLog(first.Add);
            Log.AddLog(second.Add);
            Log.AddLog(null);

            Log.Write("one");
            Log.RemoveLog(first.Add);
            Log.Write("two");
            Log.RemoveLog(second.Add);
            Log.Write("three");

            Assert.Equal(new object[] { "one" }, first);
            Assert.Equal(new object[] { "one", "two" }, second);
        }
    }
}
