/*
 * Replaces the stored loot-slot probability data and pushes it to a probability cache tagged with
 * a version number, or rebuilds that cache from the rows already stored. UpdateProbability saves
 * the file name, bumps the version and swaps all slot rows in one transaction scope, then sends
 * the dictionary and new version to the cache service. UpdateCache reads the rows and version back
 * and makes the same cache call.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Obravel.Probability.CAL.Services;
using Obravel.Probability.Common.Enums;
using Obravel.Probability.Common.Types;
using Obravel.Probability.DAL;
using Obravel.Probability.DAL.Services;

namespace Obravel.Probability.Logic.Logics
{
    public class ProbabilityLogic
    {
        /// <summary>
        /// Update drop probability of loot items and distribute to all known server
        /// </summary>
        public static void UpdateProbability(IDictionary<int, List<SlotArea>> dictionary, string fileName, out int count)
        {
            //Update to database
            using (var uow = new ProbabilityContext())
            {
                using (var ts = new TransactionScope())
                {
                    try
                    {
                        CustomParameterService.Update(uow, CustomParameterType.LootItemFileName, fileName);

                        // The new version is kept so the cache below is tagged with the number
                        // just saved.
                        var version = CustomParameterService.IncreaseVersion(uow, CustomParameterType.Version);

                        // Old slots are deleted first, so the dictionary replaces them instead of
                        // merging.
                        BaseItemSlotService.Delete(uow);

                        BaseItemSlotService.Insert(dictionary, uow);

                        uow.SaveChanges();

                        // Complete only marks the scope, and the commit happens on dispose, so a
                        // failing cache step after this still leaves the database changes
                        // committed.
                        ts.Complete();

                        //Distribute new cache to all servers
                        if (!BaseItemProbabilityCacheService.UpdateCache(dictionary, version, out count))
                        {
                            throw new Exception("UpdateProbability can not update probability cache");
                        }
                    }
                    catch (Exception)
                    {
                        // Without a prior Complete, disposing rolls the work back; throw keeps the
                        // original exception.
                        ts.Dispose();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Update loot item drop probability of a server without update database
        /// </summary>
        public static bool UpdateCache(out int count)
        {
            //Select loot item from database
            using (var uow = new ProbabilityContext())
            {
                var dictionary = BaseItemProbabilityService.Select(uow);
                var version = CustomParameterService.FirstOrCreate(uow, CustomParameterType.Version);

                // The stored version text must parse as an integer, or int.Parse throws before the
                // cache is touched.
                return BaseItemProbabilityCacheService.UpdateCache(dictionary, int.Parse(version.Value), out count);
            }
        }
    }
}
