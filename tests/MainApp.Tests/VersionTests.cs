/*
 * Checks that Version compares parts numerically and treats missing parts as zero for equality,
 * hashing and the comparison operators, while ToString keeps the text as written.
 */
using System.Linq;
using Xunit;
using Version = MainApp.Models.Version;

namespace MainApp.Tests
{
    public class VersionTests
    {
        [Fact]
        public void PartsCompareNumericallyAndOrderAscending()
        {
            var versions = new[] { "1.10", "2.0.1", "1.9", "1.9.0.5" }.Select(Version.Parse);

            Assert.Equal(new[] { "1.9", "1.9.0.5", "1.10", "2.0.1" }, versions.OrderBy(version => version).Select(version => version.ToString()));
            Assert.True(Version.Parse("1.10") > Version.Parse("1.9"));
            Assert.True(Version.Parse("1.9") < Version.Parse("1.10"));
            Assert.False(Version.Parse("1.9") >= Version.Parse("1.10"));
        }

        [Fact]
        public void MissingPartsCountAsZeroForEqualityHashAndBounds()
        {
            var shortForm = Version.Parse("2.0");
            var longForm = Version.Parse("2.0.0");

            Assert.Equal(shortForm, longForm);
            Assert.Equal(shortForm.GetHashCode(), longForm.GetHashCode());
            Assert.True(shortForm <= longForm && shortForm >= longForm);
            Assert.False(shortForm < longForm);
            Assert.NotEqual(Version.Parse("2.0.1"), shortForm);
            // The text is not normalised: "2.0.0" stays "2.0.0" although it equals "2.0".
            Assert.Equal("2.0.0", longForm.ToString());
        }
    }
}
