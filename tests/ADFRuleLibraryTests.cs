using System.Collections.Generic;
using NGADFMachine;
using Xunit;

// ADFRuleMachine and ADFRuleLibrary are singletons whose paths the tests set.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NGADFMachine.Tests
{
    public class ADFRuleLibraryTests
    {
        private static List<ADFRule> Named(params string[] names)
        {
            ADFGlobalData globalData = null;
            List<ADFRule> rules = new List<ADFRule>();
            foreach (string name in names)
            {
                rules.Add(new ADFRule(ref globalData) { Name = name });
            }
            return rules;
        }

        [Fact]
        public void GetNewADFRuleNameProposesAFreeName()
        {
            ADFRuleLibrary library = ADFRuleLibrary.Instance;

            Assert.Equal("New Rule", library.GetNewADFRuleName("  ", Named()));
            Assert.Equal("Scan_2", library.GetNewADFRuleName("Scan", Named("Scan", "Scan_1")));
            Assert.Equal("Scan_1", library.GetNewADFRuleName("Scan_3", Named("Scan", "Scan_3")));
        }
    }
}
