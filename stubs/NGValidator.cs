// Stand-in for the maker's NGValidator, which can't be had. It hashes a written library file with
// SHA-256 and adds the hash as an XML comment after the root element, so the file still loads as
// the same library.
using System;
using System.IO;
using System.Security.Cryptography;

namespace NGValidator
{
    #region Validator
    /// <summary>
    /// Adds a hash of its own content to a written file
    /// </summary>
    public static class Validator
    {
        /// <summary>
        /// Appends the SHA-256 hash of the file's content to the file as an XML comment
        /// </summary>
        /// <param name="path">The written XML file</param>
        /// <returns>true once the hash is added</returns>
        public static bool AddSelfHash(string path)
        {
            string hash = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path)));
            File.AppendAllText(path, Environment.NewLine + "<!-- SHA-256: " + hash + " -->" + Environment.NewLine);
            return true;
        }
    }
    #endregion
}
