/*
 * Static helpers for file system paths: listing directories and files, triple DES crypto streams,
 * the platform's directory and path separators, string tests for UNC, relative and well-formed
 * paths, and lookup of the temp directory. Most public members first ask the shared authorization
 * manager whether it is initialized, and return a neutral value (null, false or an empty string)
 * when it is not, so callers must handle those results. The validation methods build on each
 * other: IsStringValidFilePath and IsStringValidDirectoryPath call IsStringValidPath, which uses
 * IsStringRelativePath, which in turn uses IsStringUncPath. The separator arrays and lists are
 * created once and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GARDETOR.Common.Core.FileSystem
{
    internal static class FileSystemHelper
    {
        #region Fields

        /// <summary>
        /// Read once, when the class is initialized; if Global.Core.AuthorizationManagerDefault
        /// later returns a different object, this class does not see it.
        /// </summary>
        private static Licensing.IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault;

        #endregion

        #region Constructors
        /// <summary>
        /// An explicit static constructor, even an empty one, stops the runtime from initializing
        /// the static fields early, so _authorizationManager is read at first use of the class.
        /// </summary>
        static FileSystemHelper()
        {

        }
        #endregion 

        #region GetDirectories and GetFiles

        public static string[] GetDirectories(string directoryPath, string searchExpression, bool recursive)
        {
            // A null or empty pattern means every entry; recursive selects AllDirectories,
            // otherwise only the direct children of directoryPath are returned.
            if (string.IsNullOrEmpty(searchExpression))
            {
                searchExpression = "*";
            }
            return System.IO.Directory.GetDirectories(directoryPath, searchExpression, recursive ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
        }

        public static string[] GetFiles(string directoryPath, string searchExpression, bool recursive)
        {
            // Same defaulting as GetDirectories: a missing pattern becomes "*" and recursive
            // searches all subdirectories; exceptions from Directory.GetFiles, such as for a
            // missing directory, reach the caller.
            if (string.IsNullOrEmpty(searchExpression))
            {
                searchExpression = "*";
            }
            return System.IO.Directory.GetFiles(directoryPath, searchExpression, recursive ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
        }
        #endregion

        #region Encryption

        /// <summary>
        /// Initialization vector shared by the encrypt and decrypt streams; a stream written by one
        /// can only be read by the other when both use the same bytes.
        /// </summary>
        private static string initializationVector = "IV_PLACE";

        /// <summary>
        /// Reads from a triple DES encrypted stream. Because of the security requests this methods only functionality
        /// is available in licensed versions of this assembly. The stream has to be written using this encryption.
        /// </summary>
        /// <param name="inputStream">The input stream containing the encrypted data.</param>
        /// <param name="encryptionKey">The encryption key.</param>
        public static System.Security.Cryptography.CryptoStream GetTripleDESDecryptStream(Stream inputStream, string encryptionKey, System.Text.Encoding encoding)
        {
            // Without an initialized authorization manager the method returns null instead of a
            // stream, so callers must check the result before reading.
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // Pads or truncates the key to between 16 and 24 characters, exactly as
            // GetTripleDESEncryptStream does, so both sides derive the same key bytes.
            encryptionKey = FormatEncryptionKey(encryptionKey, 16, 24);

            //including ivec[] can cause compatibility problems between .NET triple DES classes and other platforms. 
            //However, certain combinations of mode and padding do not need an initialization vector for unmanaged code. 
            //The ability to specify null for ivec[] will be added in a later release. Also, sign-encrypt functions should 
            //be implemented as stream classes that allow sequential cryptographic operations. This functionality 
            //will also be added in a later release. 
            System.Security.Cryptography.TripleDES tripleDES = System.Security.Cryptography.TripleDES.Create();
            // ASCII encoding gives one byte per character and turns non-ASCII characters into '?',
            // so keys that differ only in such characters produce the same bytes.
            tripleDES.Key = System.Text.Encoding.ASCII.GetBytes(encryptionKey);
            tripleDES.IV = System.Text.Encoding.ASCII.GetBytes(initializationVector);
            System.Security.Cryptography.ICryptoTransform decyptor = tripleDES.CreateDecryptor();

            // Read mode pulls ciphertext from inputStream and hands decrypted bytes to whoever
            // reads the returned stream.
            return new System.Security.Cryptography.CryptoStream(inputStream, decyptor, System.Security.Cryptography.CryptoStreamMode.Read);
        }

        /// <summary>
        /// Writes to a triple DES encrypted stream. Because of the security requests this methods only functionality
        /// is available in licensed versions of this assembly. The stream can be read only using this encryption.
        /// </summary>
        /// <param name="inputStream">The output stream to write the encrypted data to.</param>
        /// <param name="encryptionKey">The encryption key.</param>
        public static System.Security.Cryptography.CryptoStream GetTripleDESEncryptStream(Stream inputStream, string encryptionKey, System.Text.Encoding encoding)
        {
            // Returns null when not initialized, just like the decrypt method.
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // A null key throws inside FormatEncryptionKey when its Length is read.
            encryptionKey = FormatEncryptionKey(encryptionKey, 16, 24);

            //including ivec[] can cause compatibility problems between .NET triple DES classes and other platforms. 
            //However, certain combinations of mode and padding do not need an initialization vector for unmanaged code. 
            //The ability to specify null for ivec[] will be added in a later release. Also, sign-encrypt functions should 
            //be implemented as stream classes that allow sequential cryptographic operations. This functionality 
            //will also be added in a later release. 
            System.Security.Cryptography.TripleDES tripleDES = System.Security.Cryptography.TripleDES.Create();
            tripleDES.Key = System.Text.Encoding.ASCII.GetBytes(encryptionKey);
            tripleDES.IV = System.Text.Encoding.ASCII.GetBytes(initializationVector);
            System.Security.Cryptography.ICryptoTransform encryptor = tripleDES.CreateEncryptor();

            // Write mode encrypts what the caller writes and passes it on to inputStream; the last
            // padded block is only written when the CryptoStream is flushed with FlushFinalBlock
            // or disposed.
            return new System.Security.Cryptography.CryptoStream(inputStream, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);
        }

        /// <summary>
        /// Appends '0' characters until minLength is reached and removes characters from the end
        /// down to maxLength; a key already inside the range is returned unchanged. Example: "abc"
        /// with 16 and 24 becomes "abc" followed by thirteen '0' (16 characters), and a
        /// 30-character key loses its last 6 characters.
        /// </summary>
        private static string FormatEncryptionKey(string key, int minLength, int maxLength)
        {
            // Man sollte natürlich eigentlich checken dass MinLength <= MaxLength
            if (maxLength < minLength)
            {
                return "";
            }

            while (key.Length < minLength)
            {
                key += "0";
            }

            while (key.Length > maxLength)
            {
                key = key.Substring(0, key.Length - 1);
            }

            return key;
        }
        #endregion

        #region Directory Separator

        /// <summary>
        /// Holds Path.DirectorySeparatorChar first and Path.AltDirectorySeparatorChar second; the
        /// default accessors and ReplaceDirectorySeparatorsToDefaultSeparator rely on this order.
        /// On Windows these are backslash and slash.
        /// </summary>
        private static string[] _directorySeparators = new string[] { Path.DirectorySeparatorChar.ToString(), Path.AltDirectorySeparatorChar.ToString() };
        /// <summary>
        /// An array containing all directory separators used in Windows operating systems.
        /// </summary>
        public static string[] DirectorySeparators
        {
            // Returns the shared array itself, so anything a caller writes into it is seen by
            // every other user of this class.
            get { return _directorySeparators; }
        }

        /// <summary>
        /// Built from _directorySeparators during static initialization, which is why it must stay
        /// below that field: static field initializers run in textual order.
        /// </summary>
        private static List<string> _directorySeparatorsList = new List<string>(_directorySeparators);
        /// <summary>
        /// List of all directory separators used in Windows operating systems.
        /// </summary>
        public static List<string> DirectorySeparatorsList
        {
            get { return _directorySeparatorsList; }
        }

        /// <summary>
        /// The directory separator by default.
        /// </summary>
        public static string DirectorySeparatorDefault
        {
            get
            {
                // Index 0 is Path.DirectorySeparatorChar as a string.
                return _directorySeparators[0];
            }
        }

        private static char[] _directorySeparatorChars = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
        /// <summary>
        /// An array containing all directory separator chars used in Windows operating systems.
        /// </summary>
        public static char[] DirectorySeparatorChars
        {
            get { return _directorySeparatorChars; }
        }

        /// <summary>
        /// Same textual-order dependency as _directorySeparatorsList: _directorySeparatorChars must
        /// be initialized first.
        /// </summary>
        private static List<char> _directorySeparatorsCharList = new List<char>(_directorySeparatorChars);
        /// <summary>
        /// List of all directory separator chars used in Windows operating systems.
        /// </summary>
        public static List<char> DirectorySeparatorsCharList
        {
            get { return _directorySeparatorsCharList; }
        }

        /// <summary>
        /// The directory separator char by default.
        /// </summary>
        public static char DirectorySeparatorDefaultChar
        {
            get
            {
                return _directorySeparatorChars[0];
            }
        }
        #endregion

        #region Path Separator

        private static string _pathSeparator = null;
        /// <summary>
        /// Path Separator aus der Path-Klasse.
        /// </summary>
        public static string PathSeparator
        {
            get
            {
                // Cached on first read; Path.PathSeparator is ';' on Windows and ':' on Unix-like
                // systems, and PathFactory splits path lists on it.
                if (_pathSeparator == null)
                {
                    _pathSeparator = System.IO.Path.PathSeparator.ToString();
                }
                return _pathSeparator;
            }
        }
        #endregion

        #region ReplaceDirectorySeparatorsToDefaultSeparator

        /// <summary>
        /// Replaces all possible directory separators with the default directory separator of Window operating systems.
        /// </summary>
        /// <param name="path">The path to replace the directory separators in</param>
        /// <returns>The path containing only default directory separators.</returns>
        public static string ReplaceDirectorySeparatorsToDefaultSeparator(string path)
        {
            // Starts at index 1 so the default separator is skipped and only the alternates are
            // replaced. Example on Windows: "C:/temp/a.txt" becomes "C:\temp\a.txt"; where both
            // separators are the same character the text stays unchanged.
            for (int i = 1; i < DirectorySeparators.Length; i++)
            {
                path = path.Replace(DirectorySeparators[i], DirectorySeparatorDefault);
            }
            return path;
        }
        #endregion

        #region IsString*

        #region IsString*UncPath and *ValidPath

        /// <summary>
        /// Tests whether the path begins with "\\" - the Windows definition for an Unc path - or "//" - the Windows definition for a MAC based server.
        /// </summary>
        /// <param name="pathToTest">The path to test.</param>
        /// <returns><value>True</value> if the path is valid, otherwise <value>false</value>.</returns>
        public static bool IsStringUncPath(string pathToTest, out Uri uri)
        {
            try
            {
                // Uri accepts only absolute forms, so a relative or unparsable string throws and
                // leads to false with uri null. An absolute local path such as "C:\temp" parses
                // but is not UNC, so uri is set while false is returned.
                uri = new Uri(pathToTest);

                if (uri.IsUnc)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                uri = null;
                return false;
            }
        }

        /// <summary>
        /// Tests whether the path is "valid" according to some criterias. 
        /// For example the probability that a '/' was used instead of a '\'
        /// or too many directory separators in a row are detected.
        /// </summary>
        /// <param name="pathToTest">The path to test.</param>
        /// <returns><value>True</value> if the path is valid, otherwise <value>false</value>.</returns>
        public static bool IsStringValidPath(string pathToTest)
        {
            // Unauthorized callers get false, so every path is reported invalid.
            if (!_authorizationManager.Initialized)
            {
                return false;
            }

            string raw = "";
            try
            {
                // GetFullPath throws for malformed strings, which counts as invalid; on success
                // raw holds the absolute, normalized form.
                raw = Path.GetFullPath(pathToTest);
            }
            catch
            {
                return false;
            }

            string corrected = pathToTest;
            // Case differences are ignored. A path equal to its full form is accepted at once;
            // otherwise, for example for a relative path or one using '/', the input is normalized
            // and checked for repeated separators.
            if (!raw.Equals(corrected, StringComparison.CurrentCultureIgnoreCase))
            {
                corrected = ReplaceDirectorySeparatorsToDefaultSeparator(corrected);

                // Unc-Path's are treated a little bit different as usually .. so remove the first two directory separators
                System.Uri uri = null;
                bool isUncPath = false;
                if (!IsStringRelativePath(pathToTest, out uri, out isUncPath)
                    && uri != null && uri.IsUnc)
                {
                    // A UNC path starts with two separators by definition, so they are cut off
                    // before the repeated-separator test; "\\server\share" becomes "server\share".
                    corrected = corrected.Remove(0, 2);
                }

                // Abfangen von \\ anderen Directory Separators als dem ersten. 
                // Aber nicht der Schnellste Algorithmus :-(
                if (corrected.Contains(string.Format("{0}{0}", DirectorySeparatorDefault)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tests whether the path is "valid" according to some criterias. 
        /// For example the probability that a '/' was used instead of a '\'
        /// or too many directory separators in a row are detected.
        /// </summary>
        /// <param name="pathToTest">The path to test.</param>
        /// <returns><value>True</value> if the path is valid, otherwise <value>false</value>.</returns>
        public static bool IsStringValidFilePath(string pathToTest)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }

            // A null or empty string already fails here because GetFullPath throws for it, so the
            // last-character check below always has a character to read.
            if (!IsStringValidPath(pathToTest))
            {
                return false;
            }

            // when the last character of the string was a directory separator
            // it can not be an file path. 
            //
            // Example : c:\temp\ \ not a file path
            if (DirectorySeparatorsList.Contains(pathToTest[pathToTest.Length - 1].ToString()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tests whether the path is "valid" according to some criterias. 
        /// For example the probability that a '/' was used instead of a '\'
        /// or too many directory separators in a row are detected.
        /// </summary>
        /// <param name="pathToTest">The path to test.</param>
        /// <returns><value>True</value> if the path is valid, otherwise <value>false</value>.</returns>
        public static bool IsStringValidDirectoryPath(string pathToTest)
        {
            if (!_authorizationManager.Initialized)
            {
                return false;
            }

            // Directory paths get no extra rule, so a trailing separator is allowed, unlike in
            // IsStringValidFilePath.
            return IsStringValidPath(pathToTest);
        }

        /// <summary>
        /// Test if path contains only valid Ascii characters under the range of 0 up to 127.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsStringValidAsciiPath(string path)
        {
            string text = path;

            // Any char above 127 fails the test; a null path throws NullReferenceException at
            // text.Length.
            for (int index = 0; index < text.Length; ++index)
            {
                if (text[index] > 127)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tests whether the path is a "valid shortfilename path". A "valid shortfilename path" is a 
        /// path that is written in 8.3-style. Each entry - separated by a directory separator - is up
        /// to eight characters followed by an optional period character and a extension of up to three
        /// characters. 
        /// </summary>
        /// <param name="path">The path to test.</param>
        /// <returns><value>True</value> if the path is valid, otherwise <value>false</value>.</returns>
        public static bool IsStringValidShortFilenamePath(string path)
        {
            throw new NotImplementedException("Code noch nicht getestet!");
        }

        /// <summary>
        /// Tests whether the path is "valid" according to IsStringValidPath and does not
        /// beginns with a directory seperator - what is the Windows definition for an absolute path.
        /// </summary>
        /// <param name="pathToTest">The path to test.</param>
        /// <returns><value>True</value> if the path is valid, otherwise <value>false</value>.</returns>
        public static bool IsStringRelativePath(string pathToTest, out Uri uri, out bool isUncPath)
        {
            // The out values are assigned before the authorization check, so they are defined on
            // every return.
            uri = null;
            isUncPath = false;

            if (!_authorizationManager.Initialized)
            {
                return false;
            }

            // UNC paths count as absolute: isUncPath is set, and uri keeps the parsed form that
            // IsStringValidPath inspects.
            if (IsStringUncPath(pathToTest, out uri))
            {
                isUncPath = true;
                return false;
            }

            // A rooted path counts as relative only when its first character is a separator, as in
            // "\temp" (rooted, but without a drive); "C:\temp" returns false.
            if (Path.IsPathRooted(pathToTest))
            {
                // Means : is a relative path and beginns with a default directory separator 
                if (DirectorySeparatorsList.Contains(pathToTest[0].ToString()))
                {
                    return true;
                }

                return false;
            }

            // Paths that are not rooted, such as "temp\a.txt" or "..\x", are relative.
            return true;
        }

        #endregion

        #endregion

        #region sonstige

        /// <summary>
        /// The temporary user directory.
        /// </summary>
        /// <returns>The temporary directory.</returns>
        public static string GetTempDirectory()
        {
            // Returns an empty string when unauthorized, the same value that signals failure
            // below.
            if (!_authorizationManager.Initialized)
            {
                return "";
            }

            string result = "";


            try
            {
                // Erst die Temp-Directories auslesen
                result = Global.Core.EnvironmentVariables.GetEnvironmentVariableUser("temp");
                // Lookup order: user TEMP, user TMP, machine TEMP, machine TMP, then
                // Path.GetTempPath; each step runs only while the result is still empty.
                if (result == "")
                {
                    result = Global.Core.EnvironmentVariables.GetEnvironmentVariableUser("tmp");
                }
                if (result == "")
                {
                    result = Global.Core.EnvironmentVariables.GetEnvironmentVariableMachine("temp");
                }
                if (result == "")
                {
                    result = Global.Core.EnvironmentVariables.GetEnvironmentVariableMachine("tmp");
                }

                // .. und wenn sich keine findet, den von .Net..gibt's natürlich auch schon, bevor es die Environment-Klasse gibt
                if (result == "")
                {
                    result = Path.GetTempPath();
                }

                return result;
            }
            catch
            {
                // Any exception from the environment lookups yields an empty string instead of
                // propagating.
                return "";
            }
        }
        #endregion
    }
}
