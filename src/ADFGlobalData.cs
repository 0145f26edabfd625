using System.Collections.Generic;

namespace NGADFMachine
{
    #region ADFGlobalData
    /// <summary>
    /// Everything about one ADF version that rules are read and written with, as loaded from the
    /// ADF codec definition file by ADFRuleMachine.InitialiseADF
    /// </summary>
    public class ADFGlobalData
    {
        #region Constructor

        /// <summary>
        /// Builds the global data of one ADF version
        /// </summary>
        public ADFGlobalData(Dictionary<int, ADFBarcode> BarcodeTypes, ADFKeyCodes KeyCodes,
            Dictionary<int, string> CodeLengthPositions, ADFActionLibrary ActionLibrary, int CodeLengthMaximum,
            int TotalMemory, int ActionMemoryPerRuleMax, int CriteriaMemoryPerRuleMax,
            int StringToMatchMaxLength, int StringToMatchMaxPosition, string Version)
        {
            this.BarcodeTypes = BarcodeTypes;
            this.KeyCodes = KeyCodes;
            this.CodeLengthPositions = CodeLengthPositions;
            this.ActionLibrary = ActionLibrary;
            this.CodeLengthMaximum = CodeLengthMaximum;
            this.TotalMemory = TotalMemory;
            this.TotalADFMemoryLeft = TotalMemory;
            this.ActionMemoryPerRuleMax = ActionMemoryPerRuleMax;
            this.CriteriaMemoryPerRuleMax = CriteriaMemoryPerRuleMax;
            this.StringToMatchMaxLength = StringToMatchMaxLength;
            this.StringToMatchMaxPosition = StringToMatchMaxPosition;
            this.Version = Version;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Barcode types by their ADF value
        /// </summary>
        public Dictionary<int, ADFBarcode> BarcodeTypes { get; private set; }

        /// <summary>
        /// Key code groups
        /// </summary>
        public ADFKeyCodes KeyCodes { get; private set; }

        /// <summary>
        /// Code length conditions by index
        /// </summary>
        public Dictionary<int, string> CodeLengthPositions { get; private set; }

        /// <summary>
        /// The actions of this version
        /// </summary>
        public ADFActionLibrary ActionLibrary { get; private set; }

        /// <summary>
        /// Longest barcode length a rule can ask for
        /// </summary>
        public int CodeLengthMaximum { get; private set; }

        /// <summary>
        /// Total ADF memory
        /// </summary>
        public int TotalMemory { get; set; }

        /// <summary>
        /// ADF memory not yet used
        /// </summary>
        public int TotalADFMemoryLeft { get; set; }

        /// <summary>
        /// Action memory per rule max
        /// </summary>
        public int ActionMemoryPerRuleMax { get; set; }

        /// <summary>
        /// Criteria memory per rule max
        /// </summary>
        public int CriteriaMemoryPerRuleMax { get; set; }

        /// <summary>
        /// Longest string to match
        /// </summary>
        public int StringToMatchMaxLength { get; private set; }

        /// <summary>
        /// Furthest position of a string to match
        /// </summary>
        public int StringToMatchMaxPosition { get; private set; }

        /// <summary>
        /// The ADF version
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// String to match position conditions by index
        /// </summary>
        public Dictionary<int, string> StringAtPositionOptions { get; set; }

        /// <summary>
        /// Ready-made buffer of a rule that appends an Enter
        /// </summary>
        public string AppendAnEnterADFBuffer { get; set; }

        /// <summary>
        /// Ready-made buffer of a rule that appends a Tab
        /// </summary>
        public string AppendATabADFBuffer { get; set; }

        #endregion
    }
    #endregion
}
