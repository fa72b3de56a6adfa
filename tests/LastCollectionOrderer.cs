using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Tests.LastCollectionOrderer", "Tests")]

namespace Tests
{
    /// <summary>Runs the test classes by name, GallaRex's last: the main program leaves threads and windows behind in this process that its own process would end.</summary>
    public class LastCollectionOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.Contains("GallaRex")).ThenBy(c => c.DisplayName);
        }
    }
}
