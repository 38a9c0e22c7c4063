using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("ZenvolixTests.ByName", "ZenvolixTests")]
[assembly: TestCaseOrderer("ZenvolixTests.ByName", "ZenvolixTests")]

namespace ZenvolixTests
{
    /// <summary>
    /// Runs the test classes and their tests in name order, the same on every machine (xunit's
    /// own order follows the checkout's path): the program's models are single instances that
    /// all tests of a run share.
    /// </summary>
    public class ByName : ITestCollectionOrderer, ITestCaseOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName, StringComparer.Ordinal);
        }

        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(testCase => testCase.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }
}
