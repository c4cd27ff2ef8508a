/*
 * Extension methods that run profit split over a list by wrapping it in a ProfitSplitter and
 * returning the result of its Apply call; one overload takes a ready scoped context, the other
 * builds one from a company file.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.Utilities.API;
using System;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.CommonLedger
{
    public static class ProfitSplitExtensions
    {
        public static bool ApplyProfitSplit<T>(this IList<T> list, IScopedDictionary context, decimal? amount = null, DateTime? asOfDate = null, ProfitSplitOptions options = ProfitSplitOptions.OnlyOfficesFromTransaction) where T : class, IHaveProfitSplit
        {
            var splitter = new ProfitSplitter<T>(context, list, options);
            return splitter.Apply(amount, asOfDate);
        }

        /// <summary>
        /// Builds a new context through ScopedDictionaryAdapter on every call, so profit split data
        /// loaded for one call is not shared with the next.
        /// </summary>
        public static bool ApplyProfitSplit<T>(this IList<T> list, ICompanyFile companyfile, decimal? amount = null, DateTime? asOfDate = null, ProfitSplitOptions options = ProfitSplitOptions.OnlyOfficesFromTransaction) where T : class, IHaveProfitSplit
        {
            var splitter = new ProfitSplitter<T>(ScopedDictionaryAdapter.GetContext(companyfile), list, options);
            return splitter.Apply(amount, asOfDate);
        }
    }
}
