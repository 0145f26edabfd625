/*
 * Converts ADF rule programming between hex buffer strings and rule set objects, using per-version
 * definitions read from the XML file at ADFCodecDefPath. InitialiseADF builds the ADFGlobalData
 * (barcode types, key codes, action library, limits) that parsing and rule objects share, so it
 * must run first and ADFCodecDefPath must be set before it. GetADFRuleSets decodes a buffer into
 * five rule sets, GetADFBuffer encodes rule sets back, and the size helpers measure a rule by
 * encoding it and counting bytes. Library operations pass straight through to the ADFRuleLibrary
 * singleton, whose path is set through ADFLibraryPath.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NGSolutionGlobals;

namespace NGADFMachine
{
    public class ADFRuleMachine
    {
        /// <summary>
        /// The constructor is private, so the only instance is the one held by Nested and reached
        /// through Instance.
        /// </summary>
        private ADFRuleMachine()
        {
        }

        /// <summary>
        /// Every caller gets the same object, so both path properties act as process-wide settings
        /// shared by all users of the machine.
        /// </summary>
        public static ADFRuleMachine Instance
        {
            get { return Nested.instance; }
        }

        #region MemberVariables

        // *.xsd locations
        private string _ADFLibraryPath;
        /// <summary>
        /// Path of the XML definition file that every private reader loads again on each call; if
        /// no file exists there, each reader throws a "was not found" exception.
        /// </summary>
        private string _ADFCodecDefPath;

        #endregion

        // *.xsd locations
        public string ADFLibraryPath
        {
            // Besides storing the value, the setter pushes it into
            // ADFRuleLibrary.Instance.LibraryPath, so library calls made through this class use
            // the same location.
            set { _ADFLibraryPath = value; ADFRuleLibrary.Instance.LibraryPath = _ADFLibraryPath; }
            get { return _ADFLibraryPath; }
        }

        public string ADFCodecDefPath
        {
            set { _ADFCodecDefPath = value; }
            get { return _ADFCodecDefPath; }
        }

        /// <summary>
        /// Initialises the ntire ADF global data 
        /// </summary>
        // <param name="ADFVersion">Version of ADF to use</param>
        /// <param name="ActionMemoryPerRuleMax">Action Memory Per Rule Max</param>
        /// <param name="CriteriaMemoryPerRuleMax">Criteria Memory Per Rule Max</param>
        /// <param name="TotalMemoryMax">Total Memory Max</param>
        /// <returns>ADFGlobalData - the initialised global data</returns>
        public ADFGlobalData InitialiseADF(string ADFVersion, List<string> SupportedCodeTypes, int ActionMemoryPerRuleMax, int CriteriaMemoryPerRuleMax, int TotalMemoryMax)
        {
            // A null version is rejected here; any other version that the definition file lacks
            // fails later in the first reader with a "not supported" exception.
            if (ADFVersion == null)
            {
                throw new Exception("Invalid ADF version");
            }

            // These limits are parsed as decimal integers from the version's miscellaneous
            // element, unlike most values in the file, which are parsed as hex.
            int CodeLengthMaximum = GetCriteriaUpperLimit(ADFVersion, "MaxBarcodeLength");
            int StringToMatchMaxLength = GetCriteriaUpperLimit(ADFVersion, "StringToMatchMaxLength");
            int StringToMatchMaxPosition = GetCriteriaUpperLimit(ADFVersion, "StringToMatchMaxPosition");

            // Both maps are keyed by each Condition element's index attribute and hold the element
            // text.
            Dictionary<int, string> CodeLengthPositions = GetCriteriaConditions(ADFVersion, "CodeLengthConditions");
            Dictionary<int, string> StringPositions = GetCriteriaConditions(ADFVersion, "StringPositionConditions");

            // Barcode types are keyed by ADFValue, the byte that follows the code type opcode in a
            // buffer; two kept barcodes with the same ADFValue make Add throw.
            Dictionary<int, ADFBarcode> BarcodeTypes = new Dictionary<int, ADFBarcode>();
            List<ADFBarcode> Barcodes = GetBarcodeList(ADFVersion);

            if (Barcodes != null)
            {
                foreach (ADFBarcode barcode in Barcodes)
                {
                    // An empty SupportedCodeTypes keeps every barcode of the version; otherwise
                    // only barcodes whose CodeType is listed are kept. A filtered-out type is
                    // absent from BarcodeTypes, so a buffer that selects it later fails to parse.
                    if (SupportedCodeTypes.Count == 0 || SupportedCodeTypes.Contains(barcode.CodeType))
                    {
                        BarcodeTypes.Add(barcode.ADFValue, barcode);
                    }
                }
            }

            // Key codes are read before the action library because GetADFActionLibrary links
            // KEYCODE actions to the key code groups read here.
            ADFKeyCodes adfKeyCodes = GetADFKeyCodes(ADFVersion);
            ADFActionLibrary adfActionLibrary = GetADFActionLibrary(ADFVersion, adfKeyCodes);

            if (adfActionLibrary == null)
            {
                throw new Exception("ADF Action library Unavailable");
            }

            // StringPositions is not a constructor argument; it and the two simple rule buffers
            // are set on the object after construction.
            ADFGlobalData globalData = new ADFGlobalData(BarcodeTypes, adfKeyCodes,
                CodeLengthPositions, adfActionLibrary, CodeLengthMaximum,
                  TotalMemoryMax, ActionMemoryPerRuleMax, CriteriaMemoryPerRuleMax,
              StringToMatchMaxLength, StringToMatchMaxPosition, ADFVersion);

            globalData.StringAtPositionOptions = StringPositions;
            // The Enter and Tab buffers are the raw text of the matching SimpleRules elements,
            // stored without parsing.
            globalData.AppendAnEnterADFBuffer = GetSimpleRule(ADFVersion, "AppendAnEnter");
            globalData.AppendATabADFBuffer = GetSimpleRule(ADFVersion, "AppendATab");

            return globalData;
        }

        /// <summary>
        /// Overloaded Initialises the ntire ADF global data using default values
        /// </summary>
        // <param name="ADFVersion">Version of ADF to use</param>
        /// <returns>ADFGlobalData - the initialised global data</returns>
        public ADFGlobalData InitialiseADF(string ADFVersion, List<string> SupportedCodeTypes)
        {

            // Uses the ADFConstants defaults for the per-rule action memory, per-rule criteria
            // memory and total memory limits.
            return InitialiseADF(ADFVersion, SupportedCodeTypes, ADFConstants.ACTION_MEM_PER_RULE_MAX, ADFConstants.CRITERIA_MEM_PER_RULE_MAX, ADFConstants.TOT_MEMORY_MAX);
        }


        /// <summary>
        /// Overloaded Initialises the ADF global data using the default values and code types
        /// </summary>
        // <param name="ADFVersion">Version of ADF to use</param>
        /// <returns>ADFGlobalData - the initialised global data</returns>
        public ADFGlobalData InitialiseADF(string ADFVersion)
        {
            // The empty list means no code type filtering, so every barcode of the version is
            // kept.
            return InitialiseADF(ADFVersion, new List<string>());
        }

        /// <summary>
        /// Gets the rulesets as a collection of Dictionary objects 
        /// </summary>
        /// <param name="ADFBuffer">ADF Buffer String</param>
        /// <returns>Dictionary<int, ADFRuleSet>a collection of rulesets</returns>
        public Dictionary<int, ADFRuleSet> GetADFRuleSets(string ADFBuffer, ref ADFGlobalData adfGlobalData)
        {
            // All five rule sets, keys 0 to 4, are created up front and returned even when empty;
            // set 0 receives rules without a ruleset opcode.
            Dictionary<int, ADFRuleSet> RuleSets = new Dictionary<int, ADFRuleSet>();
            RuleSets.Add(0, new ADFRuleSet(0, "Default", ref adfGlobalData));
            RuleSets.Add(1, new ADFRuleSet(1, "RuleSet 1", ref adfGlobalData));
            RuleSets.Add(2, new ADFRuleSet(2, "RuleSet 2", ref adfGlobalData));
            RuleSets.Add(3, new ADFRuleSet(3, "RuleSet 3", ref adfGlobalData));
            RuleSets.Add(4, new ADFRuleSet(4, "RuleSet 4", ref adfGlobalData));

            // Every failure inside, including the explicit throws and out-of-range Substring calls
            // on a short buffer, is rethrown below as "Invalid ADF buffer" with the original as
            // inner exception.
            try
            {
                // The flat list of all action definitions is used to recognise action opcodes and
                // their operand formats.
                List<ADFAction> AllActions = adfGlobalData.ActionLibrary.ActionListUngrouped;

                // The leading space lets the Replace strip the " 0x" in front of every byte,
                // including the first one, when the buffer is in the spaced format. A buffer in
                // the no-spaces format has no " 0x", so the Trim drops the leading space left
                // there. ToUpper makes the match and the hex opcodes independent of case.
                string processedBuffer = " " + ADFBuffer.Trim().ToUpper();
                // For example "0x02 0x0A" becomes " 0X02 0X0A" and then "020A"; lowercase "0x", as
                // written by GetADFBuffer, is handled because of the ToUpper.
                processedBuffer = processedBuffer.Replace(" 0X", "").Trim();

                // RuleLength counts hex characters, not bytes, matching GetADFBuffer, which writes
                // each rule's character count as its length.
                int RuleLength = 0;
                int Rulesetindex = 0;

                // get the number of rules in the buffer
                int RuleCount = Convert.ToInt32(processedBuffer.Substring(0, 2), 16);
                // Every read in this method consumes what it reads with Remove, so the buffer's
                // head always sits at the next unread field.
                processedBuffer = processedBuffer.Remove(0, 2);

                // iterate the rules
                for (int ruleIndex = 0; ruleIndex < RuleCount; ruleIndex++)
                {
                    // get the length of the rule, in hex characters
                    RuleLength = Convert.ToInt32(processedBuffer.Substring(0, 2), 16);
                    // A length larger than what is left makes the Substring below throw, which
                    // ends the whole parse.
                    processedBuffer = processedBuffer.Remove(0, 2);

                    // Process the rule
                    string rulebuffer = processedBuffer.Substring(0, RuleLength);
                    // The rule's characters are cut out together with their padding, so the next
                    // rule's length field is at the head.
                    processedBuffer = processedBuffer.Remove(0, RuleLength);

                    // Both start markers are compared against a prefix the length of
                    // CRITERIA_START_ID, and the prefix is removed before the check, so the
                    // criteria loop starts right after it.
                    string ruleType = rulebuffer.Substring(0, ADFConstants.CRITERIA_START_ID.Length);
                    rulebuffer = rulebuffer.Remove(0, ADFConstants.CRITERIA_START_ID.Length);

                    if (ruleType == ADFConstants.CRITERIA_START_ID || ruleType == ADFConstants.CRITERIA_START_ID_2)
                    {
                        // Criteria absent from the buffer must read as "none": length 0, match
                        // position 0 and an empty match string, the same values GetADFBuffer
                        // treats as absent.
                        ADFRule rule = new ADFRule(ref adfGlobalData);

                        rule.BarcodeLength = 0;
                        rule.CodeLengthSelection = 0;
                        rule.StringToMatchPosition = 0;
                        rule.SetStringToMatch(string.Empty);

                        // Reset for each rule, so a rule without a ruleset opcode lands in set 0,
                        // mirroring GetADFBuffer, which omits that opcode for set 0.
                        Rulesetindex = 0;

                        // Each pass reads one opcode character and then only that opcode's
                        // operands; the end-marker case consumes all remaining actions, so the
                        // loop then stops or sees only padding.
                        while (rulebuffer.Length >= 1)
                        {
                            char opcode = rulebuffer[0];
                            rulebuffer = rulebuffer.Remove(0, 1);

                            switch (opcode)
                            {
                                // Process Selected Barcode Types
                                case ADFConstants.CRITERIA_CODETYPE_ID:
                                    {
                                        // The two hex digits are looked up in BarcodeTypes; a
                                        // value not kept by InitialiseADF throws
                                        // KeyNotFoundException and so fails the parse.
                                        int barcodeKey = Convert.ToInt32(rulebuffer.Substring(0, 2), 16); // Corresponding to ADFValue
                                        rulebuffer = rulebuffer.Remove(0, 2);
                                        rule.SelectedBarcodes.Add(rule.GlobalData.BarcodeTypes[barcodeKey]);
                                        break;
                                    }
                                // Process barcode length definition
                                case ADFConstants.CRITERIA_CODELENGTH_ID:
                                    {
                                        // Operand is one byte of two hex digits, for example "0C"
                                        // gives a length of 12.
                                        rule.BarcodeLength = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                                        rulebuffer = rulebuffer.Remove(0, 2);
                                        // A length of 0 leaves CodeLengthSelection at 0;
                                        // GetADFBuffer writes no length criterion for 0, so the
                                        // value round-trips as absent.
                                        rule.CodeLengthSelection = (rule.BarcodeLength == 0 ? 0 : 1);
                                        break;
                                    }
                                // Process String to Match anywhere
                                case ADFConstants.CRITERIA_STRMATCH_ANYWHERE_ID:
                                    {
                                        // Operand is a length byte N and then N bytes, 2N hex
                                        // characters; for "024142", N is 2, bstr is "4142", the
                                        // string becomes "AB" and 6 characters are removed.
                                        rule.StringToMatchPosition = 0;
                                        rule.StringToMatchPositionOption = 0;
                                        string bstr = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2)); // Remaining
                                        rule.SetStringToMatch(GetStringFromHex(bstr));
                                        break;
                                    }

                                // Process String to Match at the start
                                case ADFConstants.CRITERIA_STRMATCH_START_ID:
                                    {
                                        // Opcode 8 is the "at the start" form, stored as position
                                        // 1 so that GetADFBuffer writes it back as opcode 8.
                                        rule.StringToMatchPosition = 1;
                                        // The same length-prefixed string format as the anywhere
                                        // case follows the opcode.
                                        rule.StringToMatchPositionOption = 1;
                                        string bstr = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2)); // Remaining
                                        rule.SetStringToMatch(GetStringFromHex(bstr));
                                        break;
                                    }

                                // Process string to match at position
                                case ADFConstants.CRITERIA_STRMATCH_AT_ID:
                                    {
                                        // Here a position byte precedes the length-prefixed
                                        // string. GetADFBuffer picks the opcode from the position
                                        // alone, so a position of 0 or 1 read here is written back
                                        // under the anywhere or start opcode.
                                        rule.StringToMatchPosition = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                                        rulebuffer = rulebuffer.Remove(0, 2);
                                        rule.StringToMatchPositionOption = 1;

                                        string bstr = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                                        rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2)); // Remaining
                                        rule.SetStringToMatch(GetStringFromHex(bstr));
                                        break;
                                    }

                                // Process ruleset target index
                                case ADFConstants.CRITERIA_RULESET_ID:
                                    {
                                        // The ruleset index is a single hex digit, not a byte, so
                                        // values 0 to F are accepted here; only 0 to 4 exist, and
                                        // any other index throws when the rule is added below.
                                        Rulesetindex = Convert.ToInt32(rulebuffer.Substring(0, 1), 16);
                                        rulebuffer = rulebuffer.Remove(0, 1);
                                        break;
                                    }
                                // After the end marker the remainder of the rule holds only
                                // actions, so this case reads actions until the buffer is empty or
                                // only one padding character is left.
                                case ADFConstants.CRITERIA_END_ID:
                                    {
                                        while (rulebuffer.Length >= 1)
                                        {
                                            // All action opcodes are E followed by 1 digit 
                                            if (rulebuffer == Convert.ToString(ADFConstants.PLACEHOLDER_CHAR))
                                            {
                                                // A lone placeholder character is the padding
                                                // GetADFBuffer adds to give a rule an even length;
                                                // breaking leaves it for the outer loop, which skips
                                                // it.
                                                break;
                                            }
                                            else
                                            {
                                                // Check if we have an action opcode at the start
                                                int maybeAnAction = Convert.ToInt32(Convert.ToString(ADFConstants.PLACEHOLDER_CHAR) + rulebuffer.Substring(0, 1), 16);

                                                // GetADFBuffer drops a leading placeholder digit
                                                // from an action's two-digit opcode, so the
                                                // one-digit short form is restored and tried first;
                                                // only if no action has that value is a full
                                                // two-digit opcode tried.
                                                if (AllActions.Where(c => c.ADFValue == maybeAnAction).Any())
                                                {
                                                    rulebuffer = rulebuffer.Remove(0, 1);
                                                }
                                                else if (AllActions.Where(c => c.ADFValue == Convert.ToInt32(rulebuffer.Substring(0, 2), 16)).Any())
                                                {
                                                    maybeAnAction = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);
                                                    rulebuffer = rulebuffer.Remove(0, 2);
                                                }
                                                else
                                                {
                                                    throw new Exception("Invalid ADF action buffer");
                                                }

                                                // Several definitions may share one opcode and
                                                // differ by data type or accepted values; the
                                                // operand decides which one applies.
                                                IEnumerable<ADFAction> matchingActions = AllActions.Where(c => c.ADFValue == maybeAnAction);

                                                // Check if all the actions with similar opcodes are of similar types
                                                if (matchingActions.Any(c => c.ValueType != matchingActions.First().ValueType))
                                                {
                                                    throw new Exception("InValid ADFGlobalData object: Invalid Action definitions for : 0x"
                                                                        + maybeAnAction.ToString("X2"));
                                                }

                                                ADFAction adfAction = null;

                                                if (matchingActions.First().HaveParameter == false)
                                                {
                                                    // Without a parameter no operand follows, and Single
                                                    // throws if the opcode has more than one definition;
                                                    // a clone of the definition, not the library entry
                                                    // itself, is added to the rule.
                                                    adfAction = matchingActions.Single().Clone();
                                                }
                                                else
                                                {
                                                    // Candidates are tried in library order and the
                                                    // first whose data type accepts the operand wins;
                                                    // each accepting branch ends with break, which
                                                    // leaves this foreach.
                                                    foreach (ADFAction singleAction in matchingActions)
                                                    {
                                                        if (singleAction.ValueType == "BYTE")
                                                        {
                                                            // The byte is only peeked here; it is removed from
                                                            // the buffer only when a candidate accepts it.
                                                            int value = Convert.ToInt32(rulebuffer.Substring(0, 2), 16);

                                                            // Check if its a constant or enumeration
                                                            if (((singleAction.DataType == "CONST") || (singleAction.DataType == "ENUM")) &&
                                                                singleAction.ActionValues.Any(e => e.Value.Value == value))
                                                            {
                                                                adfAction = singleAction.Clone();
                                                                adfAction.SetCurrentValue(value);
                                                                rulebuffer = rulebuffer.Remove(0, 2);
                                                                break;
                                                            }

                                                            // Check if its a keycode
                                                            if (singleAction.DataType == "KEYCODE" &&
                                                              singleAction.KeyCodeList.Any(e => e.Value.ADFValue == value))
                                                            {
                                                                adfAction = singleAction.Clone();
                                                                adfAction.SetCurrentValue(value);
                                                                rulebuffer = rulebuffer.Remove(0, 2);
                                                                break;
                                                            }

                                                            // check if its just a character
                                                            if (singleAction.DataType == "CHAR")
                                                            {
                                                                adfAction = singleAction.Clone();
                                                                adfAction.SetCurrentValue(value);
                                                                rulebuffer = rulebuffer.Remove(0, 2);
                                                                break;
                                                            }

                                                            // check a given value range
                                                            if (singleAction.DataType == "RANGE")
                                                            {
                                                                if (value >= singleAction.Min && value <= singleAction.Max)
                                                                {
                                                                    adfAction = singleAction.Clone();
                                                                    adfAction.SetCurrentValue(value);
                                                                    rulebuffer = rulebuffer.Remove(0, 2);
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        if (singleAction.ValueType == "BSTR[]")
                                                        {
                                                            // A string operand is a length byte and that many
                                                            // bytes, removed from the buffer before the data
                                                            // type is checked.
                                                            string bstr = rulebuffer.Substring(2, Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2);
                                                            rulebuffer = rulebuffer.Remove(0, 2 + (Convert.ToInt32(rulebuffer.Substring(0, 2), 16) * 2));

                                                            // Check if it just a string
                                                            if (singleAction.DataType == "STRING")
                                                            {
                                                                adfAction = singleAction.Clone();
                                                                adfAction.SetCurrentValue(GetStringFromHex(bstr));
                                                                break;
                                                            }

                                                            // A string pair is two length-prefixed strings in a
                                                            // row: "0141" then "0142" give "A" and "B", the
                                                            // second read from what is left after the first.
                                                            if (singleAction.DataType == "STRING-PAIR")
                                                            {
                                                                adfAction = singleAction.Clone();
                                                                string bstrPair =
                                                                rulebuffer.Substring(2,
                                                                                     Convert.ToInt32(
                                                                                         rulebuffer.Substring(0, 2), 16) *
                                                                                     2);
                                                                rulebuffer = rulebuffer.Remove(0,
                                                                                               2 +
                                                                                               (Convert.ToInt32(
                                                                                                   rulebuffer.Substring(0, 2),
                                                                                                   16) * 2));
                                                                adfAction.SetCurrentValue(GetStringFromHex(bstr), GetStringFromHex(bstrPair));
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                // Reached when no candidate accepted the operand;
                                                // this throw is wrapped like every other failure.
                                                if (adfAction == null)
                                                {
                                                    throw new Exception("Invalid ADF action buffer");
                                                }
                                                // Actions are appended in buffer order, the same
                                                // order GetADFBuffer writes them back.
                                                rule.AddAction(adfAction);
                                            }
                                        }
                                        break;
                                    }
                                // These cases consume only the single opcode character and read no
                                // operand.
                                case 'B':
                                case ADFConstants.PLACEHOLDER_CHAR:
                                default:
                                    {
                                        // Unsupported opcodes and padding are skipped
                                        break;
                                    }
                            }
                        }
                        // The finished rule goes to the set named by its ruleset opcode, or set 0;
                        // an index above 4 raises KeyNotFoundException, which is wrapped below.
                        RuleSets[Rulesetindex].AddRule(ref rule);
                    }
                    else
                    {
                        // A rule that does not begin with a start marker aborts the whole parse;
                        // the message shows the rule without its first characters.
                        throw new Exception("Invalid ADF Rule : " + rulebuffer);
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers see a single exception type for any malformed buffer, including a null
                // one, and must read the inner exception for the cause.
                throw new Exception("Invalid ADF buffer", ex);
            }

            return RuleSets;
        }

        /// <summary>
        /// Gets ADF buffer string to a given ruleset
        /// </summary>
        /// <param name="RuleSets">Dictionary<int, ADFRuleSet></param> 
        /// <returns>string ADF buffer</returns>
        public string GetADFBuffer(Dictionary<int, ADFRuleSet> RuleSets, GlobalEnumerations.ADFBufferType FormatType)
        {
            // The result is built in the no-spaces form first: a rule count byte, then for each
            // rule its length in hex characters as two digits, followed by the rule itself.
            string ResultADFBuffer = "";
            int RuleCount = 0;

            // Loop for each Rule Set
            foreach (ADFRuleSet Ruleset in RuleSets.Values)
            {
                // The count covers the rules of every set and is written as the buffer's first
                // byte once the loop is done.
                RuleCount += Ruleset.Rules.Count;

                // Set 0 writes no ruleset criterion; any other set writes the opcode and its index
                // in decimal, which is the same single digit the parser reads as hex for indexes 1
                // to 4.
                string RuleSetCriterion = Ruleset.Index == 0 ? string.Empty : (Convert.ToString(ADFConstants.CRITERIA_RULESET_ID) + Ruleset.Index.ToString());

                foreach (ADFRule rule in Ruleset.Rules)
                {
                    string RuleBuffer = "";

                    // Fields are written in a fixed order: start marker, ruleset, barcodes,
                    // length, match string, end marker, actions; the parser accepts criteria in
                    // any order before the end marker.
                    RuleBuffer += ADFConstants.CRITERIA_START_ID;
                    RuleBuffer += RuleSetCriterion;

                    // Selected Barcodes
                    foreach (ADFBarcode barcode in rule.SelectedBarcodes)
                    {
                        // Each selected barcode is written as the code type opcode and its
                        // ADFValue as two hex digits.
                        RuleBuffer = RuleBuffer + Convert.ToString(ADFConstants.CRITERIA_CODETYPE_ID) + barcode.ADFValue.ToString("X2");
                    }

                    // A length of 0 is omitted, which the parser reads back as no length
                    // criterion.
                    RuleBuffer += (rule.BarcodeLength == 0 ? string.Empty : Convert.ToString(ADFConstants.CRITERIA_CODELENGTH_ID) + rule.BarcodeLength.ToString("X2"));

                    // An empty match string writes no criterion at all, whatever the position.
                    if (rule.StringToMatch.Length != 0)
                    {
                        // Position 0 means the string may appear anywhere (opcode C), 1 means
                        // the code must start with it (opcode 8), and any other value is written as
                        // opcode 9 followed by the position byte. The parser maps these opcodes
                        // back to the same positions.
                        switch (rule.StringToMatchPosition)
                        {
                            // Image anywhere
                            case 0:
                                {
                                    RuleBuffer = RuleBuffer + Convert.ToString(ADFConstants.CRITERIA_STRMATCH_ANYWHERE_ID) +
                                                 GetBSTRinHex(rule.StringToMatch);
                                    break;
                                }
                            // Image at the start
                            case 1:
                                {
                                    RuleBuffer = RuleBuffer + Convert.ToString(ADFConstants.CRITERIA_STRMATCH_START_ID) + GetBSTRinHex(rule.StringToMatch);
                                    break;
                                }

                            // Image in a given position
                            default:
                                RuleBuffer = RuleBuffer + Convert.ToString(ADFConstants.CRITERIA_STRMATCH_AT_ID) + rule.StringToMatchPosition.ToString("X2") + GetBSTRinHex(rule.StringToMatch);
                                break;
                        }
                    }

                    // Everything after the end marker is parsed as actions, so no criterion may
                    // follow it.
                    RuleBuffer = RuleBuffer + Convert.ToString(ADFConstants.CRITERIA_END_ID);

                    // Add each action to the buffer
                    foreach (ADFAction action in rule.ADFActions)
                    {
                        // Trimming a leading placeholder digit gives the one-digit short opcode
                        // that the parser expands back by prefixing the placeholder again.
                        RuleBuffer = RuleBuffer + action.ADFValue.ToString("X2").TrimStart(new char[] { ADFConstants.PLACEHOLDER_CHAR });

                        // BYTE actions are followed by their value as two hex digits; BSTR[]
                        // actions by one length-prefixed string, or two for STRING-PAIR; other
                        // value types write no operand.
                        if (action.ValueType == "BYTE")
                        {
                            RuleBuffer += action.CurrentValue.ToString("X2");
                        }
                        else if (action.ValueType == "BSTR[]")
                        {
                            RuleBuffer += GetBSTRinHex(action.CurrentStringValueList[0]);
                            if (action.DataType == "STRING-PAIR")
                            {
                                RuleBuffer += GetBSTRinHex(action.CurrentStringValueList[1]);
                            }
                        }
                    }

                    // An odd-length rule gets one placeholder character so that it fills whole
                    // bytes, which the spaced format needs because it splits the buffer into
                    // pairs; a 7-character rule becomes 8.
                    RuleBuffer += (RuleBuffer.Length % 2 == 1) ? Convert.ToString(ADFConstants.PLACEHOLDER_CHAR) : string.Empty;

                    // The length written is the padded character count, so an 8-character rule is
                    // prefixed with "08".
                    ResultADFBuffer = ResultADFBuffer + RuleBuffer.Length.ToString("X2") + RuleBuffer;
                }
            }
            // The count is known only after all sets have been visited, so it is prepended last.
            ResultADFBuffer = RuleCount.ToString("X2") + ResultADFBuffer;

            string retValue = "";
            switch (FormatType)
            {
                // With spaces between bytes
                case GlobalEnumerations.ADFBufferType.WithSpaces:
                {
                    // Each pair of hex digits becomes " 0x" plus the pair: "020A" gives " 0x02
                    // 0x0A", and the final Trim drops the leading space.
                    for (int i = 0; i < ResultADFBuffer.Length; i += 2)
                    {
                        retValue += " 0x" + ResultADFBuffer.Substring(i, 2);
                    }
                    break;
                }
                case GlobalEnumerations.ADFBufferType.NoSpaces:
                    {
                        retValue = ResultADFBuffer;
                        break;
                    }
                default:
                    {
                        // Only the two known formats are produced; any other ADFBufferType throws.
                        throw new Exception("Invalid ADFBufferType");
                    }
            }

            return retValue.Trim();
        }

        /// <summary>
        /// Gets the buffer size of a given ruleset
        /// </summary>
        /// <param name="adfRuleSet">the ruleset to get the buffer size on</param>
        /// <returns>int - buffer size for the ruleset</returns>
        public int GetRuleSetBufferSize(ADFRuleSet adfRuleSet)
        {
            // The set is wrapped alone under key 0; its ruleset criterion still comes from the
            // set's own Index, so a set with a non-zero index is measured with that criterion
            // included.
            Dictionary<int, ADFRuleSet> RuleSets = new Dictionary<int, ADFRuleSet>();
            RuleSets.Add(0, adfRuleSet);

            string buff = GetADFBuffer(RuleSets, GlobalEnumerations.ADFBufferType.NoSpaces);

            // Every rule is padded to even length, so halving the character count gives whole
            // bytes, including the leading count byte and each rule's length byte.
            int length = buff.Length / 2;
            return length;
        }

        /// <summary>
        /// Gets the buffer size of an givne rule object
        /// </summary>
        /// <param name="adfRule"></param>
        /// <returns></returns>
        public int GetRuleBufferSize(ADFRule adfRule)
        {
            // Global data is built afresh from the rule's Version, so this reads the definition
            // file again and needs ADFCodecDefPath to be set.
            ADFGlobalData adfGlobalData = InitialiseADF(adfRule.Version);

            ADFRuleSet ruleSet = new ADFRuleSet(0, "Untitled", ref adfGlobalData);

            ruleSet.AddRule(ref adfRule);
            // The minus one drops the count byte; a rule of 8 hex characters gives "01" "08" plus
            // 8 characters, 12 characters or 6 bytes, and so a size of 5.
            int size = (GetRuleSetBufferSize(ruleSet) - 1);

            return size;
        }

        /// <summary>
        /// Gets the buffer size of the criteria for an given rule object
        /// </summary>
        /// <param name="adfRule"></param>
        /// <returns></returns>
        public int GetRuleCriteriaBufferSize(ADFRule adfRule)
        {
            // This relies on Clone giving the copy its own action list; otherwise the Clear below
            // would also empty the caller's rule.
            ADFRule criteria = adfRule.Clone();

            // Zero the action list
            criteria.ADFActions.Clear();

            // One more byte is subtracted from the size of the rule without actions; a
            // criteria-only rule of 6 characters gives 4 from GetRuleBufferSize and 3 here.
            int size = (GetRuleBufferSize(criteria) - 1);

            return size;
        }

        /// <summary>
        /// Gets the buffer size of the actions for an given rule object
        /// </summary>
        /// <param name="adfRule">Rule</param>
        /// <returns>int - the buffer size</returns>
        public int GetRuleActionBufferSize(ADFRule adfRule)
        {
            // Both sizes are measured by encoding, so this builds global data from the definition
            // file twice.
            int fullrule = GetRuleBufferSize(adfRule);

            int criteria = GetRuleCriteriaBufferSize(adfRule);

            // For example a full size of 5 and a criteria size of 3 give 2; since each part is
            // padded separately, the result counts padding as well as actions.
            int actions = fullrule - criteria;

            return actions;
        }

        /// <summary>
        /// Gets the ADF Library
        /// </summary>
        /// <returns>List<ADFRule> rule library</returns>
        public List<ADFRule> GetADFRuleLibrary()
        {
            // All library operations here delegate to ADFRuleLibrary.Instance, which works from
            // the path set through ADFLibraryPath.
            return ADFRuleLibrary.Instance.GetADFRuleLibrary();
        }

        /// <summary>
        /// Saves the ADF into the library
        /// </summary>
        /// <returns>bool true if successfully saved, otherwise false</returns>
        public bool SaveRuleToLibrary(List<ADFRule> RulesToSave)
        {
            return ADFRuleLibrary.Instance.SaveRuleLibrary(RulesToSave);
        }

        /// <summary>
        /// Deletes an ADF codec from the Library
        /// </summary>
        /// <param name="RulesToDelete">Rules to Delete</param>
        /// <returns></returns>
        public bool DeleteRuleFromLibrary(List<ADFRule> RulesToDelete)
        {
            return ADFRuleLibrary.Instance.DeleteRuleFromLibrary(RulesToDelete);
        }

        public bool ImportFromFile(string FilePath, bool Overwrite)
        {
            return ADFRuleLibrary.Instance.ImportFromFile(FilePath, Overwrite);
        }

        public bool ExportToFile(List<ADFRule> ADFRules, string FilePath)
        {
            return ADFRuleLibrary.Instance.ExportToFile(ADFRules, FilePath);
        }

        public bool ExportLibraryToFile(string FilePath, bool choice)
        {
            // Both arguments are passed through unchanged.
            return ADFRuleLibrary.Instance.ExportLibraryToFile(FilePath, choice);
        }

        #region Private Data Readders

        /// <summary>
        /// Gets the ADF action definitions from the codec definition file
        /// </summary>
        /// <param name="adfKeyCodes"></param>
        /// <returns></returns>
        ADFActionLibrary GetADFActionLibrary(string ADFVersion, ADFKeyCodes adfKeyCodes)
        {
            // Builds the action library for one version from its ADFActionGroups and ADFActionList
            // elements; KEYCODE actions take their key lists from adfKeyCodes, so key codes must
            // be read first.
            ADFActionLibrary adfActionLibrary = new ADFActionLibrary();

            string ADFDefXSDFile = ADFCodecDefPath;

            if (File.Exists(ADFDefXSDFile))
            {

                // Each reader loads the whole file again and applies the same checks: missing
                // file, duplicate version entries and unknown version each throw.
                XElement doc = XElement.Load(ADFDefXSDFile);

                // Unlike the (string) cast used by the other readers, .Value here throws if any
                // ADFVersion element lacks a version attribute.
                IEnumerable<XElement> versionsinfo =
                    from c in doc.Elements("ADFVersion")
                    where c.Attribute("version").Value == ADFVersion
                    select c;

                if (versionsinfo.Count() > 1)
                {
                    throw new Exception("The ADF version " + ADFVersion + " has duplicate entries in " + ADFDefXSDFile + " ADF Definition file");
                }
                else if (versionsinfo.Any())
                {
                    // Group IDs are parsed as decimal, and so are the group references of the
                    // actions below, so the two match as numbers.
                    var agroups = from c in versionsinfo.First().Element("ADFActionGroups").Elements("ActionGroup")
                                  select new
                                  {
                                      groupID = Convert.ToInt32(c.Value),
                                      textID = (int)c.Attribute("text-id"),
                                      name = c.Attribute("name").Value
                                  };

                    // Opcodes are hex; value and data types come from the first Options element,
                    // while the option children come only from Options elements whose value-type
                    // is not NONE in any case.
                    var allActions = from c in versionsinfo.First().Element("ADFActionList").Elements("ADFActionItem")
                                     select new
                                     {
                                         name = c.Element("Action").Value,
                                         langID = (int)c.Element("Action").Attribute("text-id"),
                                         actionHexValue = Convert.ToInt32(c.Element("ActionHexValue").Value, 16),
                                         index = (int)c.Attribute("index"),
                                         groupID = int.Parse(c.Element("ActionGroup").Value),
                                         barcode = c.Element("Barcode").Value,
                                         optionsLangID = (int)c.Element("Options").Attribute("text-id"),
                                         optionsTitle = c.Element("Options").Attribute("title").Value,
                                         valueType = c.Element("Options").Attribute("value-type").Value,
                                         dataType = c.Element("Options").Attribute("data-type").Value,
                                         options = c.Elements("Options").Where(op => op.Attribute("value-type").Value.Trim()
                                                                                                  .ToUpper() != "NONE")
                                                                                                  .Elements()
                                     };

                    foreach (var action in allActions)
                    {
                        ADFAction adfAction = new ADFAction(action.index,
                                                            action.name,
                                                            action.langID,
                                                            action.barcode,
                                                            action.actionHexValue,
                                                            action.valueType,
                                                            action.dataType,
                                                            action.optionsTitle, action.optionsLangID);

                        // Actions with no option children keep their default Min, Max, key codes
                        // and values.
                        if (action.options.Any())
                        {
                            switch (action.dataType.Trim().ToUpper())
                            {
                                case "RANGE":
                                    {
                                        // Each of min, max, stepper and measurement must appear
                                        // exactly once, or Single throws; the first three are hex.
                                        adfAction.Min = Convert.ToInt32(action.options.Single(c => c.Name == "min").Value, 16);
                                        adfAction.Max = Convert.ToInt32(action.options.Single(c => c.Name == "max").Value, 16);
                                        adfAction.Stepper = Convert.ToInt32(action.options.Single(c => c.Name == "stepper").Value, 16);
                                        adfAction.Measurement = action.options.Single(c => c.Name == "measurement").Value;
                                        break;
                                    }
                                case "KEYCODE":
                                    {
                                        // The keycode-group value is hex and must name a group
                                        // read by GetADFKeyCodes, or the lookup throws
                                        // KeyNotFoundException.
                                        int groupID = Convert.ToInt32(action.options.Single(c => c.Name == "keycode-group").Value, 16);

                                        adfAction.KeyCodeList = adfKeyCodes.KeyCodeGroups[groupID].KeyCodes;

                                        break;
                                    }
                                case "CHAR":
                                case "STRING":
                                case "STRING-PAIR":
                                    {
                                        // CHAR and string actions keep only their validation text,
                                        // which is stored unparsed.
                                        adfAction.Validation = action.options.Single(c => c.Name == "validation").Value;
                                        break;
                                    }
                                default:
                                    {
                                        // CONST yields one entry and ENUM one entry per option
                                        // element, each keyed by its hex value; two options with
                                        // the same value make Add throw, and other data types get
                                        // an empty map.
                                        Dictionary<int, ADFActionValue> values = new Dictionary<int, ADFActionValue>();

                                        if (action.dataType.Trim().ToUpper() == "CONST")
                                        {
                                            int constValue = Convert.ToInt32(action.options.Single(c => c.Name == "value").Value, 16);

                                            values.Add(constValue, new ADFActionValue(constValue, ""));
                                        }

                                        if (action.dataType.Trim().ToUpper() == "ENUM")
                                        {
                                            var enums = from c in action.options
                                                        where c.Name == "option"
                                                        select c;

                                            foreach (var enumeration in enums)
                                            {
                                                values.Add(Convert.ToInt32(enumeration.Value, 16),
                                                           new ADFActionValue(Convert.ToInt32(enumeration.Value, 16),
                                                                              enumeration.Attribute("caption").Value, (int)enumeration.Attribute("text-id")));
                                            }
                                        }
                                        adfAction.ActionValues = values;
                                        break;
                                    }
                            }
                        }

                        // Each action's group must be listed in ADFActionGroups, or First throws
                        // InvalidOperationException; the group query runs again for each action.
                        var group = agroups.First(e => e.groupID == action.groupID);
                        adfActionLibrary.AddADFAction(adfAction, group.groupID, group.name, group.textID);
                    }
                }
                else
                {
                    throw new Exception("The ADFVersion " + ADFVersion + " is not supported by " + ADFDefXSDFile + " ADF Definition file");
                }
            }
            else
            {
                throw new Exception("The " + ADFDefXSDFile + " was not found");
            }

            return adfActionLibrary;
        }

        List<ADFBarcode> GetBarcodeList(string ADFVersion)
        {
            // Reads every ADFBarcode of the version; ADFValue is parsed as hex, and index and
            // text-id are cast from their attributes as integers.
            List<ADFBarcode> barcodes = new List<ADFBarcode>();

            string ADFDefXSDFile = ADFCodecDefPath;

            if (File.Exists(ADFDefXSDFile))
            {
                XElement x = XElement.Load(ADFDefXSDFile);

                IEnumerable<XElement> version = from c in x.Elements("ADFVersion")
                                                where (string) c.Attribute("version") == ADFVersion
                                                select c;
                if (version.Count() > 1)
                {
                    throw new Exception("The ADF version " + ADFVersion + " has duplicate entries in " + ADFDefXSDFile + " ADF Definition file");
                }
                else if (version.Any())
                {
                    var barcodelist = from c in version.First().Element("ADFBarcodeList").Elements("ADFBarcode")
                                      select new
                                      {
                                          index = (int)c.Attribute("index"),
                                          codeType = c.Element("CodeType").Value,
                                          textID = (int)c.Element("CodeType").Attribute("text-id"),
                                          name = c.Element("CodeType").Attribute("name").Value,
                                          value = Convert.ToInt32(c.Element("ADFValue").Value, 16),
                                          barcode = c.Element("Barcode").Value
                                      };

                    foreach (var barcode in barcodelist)
                    {
                        barcodes.Add(new ADFBarcode(barcode.codeType, barcode.name, barcode.textID, barcode.value, barcode.index, barcode.barcode));
                    }
                }
                else
                {
                    throw new Exception("The ADFVersion " + ADFVersion + " is not supported by " + ADFDefXSDFile + " ADF Definition file");
                }
            }
            else
            {
                throw new Exception("The " + ADFDefXSDFile + " was not found");
            }

            return barcodes;
        }

        ADFKeyCodes GetADFKeyCodes(string ADFVersion)
        {
            // Reads key code groups first and then fills each group with its key codes, since a
            // key code is added through its group.
            ADFKeyCodes adfKeyCodes = new ADFKeyCodes();

            string ADFDefXSDFile = ADFCodecDefPath;

            if (File.Exists(ADFDefXSDFile))
            {
                XElement doc = XElement.Load(ADFDefXSDFile);

                IEnumerable<XElement> versionsinfo =
                    from c in doc.Elements("ADFVersion")
                    where c.Attribute("version").Value == ADFVersion
                    select c;

                if (versionsinfo.Count() > 1)
                {
                    throw new Exception("The ADF version " + ADFVersion + " has duplicate entries in " + ADFDefXSDFile + " ADF Definition file");
                }
                else if (versionsinfo.Any())
                {
                    var keycodegroups =
                        from c in versionsinfo.First().Element("ADFKeyCodeGroups").Elements("KeyCodeGroup")
                        select new
                        {
                            // Key code group IDs are parsed as hex, unlike the decimal action
                            // group IDs.
                            groupID = Convert.ToInt32(c.Value, 16),
                            textID = (int)c.Attribute("text-id"),
                            name = c.Attribute("name").Value
                        };

                    foreach (var keycodegroup in keycodegroups)
                    {
                        adfKeyCodes.AddKeyCodeGroup(keycodegroup.groupID, keycodegroup.name, keycodegroup.textID);
                    }

                    IEnumerable<XElement> allkeycodes =
                        from c in versionsinfo.First().Element("KeyCodeList").Elements("KeyCode")
                        select c;

                    var allKeyCodes = from c in allkeycodes
                                      select new
                                      {
                                          name = c.Element("Name").Value,
                                          langID = (int)c.Element("Name").Attribute("text-id"),
                                          value = Convert.ToInt32(c.Element("ADFValue").Value, 16),
                                          id = (int)c.Element("KeyCodeID"),
                                          groupID = Convert.ToInt32(c.Attribute("action-hex-value").Value, 16),
                                          desc = c.Element("Description").Value,
                                          desc_LangID = (int)c.Element("Description").Attribute("text-id")
                                      };

                    foreach (var keycode in allKeyCodes)
                    {
                        adfKeyCodes.KeyCodeGroups[keycode.groupID].AddKeyCode(keycode.value, new ADFKeyCode(keycode.name, keycode.langID, keycode.value, keycode.id, keycode.desc, keycode.desc_LangID));
                    }
                }
                else
                {
                    throw new Exception("The ADFVersion " + ADFVersion + " is not supported by " + ADFDefXSDFile + " ADF Definition file");
                }
            }
            else
            {
                throw new Exception("The " + ADFDefXSDFile + " was not found");
            }

            return adfKeyCodes;
        }

        string GetSimpleRule(string ADFVersion, string RuleTag)
        {
            // Returns the text of the SimpleRules child named by RuleTag; if that element is
            // missing, the access throws NullReferenceException.
            string rule = string.Empty;

            string ADFDefXSDFile = ADFCodecDefPath;

            if (File.Exists(ADFDefXSDFile))
            {
                XElement x = XElement.Load(ADFDefXSDFile);

                IEnumerable<XElement> version = from c in x.Elements("ADFVersion")
                                                where (string) c.Attribute("version") == ADFVersion
                                                select c;

                if (version.Count() > 1)
                {
                    throw new Exception("The ADF version " + ADFVersion + " has duplicate entries in " + ADFDefXSDFile + " ADF Definition file");
                }
                else if (version.Any())
                {
                    rule = version.First().Element("SimpleRules").Element(RuleTag).Value;
                }
                else
                {
                    throw new Exception("The ADFVersion " + ADFVersion + " is not supported by " + ADFDefXSDFile + " ADF Definition file");
                }
            }
            else
            {
                throw new Exception("The " + ADFDefXSDFile + " was not found");
            }

            return rule;
        }

        int GetCriteriaUpperLimit(string ADFVersion, string key)
        {
            int result = 0;

            string ADFDefXSDFile = ADFCodecDefPath;

            if (File.Exists(ADFDefXSDFile))
            {
                XElement x = XElement.Load(ADFDefXSDFile);

                IEnumerable<XElement> version = from c in x.Elements("ADFVersion")
                                                where (string) c.Attribute("version") == ADFVersion
                                                select c;

                if (version.Count() > 1)
                {
                    throw new Exception("The ADF version " + ADFVersion + " has duplicate entries in " + ADFDefXSDFile + " ADF Definition file");
                }

                else if (version.Any())
                {
                    // The value is parsed as a decimal integer, so a hex-style value here throws
                    // FormatException.
                    result = Convert.ToInt32(version.First().Element("miscellaneous").Element(key).Value);
                }
                else
                {
                    throw new Exception("The ADFVersion " + ADFVersion + " is not supported by " + ADFDefXSDFile + " ADF Definition file");
                }
            }
            else
            {
                throw new Exception("The " + ADFDefXSDFile + " was not found");
            }

            return result;
        }

        Dictionary<int, string> GetCriteriaConditions(string ADFVersion, string GroupTag)
        {
            Dictionary<int, string> criteriaCollection = new Dictionary<int, string>();

            string ADFDefXSDFile = ADFCodecDefPath;

            if (File.Exists(ADFDefXSDFile))
            {
                XElement x = XElement.Load(ADFDefXSDFile);

                IEnumerable<XElement> version = from c in x.Elements("ADFVersion")
                                                where (string) c.Attribute("version") == ADFVersion
                                                select c;

                if (version.Count() > 1)
                {
                    throw new Exception("The ADF version " + ADFVersion + " has duplicate entries in " + ADFDefXSDFile + " ADF Definition file");
                }
                else if (version.Any())
                {
                    // Every Condition under the group element is added under its index attribute;
                    // a repeated index makes Add throw.
                    IEnumerable<XElement> codeLengthConds = version.First().Element(GroupTag).Elements("Condition");

                    foreach (XElement cond in codeLengthConds)
                    {
                        criteriaCollection.Add((int)cond.Attribute("index"), cond.Value);
                    }
                }
                else
                {
                    throw new Exception("The ADFVersion " + ADFVersion + " is not supported by " + ADFDefXSDFile + " ADF Definition file");
                }
            }
            else
            {
                throw new Exception("The " + ADFDefXSDFile + " was not found");
            }

            return criteriaCollection;
        }

        /// <summary>
        /// Each character is written as its code in two hex digits, after a one-byte length. A
        /// character above 255 does not fit a byte and throws. For example, "AB" becomes "024142".
        /// The length byte is X2, so strings over 255 characters need more than two digits.
        /// </summary>
        string GetBSTRinHex(string ASCIIstr)
        {
            string hex = ASCIIstr.Length.ToString("X2");

            foreach (char c in ASCIIstr)
            {
                hex = hex + Convert.ToByte(c).ToString("X2");
            }
            return hex;
        }

        /// <summary>
        /// Reverses the byte part of GetBSTRinHex without a length prefix: each two hex digits
        /// become one character, so "4142" gives "AB"; callers pass exactly 2N characters cut after
        /// the length byte.
        /// </summary>
        string GetStringFromHex(string HEXstr)
        {
            string AsciiString = "";

            for (int i = 0; i < HEXstr.Length; i = i + 2)
            {
                AsciiString = AsciiString + (char)Byte.Parse(HEXstr.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
            }

            return AsciiString;
        }

        #endregion


        /// <summary>
        /// The instance lives in a static readonly field of this nested class, so the runtime's
        /// type initialisation creates it exactly once.
        /// </summary>
        private class Nested
        {
            internal static readonly ADFRuleMachine instance = new ADFRuleMachine();
        }
    }
}
