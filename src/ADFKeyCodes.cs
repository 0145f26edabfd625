using System.Collections.Generic;

namespace NGADFMachine
{
    #region ADFKeyCodes
    /// <summary>
    /// The key code groups of an ADF version
    /// </summary>
    public class ADFKeyCodes
    {
        /// <summary>
        /// Builds an empty set of groups
        /// </summary>
        public ADFKeyCodes()
        {
            KeyCodeGroups = new Dictionary<int, ADFKeyCodeGroup>();
        }

        /// <summary>
        /// The groups by their ID
        /// </summary>
        public Dictionary<int, ADFKeyCodeGroup> KeyCodeGroups { get; private set; }

        /// <summary>
        /// Adds an empty group
        /// </summary>
        public void AddKeyCodeGroup(int groupID, string name, int textID)
        {
            KeyCodeGroups.Add(groupID, new ADFKeyCodeGroup(groupID, name, textID));
        }
    }
    #endregion

    #region ADFKeyCodeGroup
    /// <summary>
    /// A group of key codes, the values a KEYCODE action takes
    /// </summary>
    public class ADFKeyCodeGroup
    {
        /// <summary>
        /// Builds an empty group
        /// </summary>
        public ADFKeyCodeGroup(int groupID, string name, int textID)
        {
            GroupID = groupID;
            Name = name;
            TextID = textID;
            KeyCodes = new Dictionary<int, ADFKeyCode>();
        }

        /// <summary>
        /// The group ID
        /// </summary>
        public int GroupID { get; private set; }

        /// <summary>
        /// The group name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Text ID of the name
        /// </summary>
        public int TextID { get; private set; }

        /// <summary>
        /// The key codes by their ADF value
        /// </summary>
        public Dictionary<int, ADFKeyCode> KeyCodes { get; private set; }

        /// <summary>
        /// Adds a key code
        /// </summary>
        public void AddKeyCode(int adfValue, ADFKeyCode keyCode)
        {
            KeyCodes.Add(adfValue, keyCode);
        }
    }
    #endregion

    #region ADFKeyCode
    /// <summary>
    /// A key that an action can send
    /// </summary>
    public class ADFKeyCode
    {
        /// <summary>
        /// Builds a key code as the codec definition file gives it
        /// </summary>
        public ADFKeyCode(string name, int langID, int adfValue, int keyCodeID, string description, int descriptionLangID)
        {
            Name = name;
            LangID = langID;
            ADFValue = adfValue;
            KeyCodeID = keyCodeID;
            Description = description;
            DescriptionLangID = descriptionLangID;
        }

        /// <summary>
        /// The key's name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Text ID of the name
        /// </summary>
        public int LangID { get; private set; }

        /// <summary>
        /// The byte that stands for this key in an ADF buffer
        /// </summary>
        public int ADFValue { get; private set; }

        /// <summary>
        /// The key code ID
        /// </summary>
        public int KeyCodeID { get; private set; }

        /// <summary>
        /// The description
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Text ID of the description
        /// </summary>
        public int DescriptionLangID { get; private set; }
    }
    #endregion
}
