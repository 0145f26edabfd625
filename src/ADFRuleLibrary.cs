using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using NGValidator;
using NGSolutionGlobals;

namespace NGADFMachine
{
    #region ADFRuleLibrary
    /// <summary>
    /// ADFRuleLibrary class is a singleton class which represents a full ADFRulelibrary file described by .ADFLIB extension
    /// </summary>
    public class ADFRuleLibrary : IADFRuleLibrary
    {
 
        #region Constructor

        /// <summary>
        /// Parameterless private constructor to avoid instatiation of this class else 
        /// than the singleton instance
        /// </summary>
        private ADFRuleLibrary()
        { }

        #endregion

        #region Fields
        /// <summary>
        /// This is the default path, relative to the process working directory, and LibraryPath can
        /// replace it.
        /// </summary>
        private string filePath = "ADF_RULE_LIBRARY.ADFLIB";

        #endregion Fields

        #region Properties

        /// <summary>
        /// Instance property to obtain the singleton proeprty
        /// </summary>
        public static ADFRuleLibrary Instance
        {
            get
            {
                return Nested.instance;
            }
        }
        /// <summary>
        /// LibraryPath property which represents the filePath to the ADFLIB file
        /// </summary>
        public string LibraryPath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }
        #endregion Properties
        #region IADFRuleLibrary Members

        /// <summary>
        /// Returns the path to write to. With overwrite, an existing file is deleted and its name
        /// is reused; otherwise a timestamped name is produced. A path with no existing file is
        /// returned unchanged.
        /// </summary>
        private string FileExistenceCheck(string fileName, bool overwrite)
        {
            FileInfo fileInfoToEvaluate = new System.IO.FileInfo(fileName);
            if (fileInfoToEvaluate.Exists)
            {
                if (overwrite)
                {
                    File.Delete(fileName);
                    return fileName;
                }
            }
            // This is reached only when overwrite is false and the file exists. A timestamp is
            // appended before the extension, for example "LIB.ADFLIB" becomes
            // "LIB<MMddyyHHmmss>.ADFLIB" in the same directory.
            if (fileInfoToEvaluate.Exists)
            {
                string DateTimeNow = DateTime.Now.ToString("MMddyyHHmmss");
                string fileNameWithoutEx = Path.GetFileNameWithoutExtension(fileName);
                string fileNameWithDate = fileNameWithoutEx + DateTimeNow + Path.GetExtension(fileName);
                return Path.Combine(fileInfoToEvaluate.DirectoryName, fileNameWithDate);
            }
            return fileName;
        }

