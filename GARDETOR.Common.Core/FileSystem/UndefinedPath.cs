/*
 * Represents a path whose kind, file or directory, is not known. It passes everything to APath,
 * reports IsUndefined as true and refuses the name properties. Paths created from it through
 * CreateNewPath are again UndefinedPath instances.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARDETOR.Common.Core.FileSystem
{
    /// <summary>
    /// A path class that represents a path in the filesystem. 
    /// </summary>
    internal class UndefinedPath : APath, Data.IMementoOriginator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rawPath">Path</param>
        public UndefinedPath(string rawPath) : base(rawPath) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rawPath">Raw path</param>
        /// <param name="parameterSeparator">Parameter separator</param>
        public UndefinedPath(string rawPath, string correctedPath, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary) : base(rawPath, correctedPath, parameterSeparators, parametersDictionary)
        {
        }

        /// <summary>
        /// Paths derived through this factory method keep the raw path, corrected path, separators
        /// and parameters handed in, and stay undefined.
        /// </summary>
        protected override IPath CreateNewPath(string path, string pathCorrected, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary)
        {
            return new UndefinedPath(path, pathCorrected, parameterSeparators, parametersDictionary); 
        }

        #region IPath Member

        public override bool IsUndefined
        {
            get { return true; }
        }

        public override string Name
        {
            // Name, NameExtension and NameWithoutExtension all throw NotSupportedException, so
            // callers must check IsUndefined before asking for name parts.
            get { throw new NotSupportedException(); }
        }

        public override string NameExtension
        {
            get { throw new NotSupportedException(); }
        }

        public override string NameWithoutExtension
        {
            get { throw new NotSupportedException(); }
        }
        #endregion
    }
}
