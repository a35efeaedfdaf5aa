/*
 * Checks how JsonValue reads typed values from a server dictionary, with defaults, and encodes a
 * named value as a JSON fragment.
 */
using System.Collections.Generic;
using pot;
using Xunit;

namespace Pot.Tests
{
    public class JsonValueTests
    {
        [Fact]
        public void ReadsServerValuesByTheirRules()
        {
            var json = new Dictionary<string, object> { { "hp", 1234L }, { "rate", 250L }, { "lv", "12.7" }, { "flag", "no" }, { "none", null } };
            Assert.Equal(1234, JsonValue.get<int>(json, "hp", 0));
            // A long read as float is scaled by 1/100: 250 gives 2.5.
            Assert.Equal(2.5f, JsonValue.get<float>(json, "rate", 0f));
            Assert.Equal(12, JsonValue.get<int>(json, "lv", 0));
            Assert.False(JsonValue.get<bool>(json, "flag", true));
            // Null counts as absent: the default comes back.
            Assert.Equal(7, JsonValue.get<int>(json, "none", 7));
            Assert.Equal(9, JsonValue.get<int>(json, "missing", 9));
        }

        [Fact]
        public void EncodesOnlySmallIntegersBare()
        {
            Assert.Equal("\"n\":5", JsonValue.encode("n", 5));
            // A long is quoted even when small; an int stays bare.
            Assert.Equal("\"n\":\"5\"", JsonValue.encode("n", 5L));
            Assert.Equal("\"a\":[1,2]", JsonValue.encode("a", new[] { 1, 2 }));
        }
    }
}
