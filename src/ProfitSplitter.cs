/*
 * Spreads an amount over a list of lines by office, using the profit split in force. The split
 * comes from lazily loaded values in a scoped context. Apply returns false and leaves every line
 * untouched when there is nothing to split.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.Utilities.API;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.ARLive.CommonLedger
{
    public enum ProfitSplitOptions
    {
        None,
        OnlyOfficesFromTransaction
    }

    public class ProfitSplitter<T>(IScopedDictionary context, IList<T> list, ProfitSplitOptions options) where T : class, IHaveProfitSplit
    {
        public bool Apply(decimal? amount, DateTime? asOfDate)
        {
            // Each context entry must hold a Lazy of exactly this type, or the cast throws.
            var split = asOfDate == null
                ? ((Lazy<IProfitSplit>)context[ScopedValues.ProfitSprit]).Value
                : ((Lazy<IDictionary<int, IProfitSplit>>)context[ScopedValues.ProfitSplitDictionary]).Value.Values.InForceOn(asOfDate.Value);
            var total = amount ?? list.Sum(line => line.Amount);
            // This sums the shares of the split's offices that appear on at least one line. A null
            // split gives 0.
            var inTransaction = split?.Where(office => list.Any(line => line.OfficeId == office.Key)).Sum(office => office.Value) ?? 0;
            if (total == 0 || inTransaction == 0)
                return false;
            // Take shares of 70, 10 and 20 where only offices 10 and 20 have lines, so 80 is in
            // the transaction. For 1000, None divides by 100 and gives 700 and 100. The other
            // option divides by 80 and gives 875 and 125.
            var percent = options == ProfitSplitOptions.None ? 100 : inTransaction;
            foreach (var line in list)
                line.Amount = split.TryGetValue(line.OfficeId, out var share) ? Math.Round(total * share / percent, 2) : 0;
            return true;
        }
    }
}
