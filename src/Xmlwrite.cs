using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace NGADFMachine
{
    #region Xmlwrite
    /// <summary>
    /// Writes the rule library XML that ADFRuleLibrary.GetADFRuleLibrary reads
    /// </summary>
    public static class Xmlwrite
    {
        /// <summary>
        /// Writes one library element per key, with its buffer and its rule names, and closes the stream
        /// </summary>
        /// <param name="fileStream">The stream of the library file</param>
        /// <param name="buffers">ADF buffers by key: the ADF version padded to six, "-" and the chunk index</param>
        /// <param name="ruleNames">The names of each buffer's rules, in order, by the same keys</param>
        public static void XMLDomMethodSerialize(FileStream fileStream, Dictionary<string, string> buffers, Dictionary<string, List<string>> ruleNames)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement xmlRoot = xmlDoc.CreateElement("ADFRuleLibrary");
            xmlRoot.SetAttribute("version", "1.0");
            xmlDoc.AppendChild(xmlRoot);

            foreach (string key in buffers.Keys)
            {
                XmlElement library = xmlDoc.CreateElement("library");
                library.SetAttribute("version", key.Substring(0, key.LastIndexOf('-')).TrimEnd());
                XmlElement adfBuffer = xmlDoc.CreateElement("adf-buffer");
                adfBuffer.InnerText = buffers[key];
                library.AppendChild(adfBuffer);

                XmlElement names = xmlDoc.CreateElement("rule-names");
                foreach (string name in ruleNames[key])
                {
                    XmlElement ruleName = xmlDoc.CreateElement("rule-name");
                    ruleName.InnerText = name;
                    names.AppendChild(ruleName);
                }
                library.AppendChild(names);
                xmlRoot.AppendChild(library);
            }

            xmlDoc.Save(fileStream);
            fileStream.Close();
        }
    }
    #endregion
}
