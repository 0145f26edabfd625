/*
 * Checks that ADFRuleMachine loads a codec definition version into ADFGlobalData and parses the
 * sample buffer into numbered rule sets. It also checks that rules and sets written back give the
 * same buffer text and that their computed sizes agree. Initialise sets the codec definition path
 * and loads version 2.0. Every test here and in ADFRuleLibraryTests calls it first, because
 * parsing and writing need the global data it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NGADFMachine;
using NGSolutionGlobals;
using Xunit;

namespace NGADFMachine.Tests
{
    public class ADFRuleMachineTests
    {
        /// <summary>
        /// AppContext.BaseDirectory is the test output folder, so the definition file must be
        /// copied beside the test binaries.
        /// </summary>
        public static readonly string CodecDefPath = Path.Combine(AppContext.BaseDirectory, "ADF_CODEC_DEF.xml");

        // Set 0: Code 39 and Code 128, length 12, "AB" anywhere, then one action of each kind;
        // "1" at position 4, skip 2, send all. Set 2: QR, "XYZ" at the start, send all.
        public const string Buffer =
            "0x03 0x38 0x11 0xD0 0x3D 0x08 0x70 0xCC 0x02 0x41 0x42 0xF1 0x20 0x13 0x01 0x40 0xD5 0x41 0x60 0x5A " +
            "0x02 0x68 0x69 0xB0 0x16 0x10 0x16 0x2D 0x10 0x3E 0x12 0x11 0xD0 0xB9 0x04 0x01 0x31 0xF7 0x02 0x1E " +
            "0x12 0x11 0xA2 0xD1 0xC8 0x03 0x58 0x59 0x5A 0xF1";

        public static ADFGlobalData Initialise()
        {
            // The path must be set before InitialiseADF, which reads it and fails with a "not
            // found" message when the file is absent.
            ADFRuleMachine.Instance.ADFCodecDefPath = CodecDefPath;
            return ADFRuleMachine.Instance.InitialiseADF("2.0");
        }

        [Fact]
        public void InitialiseADFLoadsTheVersion()
        {
            ADFGlobalData globalData = Initialise();

            // Without a filter, all four barcode types in the definition are loaded.
            Assert.Equal(new[] { 0x03, 0x08, 0x0B, 0x1C }, globalData.BarcodeTypes.Keys.OrderBy(k => k));
            Assert.Equal(10, globalData.ActionLibrary.ActionListUngrouped.Count);
            Assert.Equal("Enter", globalData.KeyCodes.KeyCodeGroups[1].KeyCodes[0x0D].Name);
            // Both action values here are looked up by their ADF codes, and each code is expected
            // to occur exactly once.
            Assert.Equal(0x0D, globalData.ActionLibrary.ActionListUngrouped.Single(a => a.ADFValue == 0xE4).KeyCodeList[0x0D].ADFValue);
            Assert.Equal(0x50, globalData.ActionLibrary.ActionListUngrouped.Single(a => a.ADFValue == 0xE6).Max);
            // These are the default limits, read when no limits are passed in.
            Assert.Equal(new[] { 80, 20, 80, 256, 50 }, new[] { globalData.CodeLengthMaximum, globalData.StringToMatchMaxLength,
                globalData.StringToMatchMaxPosition, globalData.TotalMemory, globalData.ActionMemoryPerRuleMax });
            Assert.Equal("At a given position", globalData.StringAtPositionOptions[2]);

            // Each ready-made buffer must parse to a single rule in set 0 with two actions, and
            // the second action holds the expected key value.
            foreach (var simple in new[] { (globalData.AppendAnEnterADFBuffer, 0x0D), (globalData.AppendATabADFBuffer, 0x09) })
            {
                ADFRule rule = Assert.Single(ADFRuleMachine.Instance.GetADFRuleSets(simple.Item1, ref globalData)[0].Rules);
                Assert.Equal(new[] { 0xE1, 0xE4 }, rule.ADFActions.Select(a => a.ADFValue));
                Assert.Equal(simple.Item2, rule.ADFActions[1].CurrentValue);
            }

            // Passing code type names narrows BarcodeTypes to just those two entries.
            ADFGlobalData chosen = ADFRuleMachine.Instance.InitialiseADF("2.0", new List<string> { "CODE39", "QR" });
            Assert.Equal(new[] { 0x03, 0x1C }, chosen.BarcodeTypes.Keys.OrderBy(k => k));
            // The three numbers are expected to land in the action, criteria and total memory
            // limits, in that order.
            ADFGlobalData limited = ADFRuleMachine.Instance.InitialiseADF("2.0", new List<string>(), 10, 20, 30);
            Assert.Equal(new[] { 10, 20, 30 }, new[] { limited.ActionMemoryPerRuleMax, limited.CriteriaMemoryPerRuleMax, limited.TotalMemory });
        }

        [Fact]
        public void InitialiseADFRejectsAMissingFileAndAnUnknownVersion()
        {
            Initialise();
            // xUnit's Assert.Throws demands the exact type, so these errors must be plain
            // Exception, not a subclass; the message embeds the definition path.
            Assert.Equal("The ADFVersion 9.9 is not supported by " + CodecDefPath + " ADF Definition file",
                Assert.Throws<Exception>(() => ADFRuleMachine.Instance.InitialiseADF("9.9")).Message);

            // The file name is not expected to exist in the temporary folder.
            string missing = Path.Combine(Path.GetTempPath(), "no-such-codec-def.xml");
            ADFRuleMachine.Instance.ADFCodecDefPath = missing;
            Assert.Equal("The " + missing + " was not found",
                Assert.Throws<Exception>(() => ADFRuleMachine.Instance.InitialiseADF("2.0")).Message);
        }

        [Fact]
        public void GetADFRuleSetsParsesEveryCriterionAndAction()
        {
            ADFGlobalData globalData = Initialise();
            // globalData goes by ref, so the parser may replace the caller's copy.
            Dictionary<int, ADFRuleSet> ruleSets = ADFRuleMachine.Instance.GetADFRuleSets(Buffer, ref globalData);

            // Five sets are expected in enumeration order, though the buffer fills only sets 0 and
            // 2.
            Assert.Equal(new[] { 2, 0, 1, 0, 0 }, ruleSets.Values.Select(s => s.Rules.Count));

            ADFRule first = ruleSets[0].Rules[0];
            Assert.Equal(new[] { "CODE39", "CODE128" }, first.SelectedBarcodes.Select(b => b.CodeType));
            Assert.Equal((12, 1), (first.BarcodeLength, first.CodeLengthSelection));
            Assert.Equal(("AB", 0, 0), (first.StringToMatch, first.StringToMatchPosition, first.StringToMatchPositionOption));
            Assert.Equal(new[] { 0xE1, 0xE2, 0xE3, 0xE4, 0xE5, 0xE6, 0xEA, 0xEB, 0xD1 }, first.ADFActions.Select(a => a.ADFValue));
            // 'A' widens to int here, so the expected CurrentValue for that action is the
            // character's code.
            Assert.Equal(new[] { 0x01, 0x01, 0x0D, 'A', 5 }, first.ADFActions.Skip(1).Take(5).Select(a => a.CurrentValue));
            Assert.Equal(new[] { "hi" }, first.ADFActions[6].CurrentStringValueList);
            Assert.Equal(new[] { "a", "b" }, first.ADFActions[7].CurrentStringValueList);
            Assert.Equal(3, first.ADFActions[8].CurrentValue);

            ADFRule atPosition = ruleSets[0].Rules[1];
            // The at-position rule carries no length criterion, so the next line expects zero for
            // both length fields.
            Assert.Equal(("1", 4, 1), (atPosition.StringToMatch, atPosition.StringToMatchPosition, atPosition.StringToMatchPositionOption));
            Assert.Equal((0, 0), (atPosition.BarcodeLength, atPosition.CodeLengthSelection));
            Assert.Equal(new[] { 0xE7, 0xE1 }, atPosition.ADFActions.Select(a => a.ADFValue));

            ADFRule atStart = ruleSets[2].Rules[0];
            Assert.Equal("QR", Assert.Single(atStart.SelectedBarcodes).CodeType);
            // The start-of-code match is expected to use the same option as the at-position rule,
            // with position 1.
            Assert.Equal(("XYZ", 1, 1), (atStart.StringToMatch, atStart.StringToMatchPosition, atStart.StringToMatchPositionOption));
        }

        [Fact]
        public void GetADFRuleSetsRejectsABadBuffer()
        {
            ADFGlobalData globalData = Initialise();
            // Action code 0xC5 is not defined.
            Assert.Equal("Invalid ADF buffer", Assert.Throws<Exception>(
                () => ADFRuleMachine.Instance.GetADFRuleSets("0x01 0x08 0x11 0xD0 0x3F 0xC5", ref globalData)).Message);
            // Code 128 is left out of the supported code types.
            ADFGlobalData chosen = ADFRuleMachine.Instance.InitialiseADF("2.0", new List<string> { "CODE39" });
            // This parse must fail because the global data was built with CODE39 as its only
            // supported type.
            Assert.Equal("Invalid ADF buffer", Assert.Throws<Exception>(
                () => ADFRuleMachine.Instance.GetADFRuleSets("0x01 0x06 0x11 0xD0 0x8F 0x1E", ref chosen)).Message);
        }

        [Fact]
        public void GetADFBufferWritesTheRuleSetsBack()
        {
            ADFGlobalData globalData = Initialise();
            Dictionary<int, ADFRuleSet> ruleSets = ADFRuleMachine.Instance.GetADFRuleSets(Buffer, ref globalData);

            // Writing back with spaces must reproduce the sample text exactly, byte for byte.
            Assert.Equal(Buffer, ADFRuleMachine.Instance.GetADFBuffer(ruleSets, GlobalEnumerations.ADFBufferType.WithSpaces));
            string noSpaces = ADFRuleMachine.Instance.GetADFBuffer(ruleSets, GlobalEnumerations.ADFBufferType.NoSpaces);
            // The no-spaces form is the same hex with every "0x" prefix and space removed.
            Assert.Equal(Buffer.Replace("0x", "").Replace(" ", ""), noSpaces);
            // The no-spaces form parses back to the same rule sets.
            Assert.Equal(Buffer, ADFRuleMachine.Instance.GetADFBuffer(
                ADFRuleMachine.Instance.GetADFRuleSets(noSpaces, ref globalData), GlobalEnumerations.ADFBufferType.WithSpaces));
        }

        [Fact]
        public void BufferSizesAgree()
        {
            ADFGlobalData globalData = Initialise();
            ADFRuleSet ruleSet = ADFRuleMachine.Instance.GetADFRuleSets(Buffer, ref globalData)[0];
            ADFRule rule = ruleSet.Rules[0];

            // The rule is a length byte and 28 bytes; its criteria "11D03D0870CC024142FE" are 10 bytes.
            Assert.Equal(29, ADFRuleMachine.Instance.GetRuleBufferSize(rule));
            // Criteria (10) and actions (19) add up to the rule's 29 bytes.
            Assert.Equal(10, ADFRuleMachine.Instance.GetRuleCriteriaBufferSize(rule));
            Assert.Equal(19, ADFRuleMachine.Instance.GetRuleActionBufferSize(rule));
            Assert.Equal(9, rule.ADFActions.Count);
            // A set's size is one byte of its own plus each rule's size: here 1 + 29 + the second
            // rule's size.
            Assert.Equal(1 + 29 + ADFRuleMachine.Instance.GetRuleBufferSize(ruleSet.Rules[1]),
                ADFRuleMachine.Instance.GetRuleSetBufferSize(ruleSet));
        }
    }
}
