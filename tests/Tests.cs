/*
 * Tests profit splitting over lines for offices 10, 20 and 30, worth 1000 in all. Two splits with
 * different effective dates are used, reached first through a scoped context and then through a
 * company file.
 */
#:package xunit.v3@3.2.2
#:project ../src/CommonLedger.csproj
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.CommonLedger;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.Utilities.Core;
using Xunit;

/// <summary>
/// Amount is redeclared with a setter so the interface's settable Amount can be assigned; a
/// positional record property would be init-only.
/// </summary>
public record Line(int OfficeId, decimal Amount) : IHaveProfitSplit
{
    public decimal Amount { get; set; } = Amount;
}

public class ProfitSplitTests
{
    static readonly ProfitSplit Current = new() { EffectiveDate = new(2024, 1, 1), [10] = 70, [20] = 10, [40] = 20 };
    static readonly ProfitSplit Later = new() { EffectiveDate = new(2030, 1, 1), [10] = 50, [20] = 50 };
    readonly CompanyFile companyFile = new() { ProfitSplits = { [1] = Current, [2] = Later } };
    /// <summary>
    /// xUnit creates a new class instance per test, so each test starts from these amounts.
    /// </summary>
    readonly List<Line> lines = [new(10, 300), new(20, 500), new(30, 200)];

    decimal[] Amounts() => lines.Select(line => line.Amount).ToArray();

    [Fact]
    public void SplitsByTheContext()
    {
        // The values are wrapped in Lazy because ProfitSplitter casts the entries to those exact
        // Lazy types.
        var context = new Tree<object>(new())
        {
            [ScopedValues.ProfitSprit] = new Lazy<IProfitSplit>(Current),
            [ScopedValues.ProfitSplitDictionary] = new Lazy<IDictionary<int, IProfitSplit>>(companyFile.ProfitSplits)
        };
        Assert.True(lines.ApplyProfitSplit(context, 1000, null, ProfitSplitOptions.None));
        // Office 40's share of 20 is not rescaled because None divides by 100, and office 30 has
        // no share.
        Assert.Equal([700m, 100m, 0m], Amounts());
        Assert.True(lines.ApplyProfitSplit(context, 1000, new(2031, 1, 1)));
        Assert.Equal([500m, 500m, 0m], Amounts());
    }

    [Fact]
    public void SplitsByTheCompanyFile()
    {
        Assert.True(lines.ApplyProfitSplit(companyFile));
        // 875 and 125 are 1000 times 70 and 10, divided by 80, the shares present in the lines.
        Assert.Equal([875m, 125m, 0m], Amounts());
        // No split is effective before the earlier effective date, so the call reports false. The
        // amounts from the previous call stay as they were.
        Assert.False(lines.ApplyProfitSplit(companyFile, 1000, new(2023, 1, 1)));
        Assert.Equal([875m, 125m, 0m], Amounts());
    }
}
