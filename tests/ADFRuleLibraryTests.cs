/*
 * Exercises rule naming, saving, loading, importing, exporting and deleting through the
 * ADFRuleMachine and ADFRuleLibrary singletons. Rule lists come from parsing the shared sample
 * buffer in ADFRuleMachineTests and renaming clones of its rules. They are compared by their name
 * lists and by the buffer text BufferOf writes for them. Because the machine's library path is
 * shared state, each test sets it through Library or directly before use, inside a temporary
 * folder that Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NGADFMachine;
using NGSolutionGlobals;
using Xunit;

// ADFRuleMachine and ADFRuleLibrary are singletons whose paths the tests set.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NGADFMachine.Tests
{
    public class ADFRuleLibraryTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty folder and
        /// files never carry over between tests.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("adflib").FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The sample buffer's rules, repeated as needed, under the given names
        /// </summary>
        private static List<ADFRule> Rules(params string[] names)
        {
            ADFGlobalData globalData = ADFRuleMachineTests.Initialise();
            // Flattens every parsed set's rules in set order; the sample buffer yields three
            // rules, two from set 0 and one from set 2.
            List<ADFRule> parsed = ADFRuleMachine.Instance.GetADFRuleSets(ADFRuleMachineTests.Buffer, ref globalData)
                .Values.SelectMany(s => s.Rules).ToList();
            List<ADFRule> rules = new List<ADFRule>();
            for (int i = 0; i < names.Length; i++)
            {
                // Names cycle over the parsed rules, so with three parsed rules name index 4
                // reuses parsed[1]; Rules() with no names returns an empty list.
                ADFRule rule = parsed[i % parsed.Count].Clone();
                // The name is set on the Clone() result, not on the parsed rule itself.
                rule.Name = names[i];
                rules.Add(rule);
            }
            return rules;
        }

        private static string BufferOf(List<ADFRule> rules)
        {
            // Reads rules[0], so the list must be non-empty or this throws
            // ArgumentOutOfRangeException.
            ADFGlobalData globalData = rules[0].GlobalData;
            // Wrapping the list as set 0 lets two rule lists be compared as one buffer string.
            ADFRuleSet ruleSet = new ADFRuleSet(0, "Default", ref globalData) { Rules = rules };
            return ADFRuleMachine.Instance.GetADFBuffer(new Dictionary<int, ADFRuleSet> { { 0, ruleSet } },
                GlobalEnumerations.ADFBufferType.WithSpaces);
        }

        private string Library(params string[] names)
        {
            // Repointing the singleton here is what later GetADFRuleLibrary, ImportFromFile and
            // DeleteRuleFromLibrary calls act on.
            ADFRuleMachine.Instance.ADFLibraryPath = Path.Combine(folder, "ADF_RULE_LIBRARY.ADFLIB");
            Assert.True(ADFRuleMachine.Instance.SaveRuleToLibrary(Rules(names)));
            return ADFRuleMachine.Instance.ADFLibraryPath;
        }

        private static IEnumerable<string> Names(List<ADFRule> rules)
        {
            return rules.Select(r => r.Name);
        }

        [Fact]
        public void GetNewADFRuleNameProposesAFreeName()
        {
            ADFRuleLibrary library = ADFRuleLibrary.Instance;

            // A blank name is expected to fall back to "New Rule".
            Assert.Equal("New Rule", library.GetNewADFRuleName("  ", Rules()));
            Assert.Equal("Scan_2", library.GetNewADFRuleName("Scan", Rules("Scan", "Scan_1")));
            // "Scan_3" is taken, and the expected answer is "Scan_1" rather than "Scan_4", so the
            // lowest free suffix on the base name is wanted.
            Assert.Equal("Scan_1", library.GetNewADFRuleName("Scan_3", Rules("Scan", "Scan_3")));
        }

        [Fact]
        public void SavedRulesLoadBackWithNamesCriteriaAndActions()
        {
            string path = Library("One", "Two", "Three");

            List<ADFRule> loaded = ADFRuleMachine.Instance.GetADFRuleLibrary();

            Assert.Equal(new[] { "One", "Two", "Three" }, Names(loaded));
            // The loaded rules must write the same buffer as freshly built rules under the same
            // names, so the criteria and actions survived the save.
            Assert.Equal(BufferOf(Rules("One", "Two", "Three")), BufferOf(loaded));
            Assert.Equal(Names(loaded), Names(ADFRuleLibrary.Instance.GetADFRuleLibrary(path)));
        }

        [Fact]
        public void GetADFRuleLibraryNamesTheRulesAndRejectsABadFile()
        {
            string path = Path.Combine(folder, "hand.ADFLIB");
            File.WriteAllText(path, "<ADFRuleLibrary version=\"1.0\"><library version=\"2.0\"><adf-buffer>" + ADFRuleMachineTests.Buffer
                + "</adf-buffer><rule-names><rule-name>One</rule-name></rule-names></library></ADFRuleLibrary>");
            // The file carries a single rule-name, yet two rules are expected back; the one
            // without a name comes back as "Untitled".
            Assert.Equal(new[] { "One", "Untitled" }, Names(ADFRuleLibrary.Instance.GetADFRuleLibrary(path)));

            // A wrong root element, a bare root with no library, and a deleted file must each
            // raise ADFRuleLibraryLoadingFailedException.
            File.WriteAllText(path, "<RuleLibrary version=\"1.0\" />");
            Assert.Throws<ADFRuleLibraryLoadingFailedException>(() => ADFRuleLibrary.Instance.GetADFRuleLibrary(path));
            File.WriteAllText(path, "<ADFRuleLibrary version=\"2.0\" />");
            Assert.Throws<ADFRuleLibraryLoadingFailedException>(() => ADFRuleLibrary.Instance.GetADFRuleLibrary(path));
            File.Delete(path);
            Assert.Throws<ADFRuleLibraryLoadingFailedException>(() => ADFRuleLibrary.Instance.GetADFRuleLibrary(path));
        }

        [Fact]
        public void ImportFromFileOverwritesOrRenames()
        {
            string import = Path.Combine(folder, "import.ADFLIB");
            // "x" copies the buffer's first rule and "One" its second. The library's own "One"
            // copies the first, so the two "One" rules write different buffers.
            List<ADFRule> imported = Rules("x", "One");
            ADFRuleMachine.Instance.ExportToFile(imported, import);
            string importedBuffer = BufferOf(imported.Skip(1).ToList());

            Library("One", "Two");
            Assert.True(ADFRuleMachine.Instance.ImportFromFile(import, true));
            List<ADFRule> overwritten = ADFRuleMachine.Instance.GetADFRuleLibrary();
            // With overwrite, the clashing "One" is dropped from its place, and both imported
            // rules follow "Two".
            Assert.Equal(new[] { "Two", "x", "One" }, Names(overwritten));
            // The last rule writes the imported "One" buffer, showing that the imported content
            // replaced the library's.
            Assert.Equal(importedBuffer, BufferOf(overwritten.Skip(2).ToList()));

            Library("One", "Two");
            Assert.True(ADFRuleMachine.Instance.ImportFromFile(import, false));
            // Without overwrite, the clash is kept and the imported copy is renamed "One_1".
            Assert.Equal(new[] { "One", "Two", "x", "One_1" }, Names(ADFRuleMachine.Instance.GetADFRuleLibrary()));

            ADFRuleMachine.Instance.ADFLibraryPath = Path.Combine(folder, "missing.ADFLIB");
            // An import into a library file that does not exist must throw rather than create it.
            Assert.Throws<ImportFromFileFailedException>(() => ADFRuleMachine.Instance.ImportFromFile(import, true));
        }

        [Fact]
        public void ExportToFileWritesEveryRuleInOrder()
        {
            string path = Path.Combine(folder, "export.ADFLIB");
            // With 200 rules cycling over three parsed ones, the names alone would not show the
            // order, so each rule also gets its index as its match string.
            string[] names = Enumerable.Range(0, 200).Select(i => "Rule " + i).ToArray();
            List<ADFRule> rules = Rules(names);
            for (int i = 0; i < rules.Count; i++)
            {
                rules[i].SetStringToMatch(i.ToString());
            }

            Assert.True(ADFRuleMachine.Instance.ExportToFile(rules, path));

            List<ADFRule> loaded = ADFRuleLibrary.Instance.GetADFRuleLibrary(path);
            Assert.Equal(names, Names(loaded));
            Assert.Equal(names.Select((n, i) => i.ToString()), loaded.Select(r => r.StringToMatch));
        }

        [Fact]
        public void ExportLibraryToFileOverwritesOrWritesATimestampedCopy()
        {
            string library = Library("One");
            string target = Path.Combine(folder, "copy.ADFLIB");
            File.WriteAllText(target, "old");

            // Overwriting replaces the stale target with an exact copy of the library file.
            Assert.True(ADFRuleMachine.Instance.ExportLibraryToFile(target, true));
            Assert.Equal(File.ReadAllText(library), File.ReadAllText(target));

            File.WriteAllText(target, "old");
            // Without overwrite the target stays "old", and exactly one other copy*.ADFLIB file
            // must appear holding the library text.
            Assert.True(ADFRuleMachine.Instance.ExportLibraryToFile(target, false));
            Assert.Equal("old", File.ReadAllText(target));
            string copy = Assert.Single(Directory.GetFiles(folder, "copy*.ADFLIB"), f => f != target);
            Assert.Equal(File.ReadAllText(library), File.ReadAllText(copy));
        }

        [Fact]
        public void DeleteRuleFromLibraryKeepsTheOthersInOrder()
        {
            Library("A", "B", "C", "D");

            // These are fresh clones, not objects taken from the library, so deletion is expected
            // to match the saved rules without sharing instances.
            Assert.True(ADFRuleMachine.Instance.DeleteRuleFromLibrary(Rules("B", "D")));
            Assert.Equal(new[] { "A", "C" }, Names(ADFRuleMachine.Instance.GetADFRuleLibrary()));

            // An unknown name and an empty list must both throw, and the check that follows
            // confirms that neither failed call changed the library.
            Assert.Throws<DeleteRuleFromLibraryFailedException>(() => ADFRuleMachine.Instance.DeleteRuleFromLibrary(Rules("Z")));
            Assert.Throws<DeleteRuleFromLibraryFailedException>(() => ADFRuleMachine.Instance.DeleteRuleFromLibrary(Rules()));
            Assert.Equal(new[] { "A", "C" }, Names(ADFRuleMachine.Instance.GetADFRuleLibrary()));
        }
    }
}
