/*
 * Checks that the read-only wrapper is a live view of the dictionary it wraps rather than a copy.
 * An entry added afterwards shows up in Count, in the indexer and in ContainsValue.
 */
using System.Collections.Generic;
using Ralsafen.Interfaces.Collections;
using Xunit;

namespace Tests.Interfaces
{
    public class ReadOnlyDictionaryTests
    {
        [Fact]
        public void ShowsLaterChangesOfTheWrappedDictionary()
        {
            var source = new Dictionary<string, int> { ["a"] = 1 };
            var view = new ReadOnlyDictionary<string, int>(source);
            source["b"] = 2;

            Assert.Equal(2, view.Count);
            Assert.Equal(2, view["b"]);
            Assert.True(view.ContainsValue(2));
            // A null key answers false, where Dictionary's own ContainsKey would throw.
            Assert.False(view.ContainsKey(null));
        }
    }
}
