/*
 * Checks PublisherLib's static instance. Before Init it is a plain PublisherLib with a plain
 * Report and an empty tell-a-friend link. Init installs the given publisher and reporter, and
 * ActivateRating with a scene name reaches the store's override only once per name.
 */
using Xunit;

public class PublisherLibTests
{
    class StoreReport : Report
    {
    }

    class StorePublisher : PublisherLib
    {
        public int ratings;

        public override void ActivateRating()
        {
            ratings++;
        }
    }

    [Fact]
    public void PublisherLibFallsBackUntilInitThenAsksForARatingOnceAScene()
    {
        Assert.Equal(typeof(PublisherLib), PublisherLib.instance.GetType());
        Assert.Equal(typeof(Report), PublisherLib.instance.reporter.GetType());
        Assert.Equal(string.Empty, PublisherLib.instance.GetTellAFriendLink());

        StorePublisher store = new StorePublisher();
        StoreReport report = new StoreReport();
        PublisherLib.Init(store, report);
        Assert.Same(store, PublisherLib.instance);
        Assert.Same(report, PublisherLib.instance.reporter);

        // The repeated "Level1" must not count again, while the new "Level2" raises the count to
        // 2.
        PublisherLib.instance.ActivateRating("Level1");
        PublisherLib.instance.ActivateRating("Level1");
        Assert.Equal(1, store.ratings);
        PublisherLib.instance.ActivateRating("Level2");
        Assert.Equal(2, store.ratings);
    }
}
