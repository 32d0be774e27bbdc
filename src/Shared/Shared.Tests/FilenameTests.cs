/*
 * Checks that Filename splits a full path into directory, name and extension, raises one change
 * event per subscribed handler, and joins the parts back. It also checks that the parts are kept
 * as XML attributes across a DataTable round trip.
 */
using System;
using System.IO;
using Shared.File;
using Shared.Table;
using Xunit;

namespace Shared.Tests
{
    public class FilenameTests
    {
        private string fullPathAndName = Path.Combine(Path.GetTempPath(), "shared", "items.xml");

        [Fact]
        public void SplitsFullPathRaisesEventsAndJoinsBack()
        {
            Filename filename = new Filename();
            int raised = 0;
            filename.FullPathAndNameChanged += delegate { raised++; };
            filename.FilenameWithExtensionChanged += delegate { raised++; };

            filename.FullPathAndName = fullPathAndName;

            Assert.Equal(Path.GetDirectoryName(fullPathAndName), filename.Path);
            Assert.Equal("items", filename.FilenameWithoutExtension);
            Assert.Equal(".xml", filename.Extension);
            Assert.Equal(fullPathAndName, filename.FullPathAndName);
            // One assignment raises both FullPathAndNameChanged and FilenameWithExtensionChanged
            // once each.
            Assert.Equal(2, raised);
            // With no directory part, the joined name has no leading separator.
            Assert.Equal("items.xml", new Filename("items.xml").FullPathAndName);
        }

        [Fact]
        public void RoundTripsThroughXmlAsAttributes()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                // The attribute form is checked in the raw text before reading back.
                DataTable.Serialize<Filename>(file, new Filename(fullPathAndName));
                Assert.Contains("Filename=\"items\" Extension=\".xml\"", System.IO.File.ReadAllText(file));

                Filename filename = DataTable.Derialize<Filename>(file);

                Assert.Equal(fullPathAndName, filename.FullPathAndName);

                // A name with two dots must come back unchanged, so the split and the join agree
                // on which part is the extension.
                DataTable.Serialize<Filename>(file, new Filename("items.v2.xml"));
                Assert.Equal("items.v2.xml", DataTable.Derialize<Filename>(file).FullPathAndName);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
