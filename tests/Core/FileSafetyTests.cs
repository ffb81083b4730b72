using System;
using System.IO;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using Xunit;

namespace ValteTra.Tests.Core
{
    /// <summary>Rules that keep files from being deleted or lost.</summary>
    public class FileSafetyTests
    {
        /// <summary>The start empties the order-entry hot folder only where IsValidPath allows it.</summary>
        [Fact]
        public void ADeniedFolderStaysDeniedWithATrailingSeparatorOrInOtherCase()
        {
            var documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            Assert.False(MDirectories.IsValidPath(documents).pathAllowed);
            Assert.False(MDirectories.IsValidPath(documents + "/").pathAllowed);
            Assert.False(MDirectories.IsValidPath(documents.ToUpperInvariant()).pathAllowed);
            Assert.True(MDirectories.IsValidPath(Path.Combine(documents, "auftraege")).pathAllowed);
        }

        /// <summary>The export queue writes its files with SerializeObject and reports a failure as Failed.</summary>
        [Fact]
        public void AQueueFileThatCannotBeWrittenIsAnError()
        {
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "OutExp###1###1###.dls");

            Assert.Throws<DirectoryNotFoundException>(() => Serializer.SerializeObject(missing, new FileList()));
        }
    }
}
