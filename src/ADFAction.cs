using System.Collections.Generic;

namespace NGADFMachine
{
    #region ADFActionLibrary
    /// <summary>
    /// The actions of an ADF version, by group and in definition order
    /// </summary>
    public class ADFActionLibrary
    {
        /// <summary>
        /// Builds an empty library
        /// </summary>
        public ADFActionLibrary()
        {
            ActionGroups = new Dictionary<int, ADFActionGroup>();
            ActionListUngrouped = new List<ADFAction>();
        }

        /// <summary>
        /// The action groups by their ID
        /// </summary>
        public Dictionary<int, ADFActionGroup> ActionGroups { get; private set; }

        /// <summary>
        /// Every action, in definition order
        /// </summary>
        public List<ADFAction> ActionListUngrouped { get; private set; }

        /// <summary>
        /// Adds an action to its group, creating the group when it is new
        /// </summary>
        public void AddADFAction(ADFAction action, int groupID, string groupName, int groupTextID)
        {
            if (!ActionGroups.ContainsKey(groupID))
            {
                ActionGroups.Add(groupID, new ADFActionGroup(groupID, groupName, groupTextID));
            }
            ActionGroups[groupID].Actions.Add(action);
            ActionListUngrouped.Add(action);
        }
    }
    #endregion

    #region ADFActionGroup
    /// <summary>
    /// A group of actions
    /// </summary>
    public class ADFActionGroup
    {
        /// <summary>
        /// Builds an empty group
        /// </summary>
        public ADFActionGroup(int groupID, string name, int textID)
        {
            GroupID = groupID;
            Name = name;
            TextID = textID;
            Actions = new List<ADFAction>();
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
        /// The group's actions, in definition order
        /// </summary>
        public List<ADFAction> Actions { get; private set; }
    }
    #endregion

    #region ADFAction
    /// <summary>
    /// An action a rule applies, with the value it is given
    /// </summary>
    public class ADFAction
    {
        /// <summary>
        /// Builds an action as the codec definition file gives it
        /// </summary>
        public ADFAction(int index, string name, int langID, string barcode, int adfValue,
            string valueType, string dataType, string optionsTitle, int optionsLangID)
        {
            Index = index;
            Name = name;
            LangID = langID;
            Barcode = barcode;
            ADFValue = adfValue;
            ValueType = valueType;
            DataType = dataType;
            OptionsTitle = optionsTitle;
            OptionsLangID = optionsLangID;
            ActionValues = new Dictionary<int, ADFActionValue>();
            KeyCodeList = new Dictionary<int, ADFKeyCode>();
            CurrentStringValueList = new List<string>();
        }

        /// <summary>
        /// Position in the definition file
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// The action's name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Text ID of the name
        /// </summary>
        public int LangID { get; private set; }

        /// <summary>
        /// The barcodes the action is for
        /// </summary>
        public string Barcode { get; private set; }

        /// <summary>
        /// The action's code in an ADF buffer
        /// </summary>
        public int ADFValue { get; private set; }

        /// <summary>
        /// NONE, BYTE or BSTR[]
        /// </summary>
        public string ValueType { get; private set; }

        /// <summary>
        /// What the value means: CONST, ENUM, KEYCODE, CHAR, RANGE, STRING or STRING-PAIR
        /// </summary>
        public string DataType { get; private set; }

        /// <summary>
        /// Title of the options
        /// </summary>
        public string OptionsTitle { get; private set; }

        /// <summary>
        /// Text ID of the options title
        /// </summary>
        public int OptionsLangID { get; private set; }

        /// <summary>
        /// Whether the action takes a value
        /// </summary>
        public bool HaveParameter
        {
            get { return ValueType.Trim().ToUpper() != "NONE"; }
        }

        /// <summary>
        /// Lowest value of a RANGE
        /// </summary>
        public int Min { get; set; }

        /// <summary>
        /// Highest value of a RANGE
        /// </summary>
        public int Max { get; set; }

        /// <summary>
        /// Step of a RANGE
        /// </summary>
        public int Stepper { get; set; }

        /// <summary>
        /// Unit of a RANGE
        /// </summary>
        public string Measurement { get; set; }

        /// <summary>
        /// Validation of a CHAR or string value
        /// </summary>
        public string Validation { get; set; }

        /// <summary>
        /// The values of a CONST or ENUM
        /// </summary>
        public Dictionary<int, ADFActionValue> ActionValues { get; set; }

        /// <summary>
        /// The keys of a KEYCODE
        /// </summary>
        public Dictionary<int, ADFKeyCode> KeyCodeList { get; set; }

        /// <summary>
        /// The byte value
        /// </summary>
        public int CurrentValue { get; private set; }

        /// <summary>
        /// The string value, and the second string of a STRING-PAIR
        /// </summary>
        public List<string> CurrentStringValueList { get; private set; }

        /// <summary>
        /// Sets the byte value
        /// </summary>
        public void SetCurrentValue(int value)
        {
            CurrentValue = value;
        }

        /// <summary>
        /// Sets the string value
        /// </summary>
        public void SetCurrentValue(string value)
        {
            CurrentStringValueList = new List<string> { value };
        }

        /// <summary>
        /// Sets the two strings of a STRING-PAIR
        /// </summary>
        public void SetCurrentValue(string value, string pairValue)
        {
            CurrentStringValueList = new List<string> { value, pairValue };
        }

        /// <summary>
        /// Copies the action, with a value list of its own
        /// </summary>
        public ADFAction Clone()
        {
            ADFAction copy = (ADFAction)MemberwiseClone();
            copy.CurrentStringValueList = new List<string>(CurrentStringValueList);
            return copy;
        }
    }
    #endregion

    #region ADFActionValue
    /// <summary>
    /// One value of a CONST or ENUM action
    /// </summary>
    public class ADFActionValue
    {
        /// <summary>
        /// Builds a value with its caption
        /// </summary>
        public ADFActionValue(int value, string caption)
        {
            Value = value;
            Caption = caption;
        }

        /// <summary>
        /// Builds a value with its caption and the caption's text ID
        /// </summary>
        public ADFActionValue(int value, string caption, int textID)
            : this(value, caption)
        {
            TextID = textID;
        }

        /// <summary>
        /// The byte value
        /// </summary>
        public int Value { get; private set; }

        /// <summary>
        /// The caption
        /// </summary>
        public string Caption { get; private set; }

        /// <summary>
        /// Text ID of the caption
        /// </summary>
        public int TextID { get; private set; }
    }
    #endregion
}
