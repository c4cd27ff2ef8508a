/*
 * Builds a scoped context from a company file for profit split work: it creates an execution
 * context, sets up a default operation tree under a root operation, and stores two lazy profit
 * split values on that tree, which is then returned as the context.
 */
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.BusinessLayer.CoreExtensions;
using VALNEVIK.ARLive.BusinessOperations.Core;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.ARLive.ServiceBridge;
using VALNEVIK.ARLive.Services;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.Utilities.API;
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.BusinessOperations.Catalog;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.CommonLedger
{
    internal class ScopedDictionaryAdapter
    {
        public static IScopedDictionary GetContext(ICompanyFile companyfile)
        {
            var executionContext = ExecutionContextFactory.CreateExecutionContext(companyfile, false);
            var contexttree = new Tree<BusinessOperation>(new RootBusinessOperation());
            contexttree.InitializeDefaultOperationTree(executionContext);
            // Both values are wrapped in Lazy, so each repository query runs only when its value
            // is first read, and both queries reuse the execution context captured above.
            contexttree.SetScopedValue(ScopedValues.ProfitSplitDictionary, new Lazy<IDictionary<int, IProfitSplit>>(() =>
            {
                var repository = new ProfitSplitQueryRepository();
                return repository.GetAll(executionContext);
            }));
            contexttree.SetScopedValue(ScopedValues.ProfitSprit, new Lazy<IProfitSplit>(() =>
            {
                var repository = new ProfitSplitQueryRepository();
                return repository.GetCurrentProfitSplit(executionContext);
            }));

            return contexttree;
        }
    }
}
