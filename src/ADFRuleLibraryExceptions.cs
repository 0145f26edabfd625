using System;

namespace NGADFMachine
{
    #region SaveRuleToLibraryFailedException
    /// <summary>
    /// SaveRuleToLibraryFailedException class , indicates the exception that occured when the rules were being saved to the library
    /// </summary>
    [Serializable]
    public class SaveRuleToLibraryFailedException : Exception
    {

        #region Constructors

        /// <summary>
        /// Exception message constructor
        /// </summary>
        /// <param name="errorMessage">The error message</param>
        public SaveRuleToLibraryFailedException(string errorMessage)
            : base(errorMessage)
        {

        }

        /// <summary>
        /// Constructor to set the error message and the innerexception object
        /// </summary>
        /// <param name="errorMessage">the error message to set</param>
        /// <param name="innerEx">The inner exception object</param>
        public SaveRuleToLibraryFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }
        #endregion
    }
    #endregion

    #region ImportFromFileFailedException
    /// <summary>
    /// ImportFromFileFailedException class , indicates the exception that occured when a file was being imported into the library
    /// </summary>
    [Serializable]
    public class ImportFromFileFailedException : Exception
    {

        #region Constructors

        /// <summary>
        /// Constructor to set the error message and the innerexception object
        /// </summary>
        /// <param name="errorMessage">the error message to set</param>
        /// <param name="innerEx">The inner exception object</param>
        public ImportFromFileFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }
        #endregion
    }
    #endregion

    #region ExportToFileFailedException
    /// <summary>
    /// ExportToFileFailedException class , indicates the exception that occured when rules were being exported to a file
    /// </summary>
    [Serializable]
    public class ExportToFileFailedException : Exception
    {

        #region Constructors

        /// <summary>
        /// Constructor to set the error message and the innerexception object
        /// </summary>
        /// <param name="errorMessage">the error message to set</param>
        /// <param name="innerEx">The inner exception object</param>
        public ExportToFileFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }
        #endregion
    }
    #endregion

    #region ExportLibraryToFileFailedException
    /// <summary>
    /// ExportLibraryToFileFailedException class , indicates the exception that occured when the library file was being exported to another file
    /// </summary>
    [Serializable]
    public class ExportLibraryToFileFailedException : Exception
    {

        #region Constructors

        /// <summary>
        /// Constructor to set the error message and the innerexception object
        /// </summary>
        /// <param name="errorMessage">the error message to set</param>
        /// <param name="innerEx">The inner exception object</param>
        public ExportLibraryToFileFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }
        #endregion
    }
    #endregion

    #region DeleteRuleFromLibraryFailedException
    /// <summary>
    /// DeleteRuleFromLibraryFailedException class , indicates the exception that occured when rules were being deleted from the library
    /// </summary>
    [Serializable]
    public class DeleteRuleFromLibraryFailedException : Exception
    {

        #region Constructors

        /// <summary>
        /// Exception message constructor
        /// </summary>
        /// <param name="errorMessage">The error message</param>
        public DeleteRuleFromLibraryFailedException(string errorMessage)
            : base(errorMessage)
        {

        }

        /// <summary>
        /// Constructor to set the error message and the innerexception object
        /// </summary>
        /// <param name="errorMessage">the error message to set</param>
        /// <param name="innerEx">The inner exception object</param>
        public DeleteRuleFromLibraryFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }
        #endregion
    }
    #endregion
}
