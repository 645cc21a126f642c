/*
 * Rewrites and reads the slot table; Delete and Insert only stage changes on the context, and
 * Select maps each base item id to its ranges.
 */
namespace Obravel.Probability.DAL.Services;

public class BaseItemSlotService
{
    public static void Delete(ProbabilityContext uow) => uow.BaseItemSlots.RemoveRange(uow.BaseItemSlots);

    public static void Insert(IDictionary<int, List<SlotArea>> dictionary, ProbabilityContext uow) =>
        uow.BaseItemSlots.AddRange(dictionary.SelectMany(p => p.Value.Select(s => new BaseItemSlot { BaseItemId = p.Key, From = s.From, To = s.To })));
}

public class BaseItemProbabilityService
{
    /// <summary>
    /// Grouping runs in memory after loading every row.
    /// </summary>
    public static IDictionary<int, List<SlotArea>> Select(ProbabilityContext uow) =>
        uow.BaseItemSlots.AsEnumerable().GroupBy(s => s.BaseItemId).ToDictionary(g => g.Key, g => g.ToList<SlotArea>());
}
