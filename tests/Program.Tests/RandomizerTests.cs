/*
 * Checks Randomizer's Select overloads against a fixed list. A single pick always comes from the
 * list and a filtered pick only from the matches. An empty list or no match gives 0, the default
 * of int, and a counted pick gives distinct items, capped at the number of matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RandomizerTests
{
    static readonly List<int> s_numbers = new List<int> { 1, 2, 7, 8, 9 };

    [Fact]
    public void SelectOneGivesAnItemOfTheList()
    {
        for(int i = 0; i < 100; i++)
            Assert.Contains(Randomizer.Select(s_numbers), s_numbers);
        Assert.Equal(0, Randomizer.Select(new List<int>()));
    }

    [Fact]
    public void SelectWithAFilterGivesOnlyAMatch()
    {
        for(int i = 0; i < 200; i++)
            Assert.Contains(Randomizer.Select(s_numbers, x => x > 5), new[] { 7, 8, 9 });
        Assert.Equal(0, Randomizer.Select(s_numbers, x => x > 9));

        // Every match is picked alike, from the global generator, so the same seed gives the same picks.
        int[] counts = FilteredPicks(1);
        // 3000 picks over three matches average 1000 each; the range 800 to 1200 allows for
        // chance.
        Assert.All(new[] { 7, 8, 9 }, x => Assert.InRange(counts[x], 800, 1200));
        Assert.Equal(counts, FilteredPicks(1));
    }

    static int[] FilteredPicks(int seed)
    {
        Randomizer.globalRandomGenerator = new Random(seed);
        // Sized 10 so that each picked value, at most 9, indexes its own counter.
        int[] counts = new int[10];
        for(int i = 0; i < 3000; i++)
            counts[Randomizer.Select(s_numbers, x => x > 5)]++;
        return counts;
    }

    [Fact]
    public void SelectCountGivesDistinctItems()
    {
        List<int> three = Randomizer.Select(s_numbers, 3).ToList();
        Assert.Equal(3, three.Distinct().Count());
        Assert.All(three, x => Assert.Contains(x, s_numbers));

        // Asking for 10 items with only three matches gives just those three, in any order.
        List<int> matches = Randomizer.Select(s_numbers, 10, x => x > 5).ToList();
        Assert.Equal(new[] { 7, 8, 9 }, matches.OrderBy(x => x));
    }
}
