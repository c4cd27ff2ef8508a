/*
 * Finds the profit split in force on a date: the latest split whose effective date is on or before
 * it. The repository applies this to the company file's splits, with today as the date.
 */
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.ARLive.Services;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.ARLive.QueryRepository.Utilities
{
    public static class ProfitSplitQueryExtensions
    {
        /// <summary>
        /// Splits dated after the given date are dropped, and the latest remaining one wins. With
        /// splits effective in 2024 and 2030, a date in 2025 yields the 2024 split. If none
        /// qualifies, MaxBy yields null.
        /// </summary>
        public static IProfitSplit InForceOn(this IEnumerable<IProfitSplit> splits, DateTime date) => splits.Where(split => split.EffectiveDate <= date).MaxBy(split => split.EffectiveDate);
    }
}

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class ProfitSplitQueryRepository
    {
        public IDictionary<int, IProfitSplit> GetAll(ExecutionContext executionContext) => executionContext.CompanyFile.ProfitSplits;

        /// <summary>
        /// DateTime.Today is midnight, so a split whose effective date carries a later time today
        /// does not count yet.
        /// </summary>
        public IProfitSplit GetCurrentProfitSplit(ExecutionContext executionContext) => GetAll(executionContext).Values.InForceOn(DateTime.Today);
    }
}
