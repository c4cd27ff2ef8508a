/*
 * Links a company file to the business operation tree. ExecutionContext pairs an ICompanyFile with
 * a read-only flag, the factory builds one, and InitializeDefaultOperationTree assigns it to the
 * tree's root operation.
 */
using VALNEVIK.ARLive.BusinessOperations.Core;
using VALNEVIK.ARLive.Services;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.Services
{
    public record ExecutionContext(ICompanyFile CompanyFile, bool ReadOnly);
}

namespace VALNEVIK.ARLive.ServiceBridge
{
    public static class ExecutionContextFactory
    {
        public static ExecutionContext CreateExecutionContext(ICompanyFile companyFile, bool readOnly) => new(companyFile, readOnly);
    }
}

namespace VALNEVIK.ARLive.BusinessOperations.Core
{
    public abstract class BusinessOperation
    {
        /// <summary>
        /// Null until something assigns it.
        /// </summary>
        public ExecutionContext ExecutionContext { get; set; }
    }
}

namespace VALNEVIK.ARLive.BusinessOperations.Catalog
{
    public class RootBusinessOperation : BusinessOperation
    {
    }
}

namespace VALNEVIK.ARLive.BusinessLayer.CoreExtensions
{
    public static class OperationTreeExtensions
    {
        /// <summary>
        /// Only the root node is given the context here; a tree with a null Root throws
        /// NullReferenceException.
        /// </summary>
        public static void InitializeDefaultOperationTree(this Tree<BusinessOperation> tree, ExecutionContext executionContext) => tree.Root.ExecutionContext = executionContext;
    }
}
