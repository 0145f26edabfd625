/*
 * Reads the spaced ADF buffer passed as the first argument through the singleton rule machine and
 * prints each rule's barcode types, code length, string to match and action values. Each rule then
 * gets a fresh name and is appended to the library list, which is saved and reloaded to list what
 * the file holds. Both file paths are set on the machine before InitialiseADF, and the global data
 * it returns is passed by ref to GetADFRuleSets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NGADFMachine;
using NGSolutionGlobals;

namespace NGADFMachine.Example
{
    /// <summary>
    /// Parses the spaced ADF buffer given as the first argument, prints its rules and the buffer written
    /// back, then adds the rules under free names to the library file: the second argument, or
    /// ADF_RULE_LIBRARY.ADFLIB in the working folder.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            ADFRuleMachine machine = ADFRuleMachine.Instance;
            machine.ADFCodecDefPath = Path.Combine(AppContext.BaseDirectory, "ADF_CODEC_DEF.xml");
            machine.ADFLibraryPath = args.Length > 1 ? args[1] : "ADF_RULE_LIBRARY.ADFLIB";

            ADFGlobalData globalData = machine.InitialiseADF("2.0");
            Dictionary<int, ADFRuleSet> ruleSets = machine.GetADFRuleSets(args[0], ref globalData);
            // With no library file yet, naming starts from an empty list instead of reading the
            // file.
            List<ADFRule> library = File.Exists(machine.ADFLibraryPath) ? machine.GetADFRuleLibrary() : new List<ADFRule>();

            foreach (ADFRuleSet ruleSet in ruleSets.Values)
            {
                foreach (ADFRule rule in ruleSet.Rules)
                {
                    Console.WriteLine("Rule in rule set " + ruleSet.Index + ", " + machine.GetRuleBufferSize(rule) + " bytes");
                    Console.WriteLine("  barcode types: " + string.Join(", ", rule.SelectedBarcodes.Select(b => b.Name)));
                    Console.WriteLine("  code length: " + (rule.BarcodeLength == 0 ? "any" : rule.BarcodeLength.ToString()));
                    Console.WriteLine("  string to match: \"" + rule.StringToMatch + "\" at position " + rule.StringToMatchPosition);
                    foreach (ADFAction action in rule.ADFActions)
                    {
                        // BSTR[] actions show their strings quoted and comma-joined; other actions
                        // with a parameter show the byte as two hex digits, so 13 prints 0x0D;
                        // NONE actions print nothing.
                        string value = action.ValueType == "BSTR[]" ? string.Join(", ", action.CurrentStringValueList.Select(s => "\"" + s + "\""))
                            : action.HaveParameter ? "0x" + action.CurrentValue.ToString("X2") : "";
                        Console.WriteLine("  action: " + action.Name + " " + value);
                    }
                    // The library already holds the rules added earlier in this loop, so later
                    // rules are named against them too.
                    rule.Name = ADFRuleLibrary.Instance.GetNewADFRuleName("Rule", library);
                    library.Add(rule);
                }
            }
            Console.WriteLine("Written back: " + machine.GetADFBuffer(ruleSets, GlobalEnumerations.ADFBufferType.WithSpaces));

            machine.SaveRuleToLibrary(library);
            // The names are read back from the saved file, not from the in-memory list.
            Console.WriteLine("Library " + machine.ADFLibraryPath + ": " + string.Join(", ", machine.GetADFRuleLibrary().Select(r => r.Name)));
        }
    }
}