        /// <summary>
        /// This method loads the library, deserializes it and also uses the ADFRuleMachine to get the ADFBuffer for each rule
        /// </summary>
        /// <param name="filePath">The File path to the library</param>
        /// <returns>The list of rules</returns>
        public List<ADFRule> GetADFRuleLibrary(string filePath)
        {
            List<ADFRule> ADFRuleLibrarySets = new List<ADFRule>();
            XmlDocument xmlDoc = new XmlDocument();
            // With the resolver set to null, external entities and DTDs are not fetched while the
            // library file is loaded.
            xmlDoc.XmlResolver = null;
            if (File.Exists(filePath))
            {
                string xmlFileString = File.ReadAllText(filePath);
                xmlDoc.LoadXml(xmlFileString);
                XmlElement xmlRoot = xmlDoc.DocumentElement;
                if (xmlRoot.LocalName != "ADFRuleLibrary")
                {
                    throw new ADFRuleLibraryLoadingFailedException("Invalid ADFRuleLibrary!,Exception Ocurred Because The Xml File Cannot Be Read and ADFRuleLibrary  file Deserialization Failed,please contact the help desk.");
                }
                else if (xmlRoot.Attributes["version"].Value != "1.0")
                {
                    throw new ADFRuleLibraryLoadingFailedException("Version Mismatch");
                }
                XmlNodeList ADFLibraryBufferNodesList = xmlRoot.GetElementsByTagName("library");
                // A valid file with no library nodes loads as an empty list instead of raising an
                // error.
                if (ADFLibraryBufferNodesList.Count < 1)
                {
                    return ADFRuleLibrarySets;
                }

                ADFGlobalData globalData;
                Dictionary<int, ADFRuleSet> ADFRuleSetBuffers;
                XmlNodeList ruleList;
                int ctr;
                foreach (XmlNode ADFBufferNode in ADFLibraryBufferNodesList)
                {
                    // Each library node is parsed with global data built from its own version
                    // attribute. A file can therefore hold rules from several versions, and they
                    // are merged into one list.
                    globalData = ADFRuleMachine.Instance.InitialiseADF(ADFBufferNode.Attributes["version"].Value);
                    //Load Library Parameters
                    globalData.ActionMemoryPerRuleMax = ADFConstants.ACTION_MEM_PER_RULE_MAX;
                    globalData.CriteriaMemoryPerRuleMax = ADFConstants.CRITERIA_MEM_PER_RULE_MAX;
                    globalData.TotalMemory = int.MaxValue;
                    globalData.TotalADFMemoryLeft = int.MaxValue;

                    // The trailing space is appended to the buffer text before it is parsed.
                    // Memory totals were set to int.MaxValue just above, so loading a library is
                    // not limited by device memory.
                    ADFRuleSetBuffers = ADFRuleMachine.Instance.GetADFRuleSets(ADFBufferNode.SelectSingleNode("adf-buffer").InnerText + " ", ref globalData);
                    ruleList = ADFBufferNode.SelectNodes("rule-names/*");
                    ctr = 0;
                    // Names are assigned to rules by position in the rule-names list. Once the
                    // names run out, the remaining rules are called "Untitled". Only rule set 0 of
                    // each buffer is read.
                    foreach (ADFRule xRule in ADFRuleSetBuffers[0].Rules)
                    {
                        if (ruleList.Count >= ctr + 1)
                        {
                            xRule.Name = ruleList[ctr].InnerText;
                            ctr++;
                        }
                        else
                        {
                            xRule.Name = "Untitled";
                        }
                    }

                    ADFRuleLibrarySets.AddRange(ADFRuleSetBuffers[0].Rules);
                }
            }
            else
            {
                throw new ADFRuleLibraryLoadingFailedException("The File " + filePath + " does not exist , please check");
            }
            return ADFRuleLibrarySets;
        }
        /// <summary>
        /// This method loads the library, deserializes it and also uses the ADFRuleMachine to get the ADFBuffer for each rule
        /// </summary>
        /// <returns>The list of rules</returns>
        public List<ADFRule> GetADFRuleLibrary()
        {
            return (GetADFRuleLibrary(this.LibraryPath));
        }

