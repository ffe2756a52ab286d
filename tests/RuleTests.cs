using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void RemoveVillagerKeepsBelieversAtMostVillagersAndLosesAtZero()
    {
        BaseClass.LOSE = false;
        BaseClass.villagers = 10;
        BaseClass.believers = 8;
        BaseClass.RemoveVillager(4);
        Assert.Equal(6, BaseClass.believers);
        Assert.False(BaseClass.LOSE);
        BaseClass.RemoveVillager(6);
        Assert.Equal(0, BaseClass.believers);
        Assert.True(BaseClass.LOSE);
    }
}
