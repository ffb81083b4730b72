using System;
using System.Linq;
using System.Text;
using LdtClasses;
using Xunit;

namespace ValteTra.Tests.Ldt
{
    /// <summary>The parser rules the inspector rests on.</summary>
    public class LdtFileTests
    {
        [Fact]
        public void RecordsSplitOnField8000()
        {
            var file = LdtSample.Parse("80008220", "9212LDT1001.02", "80008201", "8310A1", "83114711", "80008221", "810000041");

            Assert.Equal(new[] { "8220", "8201", "8221" }, file.LdtRecords.Select(r => r.Type));
            Assert.Equal(new[] { 2, 3, 2 }, file.LdtRecords.Select(r => r.LdtLines.Count));
            Assert.Equal("A1", file.LdtRecords[1].ExtOrdernum);
            // The last record is finished at the end of the file.
            Assert.Equal("Länge", file.LdtRecords[2].Details.LdtDetails.Single().Name);
            // A line before the first 8000 has no record to go to.
            Assert.Throws<Exception>(() => LdtSample.Parse("9212LDT1001.02", "80008220"));
        }

        [Theory]
        [InlineData("LDT1001.01", "15032024", LdtVersion.Ldt1001_01)]
        [InlineData("LDT1001.02", "15032024", LdtVersion.Ldt1001_02)]
        [InlineData("LDT1014.01", "20240315", LdtVersion.Ldt1014_01)]
        [InlineData("LDT2.0", "15032024", LdtVersion.Unknown)]
        public void VersionFrom9212SetsTheDateOrder(string version, string date, LdtVersion expected)
        {
            var file = LdtSample.Parse("80008220", "9212" + version, "9103" + date, "80008201", "8302" + date, "83031430", "3103" + date);

            Assert.Equal(expected, file.Version);
            Assert.Equal("15.03.2024", file.CreateDate);
            Assert.Equal("15.03.2024 14:30", file.LdtRecords[1].ReportDateTime);
            Assert.Equal(", * 15.03.2024", file.LdtRecords[1].GetPatientInfo);
        }

        [Theory]
        [InlineData("2", "IBM437", "Müller")]
        [InlineData("3", "iso-8859-1", "Müller ¤")]
        [InlineData("4", "iso-8859-15", "Müller €")]
        public void Field9106ChoosesTheCharacterSet(string code, string encoding, string name)
        {
            var file = LdtSample.Parse(Encoding.GetEncoding(encoding), "80008220", "9106" + code, "80008201", "3101" + name);

            Assert.Equal(name, file.LdtRecords[1].GetPatientInfo);
        }

        [Fact]
        public void Each8410OpensOneResultThatTakesTheFieldsAfterIt()
        {
            var record = LdtSample.Parse("80008201", "84201", "8410HB", "842013,5", "8421g/dl", "846012-16", "8470Probe", "8470lipaemisch",
                "8410GLU", "842095", "8480nuechtern").LdtRecords[0];

            Assert.Equal(new[] { "HB", "GLU" }, record.Results.Select(r => r.Shortname));
            Assert.Equal(new object[] { 13.5f, "g/dl", "12-16", "Probe\r\nlipaemisch\r\n", null },
                new object[] { record.Results[0].Value, record.Results[0].Dimension, record.Results[0].Normrange, record.Results[0].Comments, record.Results[0].TextResults });
            Assert.Equal(new object[] { 95f, null, "nuechtern\r\n" },
                new object[] { record.Results[1].Value, record.Results[1].Dimension, record.Results[1].TextResults });
        }
    }
}