        /// <summary>
        /// This library utilises the ADFRuleMachine to get the ADfbuffer for each rule , serializes it and saves it to the library file path
        /// </summary>
        /// <param name="RuleToSave">The rule set which is to be saved</param>
        /// <returns>True/False, as the export returns</returns>
        public bool SaveRuleLibrary(List<ADFRule> RuleToSave)
        {
            bool returnValue = false;
            string FilePath = this.LibraryPath;
            try
            {
                returnValue = ExportToFile(RuleToSave, FilePath);
            }
            catch (IOException ioEx)
            {
                // Rethrowing with "throw ioEx" resets the stack trace. IO errors reach the caller
                // unwrapped, while other errors become SaveRuleToLibraryFailedException.
                throw ioEx;
            }
            catch (IndexOutOfRangeException ioe)
            {
                returnValue = false;
                throw new SaveRuleToLibraryFailedException("Saving Rules To Library Failed:" + ioe.Message + "\n" + ioe.StackTrace, ioe);
            }
            catch (SaveRuleToLibraryFailedException srlfEx)
            {
                returnValue = false;
                throw new SaveRuleToLibraryFailedException("Saving Rules To Library Failed:" + srlfEx.Message + "\n" + srlfEx.StackTrace, srlfEx.InnerException);
            }
            catch (Exception ex)
            {
                returnValue = false;
                throw new SaveRuleToLibraryFailedException("Unknown Exception Occured " + ex.Message + "\n" + ex.StackTrace, ex);

            }
            return returnValue;
        }
        /// <summary>
        /// This rule imports a Library file and merges it to ADF_RULE_LIBRARY file
        /// </summary>
        /// <param name="FilePath">The path of the xml file</param>
        /// <param name="Overwrite">overwrite rule ?</param>
        /// <returns>true/false bool</returns>
        public bool ImportFromFile(string FilePath, bool Overwrite)
        {
            bool returnValue = false;
            List<ADFRule> oldRuleList = new List<ADFRule>();
            List<ADFRule> newRuleList = new List<ADFRule>();
            try
            {
                // The target library must exist before importing. Its FileNotFoundException is
                // wrapped as ImportFromFileFailedException.
                if (!File.Exists(this.LibraryPath))
                {
                    throw new FileNotFoundException("File : " + this.LibraryPath + " not found.");
                }
                oldRuleList = this.GetADFRuleLibrary(this.LibraryPath);
                newRuleList = this.GetADFRuleLibrary(FilePath);
                int positionToUpdate;
                int ctrOldRuleList;
                foreach (ADFRule newRule in newRuleList)
                {

                    // In overwrite mode, the first old rule with the same name is removed and the
                    // new rule is appended at the end, so it does not keep its old position.
                    // Without overwrite, the new rule is renamed until its name is unique.
                    if (Overwrite == true)
                    {
                        positionToUpdate = -1;
                        for (ctrOldRuleList = 0; ctrOldRuleList < oldRuleList.Count; ctrOldRuleList++)
                        {

                            if (oldRuleList[ctrOldRuleList].Name == newRule.Name)
                            {
                                positionToUpdate = ctrOldRuleList;
                                break;
                            }
                        }
                        if (positionToUpdate >= 0)
                        {
                            oldRuleList.RemoveAt(positionToUpdate);
                        }
                        oldRuleList.Add(newRule);
                    }
                    else
                    {
                        // The name is checked against oldRuleList, which already holds the rules
                        // imported earlier in this loop, so two imported rules with the same name
                        // also get distinct names.
                        newRule.Name = GetNewADFRuleName(newRule.Name, oldRuleList);
                        oldRuleList.Add(newRule);
                    }
                }
                returnValue = SaveRuleLibrary(oldRuleList);

            }
            catch (FileNotFoundException fnfEx)
            {
                returnValue = false;
                throw new ImportFromFileFailedException("Import From File Failed:" + fnfEx.Message + "\n" + fnfEx.StackTrace, fnfEx);
            }
            catch (ImportFromFileFailedException ioe)
            {
                returnValue = false;
                throw new ImportFromFileFailedException("Import From The File Failed: " + ioe.Message + "\n" + ioe.StackTrace, ioe.InnerException);

            }
            catch (Exception ex)
            {
                returnValue = false;
                throw new ImportFromFileFailedException("Unknown Exception Occured: " + ex.Message + "\n" + ex.StackTrace, ex);

            }
            return returnValue;
        }
        /// <summary>
        /// Export The Rules To The Said File
        /// </summary>
        /// <param name="RulesToSave">Rule List</param>
        /// <param name="FilePath">The file to be exported</param>
        /// <returns>True/False</returns>
        public bool ExportToFile(List<ADFRule> RulesToSave, string FilePath)
        {
            try
            {
                Dictionary<string, string> ADFBuffer = new Dictionary<string, string>();
                Dictionary<string, List<string>> ruleNames = new Dictionary<string, List<string>>();
                // Passing overwrite = true deletes any existing file at this path and keeps the
                // same name. The FileMode.Create that follows then starts from an empty file.
                string filePath = FileExistenceCheck(FilePath, true);
                using FileStream fileStreamToSave = new FileStream(filePath, FileMode.Create);
                Dictionary<string, List<ADFRule>> SeparatedRuleSets = new Dictionary<string, List<ADFRule>>();
                foreach (ADFRule rule in RulesToSave)
                {
                    if (SeparatedRuleSets.ContainsKey(rule.GlobalData.Version) == false)
                    {
                        SeparatedRuleSets.Add(rule.GlobalData.Version, new List<ADFRule>());
                    }
                    SeparatedRuleSets[rule.GlobalData.Version].Add(rule);
                }
                ADFGlobalData globalData;
                Dictionary<int, ADFRuleSet> ADFRuleSetBuffers;
                string ADFRuleSetBuffer;
                foreach (List<ADFRule> ruleSetList in SeparatedRuleSets.Values)
                {
                    // Rules are written in chunks of 100 per version. The bound uses <=, so 250
                    // rules gives ctr 0..2 with GetRange counts of 100, 100 and 50. When the count
                    // is an exact multiple of 100, such as 200, the last pass computes a count of
                    // 0 and writes an empty chunk.
                    for (int ctr = 0; ctr <= (ruleSetList.Count / 100); ctr++)
                    {
                        // Every chunk takes its global data from the first rule of its version
                        // group. The group is never empty, because a list is only created when a
                        // rule is added to it.
                        globalData = ruleSetList[0].GlobalData;
                        ADFRuleSetBuffers = new Dictionary<int, ADFRuleSet>();
                        ADFRuleSetBuffers.Add(0, new ADFRuleSet(0, "Default", ref globalData));
                        // The count is the lesser of 100 and the rules remaining. For 150 rules,
                        // chunk 0 takes 100 and chunk 1 takes 150 - 100 = 50.
                        ADFRuleSetBuffers[0].Rules = ruleSetList.GetRange(ctr * 100, ruleSetList.Count > ((ctr + 1) * 100) ? 100 : (ruleSetList.Count - ctr * 100));
                        ADFRuleSetBuffer = ADFRuleMachine.Instance.GetADFBuffer(ADFRuleSetBuffers, GlobalEnumerations.ADFBufferType.WithSpaces);
                        // The key is the version padded to six characters, then "-" and the chunk
                        // index, for example "1.2   -0". Keys must be unique per version and
                        // chunk, because Dictionary.Add throws on a duplicate key.
                        ADFBuffer.Add(ruleSetList[0].GlobalData.Version.PadRight(6) + "-" + ctr, ADFRuleSetBuffer);
                        ruleNames.Add(ruleSetList[0].GlobalData.Version.PadRight(6) + "-" + ctr, new List<string>(ADFRuleSetBuffers[0].Rules.Select(n => n.Name)));
                    }
                }
                Xmlwrite.XMLDomMethodSerialize(fileStreamToSave, ADFBuffer, ruleNames);

                // The integrity hash is added only after the XML has been serialized into the
                // file. The method's return value is the result of that hashing step.
                return NGValidator.Validator.AddSelfHash(filePath);

            }
            catch (IOException ioEx)
            {
                throw ioEx;
            }
            catch (IndexOutOfRangeException ioe)
            {
                throw new ExportToFileFailedException("Export To File Failed:" + ioe.Message + "\n" + ioe.StackTrace, ioe);

            }
            catch (SaveRuleToLibraryFailedException srlEx)
            {
                throw new ExportToFileFailedException("Export To File Failed:" + srlEx.Message + "\n" + srlEx.StackTrace, srlEx);
            }
            catch (ExportToFileFailedException etfEx)
            {
                throw new ExportToFileFailedException("Export To File Failed:" + etfEx.Message + "\n" + etfEx.StackTrace, etfEx);
            }
            catch (Exception ex)
            {
                throw new ExportToFileFailedException("Unknown Exception Ocurred: " + ex.Message + "\n" + ex.StackTrace, ex);
            }
        }
        /// <summary>
        /// This method exports the Library File to another file
        /// </summary>
        /// <param name="FilePath">The path of the xml file to export</param>
        /// <param name="choice">Overwrite?</param>
        /// <returns>true/false bool</returns>
        public bool ExportLibraryToFile(string FilePath, bool choice)
        {
            bool returnValue = false;
            try
            {
                FileInfo fileToCopyFrom = new FileInfo(this.LibraryPath);
                // With choice true, an existing destination is overwritten. Otherwise a
                // timestamped name is chosen whenever the destination exists, so CopyTo never
                // meets an existing file on that branch.
                if (choice == true)
                {
                    fileToCopyFrom.CopyTo(FilePath, choice);
                }
                else
                {
                    string newPath = FileExistenceCheck(FilePath, false);
                    fileToCopyFrom.CopyTo(newPath, choice);
                }
                returnValue = true;
            }
            catch (ExportLibraryToFileFailedException elfEx)
            {
                returnValue = false;
                throw new ExportLibraryToFileFailedException("Export Library To File Failed: " + elfEx.Message + "\n" + elfEx.StackTrace, elfEx.InnerException);
            }
            catch (Exception exNew)
            {
                returnValue = false;
                throw new ExportLibraryToFileFailedException("Unknown Exception Ocurred " + exNew.Message + "\n" + exNew.StackTrace, exNew);
            }
            return returnValue;
        }


