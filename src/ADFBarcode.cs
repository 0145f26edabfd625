namespace NGADFMachine
{
    #region ADFBarcode
    /// <summary>
    /// A barcode type that rules can select
    /// </summary>
    public class ADFBarcode
    {
        /// <summary>
        /// Builds a barcode type as the codec definition file gives it
        /// </summary>
        public ADFBarcode(string codeType, string name, int textID, int adfValue, int index, string barcode)
        {
            CodeType = codeType;
            Name = name;
            TextID = textID;
            ADFValue = adfValue;
            Index = index;
            Barcode = barcode;
        }

        /// <summary>
        /// The code type
        /// </summary>
        public string CodeType { get; private set; }

        /// <summary>
        /// The display name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Text ID of the name
        /// </summary>
        public int TextID { get; private set; }

        /// <summary>
        /// The byte that stands for this type in an ADF buffer
        /// </summary>
        public int ADFValue { get; private set; }

        /// <summary>
        /// Position in the definition file
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// The barcode family
        /// </summary>
        public string Barcode { get; private set; }
    }
    #endregion
}
