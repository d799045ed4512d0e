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
    }

    [Fact]
    public void SelectCountGivesDistinctItems()
    {
        List<int> three = Randomizer.Select(s_numbers, 3).ToList();
        Assert.Equal(3, three.Distinct().Count());
        Assert.All(three, x => Assert.Contains(x, s_numbers));

        List<int> matches = Randomizer.Select(s_numbers, 10, x => x > 5).ToList();
        Assert.Equal(new[] { 7, 8, 9 }, matches.OrderBy(x => x));
    }
}
