/*
 * Checks the ForEach extension: it runs the action on each item of a lazy sequence in order, and
 * does nothing for a null sequence.
 */
using Gem2Go.Contracts.Extensions;
using Xunit;

namespace Gem2Go.Tests;

public class ContractsTests
{
    [Fact]
    public void ForEachRunsTheActionOnceAnItemAndSkipsANullSequence()
    {
        var seen = new List<int>();
        new[] { 1, 2, 3 }.Select(i => i * 2).ForEach(seen.Add);
        Assert.Equal(new[] { 2, 4, 6 }, seen);
        ((IEnumerable<int>)null).ForEach(seen.Add);
        Assert.Equal(3, seen.Count);
    }
}
