using System.Collections.Generic;

namespace NGADFMachine
{
    #region ADFRuleSet
    /// <summary>
    /// One of the rule sets of an ADF buffer, with its rules in order
    /// </summary>
    public class ADFRuleSet
    {
        /// <summary>
        /// Builds an empty rule set
        /// </summary>
        /// <param name="index">The rule set's index, 0 to 4</param>
        /// <param name="name">The rule set's name</param>
        /// <param name="globalData">The global data of its ADF version</param>
        public ADFRuleSet(int index, string name, ref ADFGlobalData globalData)
        {
            Index = index;
            Name = name;
            GlobalData = globalData;
            Rules = new List<ADFRule>();
        }

        /// <summary>
        /// The rule set's index
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// The rule set's name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The global data of its ADF version
        /// </summary>
        public ADFGlobalData GlobalData { get; private set; }

        /// <summary>
        /// The rules, in order
        /// </summary>
        public List<ADFRule> Rules { get; set; }

        /// <summary>
        /// Adds a rule at the end
        /// </summary>
        public void AddRule(ref ADFRule rule)
        {
            Rules.Add(rule);
        }
    }
    #endregion

    #region ADFRule
    /// <summary>
    /// One ADF rule: the criteria a scanned code must meet and the actions applied to it
    /// </summary>
    public class ADFRule
    {
        /// <summary>
        /// Builds an empty rule of the given ADF version
        /// </summary>
        public ADFRule(ref ADFGlobalData globalData)
        {
            GlobalData = globalData;
            SelectedBarcodes = new List<ADFBarcode>();
            StringToMatch = string.Empty;
            ADFActions = new List<ADFAction>();
        }

        /// <summary>
        /// The global data of the rule's ADF version
        /// </summary>
        public ADFGlobalData GlobalData { get; private set; }

        /// <summary>
        /// The rule's ADF version
        /// </summary>
        public string Version
        {
            get { return GlobalData.Version; }
        }

        /// <summary>
        /// The rule's name in the library
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The barcode types the rule applies to
        /// </summary>
        public List<ADFBarcode> SelectedBarcodes { get; private set; }

        /// <summary>
        /// The code length the rule asks for, 0 for any
        /// </summary>
        public int BarcodeLength { get; set; }

        /// <summary>
        /// Index of the code length condition
        /// </summary>
        public int CodeLengthSelection { get; set; }

        /// <summary>
        /// The string the code must hold, empty for none
        /// </summary>
        public string StringToMatch { get; private set; }

        /// <summary>
        /// Where the string must stand: 0 anywhere, 1 at the start, else that position
        /// </summary>
        public int StringToMatchPosition { get; set; }

        /// <summary>
        /// Index of the string position condition
        /// </summary>
        public int StringToMatchPositionOption { get; set; }

        /// <summary>
        /// The actions, in order
        /// </summary>
        public List<ADFAction> ADFActions { get; private set; }

        /// <summary>
        /// Sets the string to match
        /// </summary>
        public void SetStringToMatch(string stringToMatch)
        {
            StringToMatch = stringToMatch;
        }

        /// <summary>
        /// Adds an action at the end
        /// </summary>
        public void AddAction(ADFAction action)
        {
            ADFActions.Add(action);
        }

        /// <summary>
        /// Copies the rule, with lists of its own
        /// </summary>
        public ADFRule Clone()
        {
            ADFRule copy = (ADFRule)MemberwiseClone();
            copy.SelectedBarcodes = new List<ADFBarcode>(SelectedBarcodes);
            copy.ADFActions = new List<ADFAction>(ADFActions);
            return copy;
        }
    }
    #endregion
}
