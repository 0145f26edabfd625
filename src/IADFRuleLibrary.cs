using System.Collections.Generic;

namespace NGADFMachine
{
    #region IADFRuleLibrary
    /// <summary>
    /// The operations on an ADF rule library file (.ADFLIB)
    /// </summary>
    public interface IADFRuleLibrary
    {
        /// <summary>
        /// Loads the rules of the library file at the given path
        /// </summary>
        List<ADFRule> GetADFRuleLibrary(string filePath);

        /// <summary>
        /// Loads the rules of the library file at LibraryPath
        /// </summary>
        List<ADFRule> GetADFRuleLibrary();

        /// <summary>
        /// Saves the given rules as the library
        /// </summary>
        bool SaveRuleLibrary(List<ADFRule> RuleToSave);

        /// <summary>
        /// Merges a library file into the library
        /// </summary>
        bool ImportFromFile(string FilePath, bool Overwrite);

        /// <summary>
        /// Writes the given rules to a library file
        /// </summary>
        bool ExportToFile(List<ADFRule> RulesToSave, string FilePath);

        /// <summary>
        /// Copies the library file to another path
        /// </summary>
        bool ExportLibraryToFile(string FilePath, bool choice);

        /// <summary>
        /// Deletes the given rules from the library
        /// </summary>
        bool DeleteRuleFromLibrary(List<ADFRule> RulesToDelete);

        /// <summary>
        /// Proposes a rule name that the given rules don't use
        /// </summary>
        string GetNewADFRuleName(string Name, List<ADFRule> SourceRuleList);
    }
    #endregion
}
