/*
 * Writes one JSON object holding the version and slot dictionary to the BaseItemProbability key on
 * each Redis server in comma-separated CACHE_SERVERS, defaulting to localhost; true means every
 * server accepted.
 */
using System.Text.Json;
using StackExchange.Redis;

namespace Obravel.Probability.CAL.Services;

public class BaseItemProbabilityCacheService
{
    public static bool UpdateCache(IDictionary<int, List<SlotArea>> dictionary, int version, out int count)
    {
        var servers = (Environment.GetEnvironmentVariable("CACHE_SERVERS") ?? "localhost").Split(',');
        count = servers.Count(server =>
        {
            // With abortConnect=false an unreachable server yields IsConnected false and counts as
            // a failure, instead of throwing.
            using var redis = ConnectionMultiplexer.Connect(server + ",abortConnect=false");
            return redis.IsConnected && redis.GetDatabase().StringSet("BaseItemProbability", JsonSerializer.Serialize(new { version, dictionary }));
        });
        return count == servers.Length;
    }
}