        /// <summary>
        /// Delete the rule from library
        /// </summary>
        /// <param name="RulesToDelete">List of Selected Rules to delete</param>
        /// <returns>True/False</returns>
        public bool DeleteRuleFromLibrary(List<ADFRule> RulesToDelete)
        {
            bool returnValue = false;
            try
            {
                // An empty list is rejected with IndexOutOfRangeException, which the handler below
                // turns into DeleteRuleFromLibraryFailedException.
                if (RulesToDelete.Count == 0)
                {
                    throw new IndexOutOfRangeException("Zero rules entered to delete");
                }
                List<ADFRule> FinalRuleToSet = new List<ADFRule>();
                Dictionary<string, ADFRule> RuleDictionaryToSearch = new Dictionary<string, ADFRule>();
                RuleDictionaryToSearch.Clear();
                foreach (ADFRule x in GetADFRuleLibrary())
                {
                    // Names are used as dictionary keys, so a library holding two rules with the
                    // same name throws here. That exception is wrapped as a delete failure.
                    RuleDictionaryToSearch.Add(x.Name, x);
                }
                foreach (ADFRule rule in RulesToDelete)
                {
                    if (RuleDictionaryToSearch.ContainsKey(rule.Name))
                    {
                        RuleDictionaryToSearch.Remove(rule.Name);
                    }
                    else
                    {
                        throw new DeleteRuleFromLibraryFailedException("The " + rule.Name + " does not exist in the library");
                    }
                }
                // The rules left are saved in the dictionary's enumeration order, which is not
                // guaranteed to match the original file order.
                foreach (string key in RuleDictionaryToSearch.Keys)
                {
                    FinalRuleToSet.Add(RuleDictionaryToSearch[key]);
                }
                returnValue = this.SaveRuleLibrary(FinalRuleToSet);
                if (returnValue == false)
                {
                    throw new SaveRuleToLibraryFailedException("Saving rule to the library failed,please check");
                }

            }
            catch (IndexOutOfRangeException ioEx)
            {
                returnValue = false;
                throw new DeleteRuleFromLibraryFailedException("Deletion Of Rules From The Library Failed:" + ioEx.Message + "\n" + ioEx.StackTrace, ioEx);

            }
            catch (ADFRuleLibraryLoadingFailedException alfEx)
            {
                returnValue = false;
                throw new DeleteRuleFromLibraryFailedException("Deletion Of Rules From The Library Failed: " + alfEx.Message + "\n" + alfEx.StackTrace, alfEx);
            }
            catch (SaveRuleToLibraryFailedException srftl)
            {
                returnValue = false;
                throw new DeleteRuleFromLibraryFailedException("Deletion Of Rules From The Library Failed: " + srftl.Message + "\n" + srftl.StackTrace, srftl.InnerException);
            }
            catch (Exception ns)
            {
                returnValue = false;
                throw new DeleteRuleFromLibraryFailedException("Unknown Exception Occured: " + ns.Message + "\n" + ns.StackTrace, ns);
            }
            return returnValue;
        }
        /// <summary>
        /// Get a new ADFRuleName if the name is not valid , else performs the same
        /// </summary>
        /// <param name="Name">The proposed rule name</param>
        /// <param name="SourceRuleList">The rules whose names must not be repeated</param>
        /// <returns>A rule name not used in the source list</returns>
        public string GetNewADFRuleName(string Name, List<ADFRule> SourceRuleList)
        {
            // A null Name throws here. A blank name falls back to "New Rule".
            if (Name.Trim() == "")
            {
                Name = "New Rule";
            }
            string newName = Name;
            bool Exists = true;
            int ruleNumber = 0;
            // A trailing "_<positive number>" is stripped so that numbering starts again from the
            // base name. For example "Scan_3" becomes base "Scan", and the first free name among
            // "Scan", "Scan_1" and so on is chosen. The condition > 1 requires at least two
            // characters before the underscore.
            if (Name.LastIndexOf('_') > 1 && Name.LastIndexOf('_') + 1 < Name.Length)
            {
                int.TryParse(Name.Substring(Name.LastIndexOf('_') + 1), out ruleNumber);
                if (ruleNumber > 0)
                {
                    Name = Name.Substring(0, Name.LastIndexOf('_'));
                }
            }
            // There are Count + 1 candidates, and at most Count names can be taken, so one
            // candidate is always free. The timestamp fallback below cannot be reached through
            // this loop.
            for (int i = 0; i <= SourceRuleList.Count; i++)
            {
                Exists = true;
                newName = Name + ((i == 0) ? "" : "_" + (i));
                int matchCount = SourceRuleList.Count(n => n.Name == newName);
                if (matchCount == 0)
                {
                    Exists = false;
                    break;
                }
            }
            if (Exists == false)
            {
                return newName;
            }
            return newName + "_" + DateTime.Now.ToString("mmssffffff");
        }
        #endregion

