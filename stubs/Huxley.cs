// Stand-in for the Huxley framework, which can't be had; its company file keeps profit splits in memory.
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;

namespace VALNEVIK.Huxley.API.Entities.ProfitSplit
{
    public interface IProfitSplit : IDictionary<int, decimal>
    {
        DateTime EffectiveDate { get; }
    }

    public interface IHaveProfitSplit
    {
        int OfficeId { get; }
        decimal Amount { get; set; }
    }
}

namespace VALNEVIK.Huxley.API.Core
{
    public interface ICompanyFile
    {
        IDictionary<int, IProfitSplit> ProfitSplits { get; }
    }

    public class CompanyFile : ICompanyFile
    {
        public IDictionary<int, IProfitSplit> ProfitSplits { get; } = new Dictionary<int, IProfitSplit>();
    }

    public class ProfitSplit : Dictionary<int, decimal>, IProfitSplit
    {
        public DateTime EffectiveDate { get; set; }
    }
}

namespace VALNEVIK.Huxley.Utilities.API
{
    public interface IScopedDictionary : IDictionary<object, object>
    {
    }
}

namespace VALNEVIK.Huxley.Utilities.Core
{
    public class Tree<T>(T root) : Dictionary<object, object>, API.IScopedDictionary
    {
        public T Root { get; } = root;

        public void SetScopedValue(object key, object value) => this[key] = value;
    }
}
