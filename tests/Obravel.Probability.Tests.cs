/*
 * Runs ProbabilityLogic.UpdateProbability with one slot for base item 101, then UpdateCache, and
 * expects the BaseItemProbability value on localhost Redis to contain that slot's To.
 */
#:package xunit.v3@3.2.2
#:project ../src/Obravel.Probability
#:property PublishAot=false
using Obravel.Probability.Common.Types;
using Obravel.Probability.Logic.Logics;
using StackExchange.Redis;
using Xunit;

public class ProbabilityLogicTests
{
    [Fact]
    public void BothJobsWriteTheSlotsToRedis()
    {
        // A random To keeps data from an earlier run from passing the check.
        var to = Random.Shared.Next();
        ProbabilityLogic.UpdateProbability(new Dictionary<int, List<SlotArea>> { [101] = [new SlotArea { To = to }] }, "loot.xml", out var count);
        Assert.True(ProbabilityLogic.UpdateCache(out count));
        Assert.Contains($"\"To\":{to}", ConnectionMultiplexer.Connect("localhost").GetDatabase().StringGet("BaseItemProbability").ToString());
    }
}
