namespace NGSolutionGlobals
{
    #region GlobalEnumerations
    /// <summary>
    /// Enumerations shared by the solution
    /// </summary>
    public static class GlobalEnumerations
    {
        /// <summary>
        /// The forms in which an ADF buffer is written
        /// </summary>
        public enum ADFBufferType
        {
            /// <summary>
            /// Each byte as 0xHH, separated by spaces
            /// </summary>
            WithSpaces,
            /// <summary>
            /// Plain hex digits
            /// </summary>
            NoSpaces
        }
    }
    #endregion
}