        #region Nested TypeDef(Singleton)

        /// <summary>
        /// Nested Class to implement the singleton design pattern
        /// </summary>
        private class Nested
        {
            static Nested()
            {
            }
            /// <summary>
            /// The static constructor stops the type from being marked beforefieldinit, so the
            /// instance is created on first access to Instance. The CLR guarantees this
            /// initialization is thread-safe.
            /// </summary>
            internal static readonly ADFRuleLibrary instance = new ADFRuleLibrary();
        }
        #endregion
    }
    #endregion
    #region ADFRuleLibraryLoadingFailedException
    /// <summary>
    /// ADFRuleLibraryLoadingFailedException class , indicates the exception that occured when the ADFRuleLibrary was being loaded
    /// </summary>
    [Serializable]
    public class ADFRuleLibraryLoadingFailedException : Exception
    {

        #region Constructors

        /// <summary>
        /// parameterless constructor
        /// </summary>
        public ADFRuleLibraryLoadingFailedException()
        {

        }

        /// <summary>
        /// Exception message constructor
        /// </summary>
        /// <param name="errorMessage">The error message to build the ADFRuleLoadingFailedException class</param>
        public ADFRuleLibraryLoadingFailedException(string errorMessage)
            : base(errorMessage)
        {

        }
        /// <summary>
        /// Constructor to set the erroe message and the innerexception object
        /// </summary>
        /// <param name="errorMessage">the error message to set</param>
        /// <param name="innerEx">Thne inner exception object</param>
        public ADFRuleLibraryLoadingFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }

        /// <summary>
        /// protected constructor needed for serialization.
        /// </summary>
        protected ADFRuleLibraryLoadingFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }
        #endregion
    }
