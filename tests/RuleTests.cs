/*
 * Checks game rules kept in static fields of BaseClass and the event classes, so each test sets
 * the statics it reads before acting. Some tests load DemoScene through JobTests and fetch event
 * components by object name with Part, then assert on the statics those components change.
 */
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The rules that the jobs rest on, where the job tests do not already pass through them.
/// </summary>
public class RuleTests
{
    [Fact]
    public void RemoveVillagerKeepsBelieversAtMostVillagersAndLosesAtZero()
    {
        BaseClass.LOSE = false;
        BaseClass.villagers = 10;
        BaseClass.believers = 8;
        // Removing 4 of 10 villagers leaves 6, so believers drop from 8 to 6 to stay at most
        // villagers; the next removal reaches zero and sets LOSE.
        BaseClass.RemoveVillager(4);
        Assert.Equal(6, BaseClass.believers);
        Assert.False(BaseClass.LOSE);
        BaseClass.RemoveVillager(6);
        Assert.Equal(0, BaseClass.believers);
        Assert.True(BaseClass.LOSE);
    }

    [Fact]
    public void ClearingEachDisasterGivesItsBelievers()
    {
        JobTests.Load("DemoScene");
        // Believers start at zero so the sum below counts only the rewards. Each sustain is set to
        // the amount then decreased, so every event clears exactly once.
        BaseClass.believers = 0;
        BlizzardStormEvent.sustain = 1;
        JobTests.Part<BlizzardStormEvent>("Blizzard").DecreaseSustain(1);
        HungerEvent.sustain = 1;
        JobTests.Part<HungerEvent>("Hunger").DecreaseSustain(1);
        EarthQuakeEvent.sustain = 1;
        JobTests.Part<EarthQuakeEvent>("Earthquake").DecreaseSustain(1);
        HereticsOfArcaEvent.sustain = 2;
        JobTests.Part<HereticsOfArcaEvent>("Heretics").DecreaseSustain(2);
        DemonEvent.sustain = 2;
        JobTests.Part<DemonEvent>("Demons").DecreaseSustain(2);
        VampireHauntEvent.sustain = 3;
        JobTests.Part<VampireHauntEvent>("Vampires").DecreaseSustain(3);
        SwarmOfLocustEvent.sustain = 1;
        JobTests.Part<SwarmOfLocustEvent>("Locust").DecreaseSustain(1);
        // The reward per event, in call order, sums to 12.
        Assert.Equal(1 + 3 + 1 + 1 + 2 + 1 + 3, BaseClass.believers);
    }

    [Fact]
    public void DemonsGrowLocustsHalveTheVillageOnTheirThirdDayAndVampiresMultiply()
    {
        JobTests.Load("DemoScene");
        DemonEvent demons = JobTests.Part<DemonEvent>("Demons");
        demons.Generate();
        demons.ApplyDamage();
        demons.ApplyDamage();
        // Believers start at 15 after the load; the two days of demons cost 1 then 2, while
        // sustain grows to 3.
        Assert.Equal(15 - 1 - 2, BaseClass.believers);
        Assert.Equal(3, DemonEvent.sustain);

        SwarmOfLocustEvent locust = JobTests.Part<SwarmOfLocustEvent>("Locust");
        locust.Generate();
        locust.ApplyDamage();
        locust.ApplyDamage();
        Assert.Equal(25, BaseClass.villagers);
        locust.ApplyDamage();
        // Villagers hold at 25 for two days, then the third day takes them to 13 and ends the
        // swarm.
        Assert.Equal(13, BaseClass.villagers);
        Assert.Equal(0, SwarmOfLocustEvent.sustain);
        Assert.Equal(12 - 3, BaseClass.believers);

        VampireHauntEvent vampires = JobTests.Part<VampireHauntEvent>("Vampires");
        VampireHauntEvent.sustain = 2;
        vampires.ApplyDamage(1);
        Assert.InRange(VampireHauntEvent.sustain, 3, 4);
        // Villagers fall by exactly what sustain grew above 2.
        Assert.Equal(13 - (VampireHauntEvent.sustain - 2), BaseClass.villagers);
        vampires.ApplyDamage(0);
        Assert.Equal(0, VampireHauntEvent.sustain);
    }

    [Fact]
    public void EventsArePeacefulFromDayFiveToFourteenButTheFifthAndOneOfSixFromDayThirtyFive()
    {
        BaseClass.day = 14;
        // Day 14 and day 5 give fixed results, and day 35 a random one from 1 to 6.
        Assert.Equal(0, GenerateNewEvent.GetNewEvent());
        BaseClass.day = 5;
        Assert.Equal(7, GenerateNewEvent.GetNewEvent());
        BaseClass.day = 35;
        Assert.InRange(GenerateNewEvent.GetNewEvent(), 1, 6);
    }
}
