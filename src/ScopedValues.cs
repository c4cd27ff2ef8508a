/*
 * Keys for the profit split data that ProfitSplitter reads from its context.
 */
namespace VALNEVIK.ARLive.API
{
    public enum ScopedValues
    {
        ProfitSplitDictionary,
        ProfitSprit
    }
}