#endregion

    #region ADFConstants
    /// <summary>
    /// ADFConstants which represent the constants needed to write a buffer.
    /// </summary>
    public class ADFConstants
    {
        /// <summary>
        /// Maximum action memory per rule, in bytes
        /// </summary>
        public const int ACTION_MEM_PER_RULE_MAX = 50;
        /// <summary>
        /// Maximum criteria memory per rule ,in bytes
        /// </summary>
        public const int CRITERIA_MEM_PER_RULE_MAX = 50;
        /// <summary>
        /// Total ADF Memory in kbytes
        /// </summary>
        public const int TOT_MEMORY_MAX = 256;
        /// <summary>
        /// ADF prefix
        /// </summary>
        public const string PREFIX = "2188";
        /// <summary>
        /// ARRAY OFFSET LSB
        /// </summary>
        public const string ARRAY_OFFSET_LSB = "00";
        /// <summary>
        /// ARRAY OFFSET MSB
        /// </summary>
        public const string ARRAY_OFFSET_MSB = "00";
        /// <summary>
        /// Length of byte in HEX format
        /// </summary>
        public const int BYTE_LENGTH = 2;
        /// <summary>
        /// Length of Nibble
        /// </summary>
        public const int NIBBLE_LENGTH = 1;
        /// <summary>
        /// CRITERIA_RULESET_ID
        /// </summary>
        public const char CRITERIA_RULESET_ID = 'A';
        /// <summary>
        /// CRITERIA_CODETYPE_ID
        /// </summary>
        public const char CRITERIA_CODETYPE_ID = 'D';
        /// <summary>
        /// CRITERIA_CODELENGTH_ID
        /// </summary>
        public const char CRITERIA_CODELENGTH_ID = '7';
        /// <summary>
        /// CRITERIA STR MATCH START ID
        /// </summary>
        public const char CRITERIA_STRMATCH_START_ID = '8';
        /// <summary>
        /// CRITERIA STR MATCH AT ID
        /// </summary>
        public const char CRITERIA_STRMATCH_AT_ID = '9';
        /// <summary>
        /// CRITERIA STR MATCH ANYWHERE ID
        /// </summary>
        public const char CRITERIA_STRMATCH_ANYWHERE_ID = 'C';
        /// <summary>
        /// CRITERIA START ID
        /// </summary>
        public const string CRITERIA_START_ID = "11";
        /// <summary>
        /// CRITERIA START ID 2
        /// </summary>
        public const string CRITERIA_START_ID_2 = "10";
        /// <summary>
        /// CRITERIA END ID
        /// </summary>
        public const char CRITERIA_END_ID = 'F';
        /// <summary>
        /// PLACEHOLDER_CHAR
        /// </summary>
        public const char PLACEHOLDER_CHAR = 'E';
        /// <summary>
        /// LANG_ID
        /// </summary>
        public const string LANG_ID = "text-id";
        /// <summary>
        /// ADF_ACTION_GROUPS
        /// </summary>
        public const string ADF_ACTION_GROUPS = "ADFActionGroups";
        /// <summary>
        /// ADF_ACTION_GROUP
        /// </summary>
        public const string ADF_ACTION_GROUP = "ActionGroup";
        /// <summary>
        /// ADF_ACTION_ITEM
        /// </summary>
        public const string ADF_ACTION_ITEM = "ADFActionItem";
        /// <summary>
        /// ADF_BARCODE_LIST_ITEM
        /// </summary>
        public const string ADF_BARCODE_LIST_ITEM = "ADFBarcode";
        /// <summary>
        /// ADF_CODE_LENGTH_CONDITION
        /// </summary>
        public const string ADF_CODE_LENGTH_CONDITION = "CodeLengthCondition";
    }
    #endregion
}
