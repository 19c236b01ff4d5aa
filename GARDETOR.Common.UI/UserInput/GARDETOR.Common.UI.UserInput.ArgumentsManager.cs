/*
 * Parses a command line into a fixed set of declared arguments: flags are set to true by name,
 * options are given as a name and a value, and positional parameters are filled in order. The
 * constructor copies the declared arguments, sorts them with ArgumentSorter so parameters come
 * first by Index, and counts the parameters. ParseArguments then walks each string and hands it to
 * SetValue, which chooses the kind from the first character and converts values with ParseHelper
 * under the given culture. Errors are passed to BasicFrame.EH rather than thrown out of
 * ParseArguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.UI.Resources;

namespace GARDETOR.Common.UI.UserInput
{
    internal class ArgumentsManager : IArgumentsManager
    {
        #region Properties and fields

        private IBasicFrame _basicFrame;
        /// <summary>
        /// The frame is created lazily from the core frame factory on first read. The setter reads
        /// the getter first, so assigning also creates a frame if none exists, then passes the
        /// given frame to that frame's UpdateClass instead of storing it.
        /// </summary>
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set
            {
                BasicFrame.UpdateClass(value);
            }
        }

        private List<IArgument> _arguments = new List<IArgument>();
        public IList<IArgument> Arguments { get { return _arguments; } }

        /// <summary>
        /// Number of declared positional parameters, set once in the constructor. It is the limit
        /// for the running parameter position in ParseArguments and SetValue.
        /// </summary>
        private int _argumentParameterCount = 0;

        /// <summary>
        /// By default '-' starts a flag, '/' starts an option and ':' splits an option's name from
        /// its value, as in -v or /out:x. Changes take effect on the next ParseArguments call.
        /// </summary>
        private char flagChar = '-';
        public char FlagChar { get { return flagChar; } set { flagChar = value; } }
        private char optionChar = '/';
        public char OptionChar { get { return optionChar; } set { optionChar = value; } }

        private char optionSeparator = ':';
        public char OptionSeparator { get { return optionSeparator; } set { optionSeparator = value; } }

        #endregion

        #region Constructors

        public ArgumentsManager(IBasicFrame basicFrame, IEnumerable arguments)
        {
            // Goes through the property setter, so the manager works on its own lazily made frame
            // updated from basicFrame.
            BasicFrame = basicFrame;

            // foreach casts each element to IArgument, so a null sequence or an element of another
            // type throws here, where no handler catches it.
            foreach (IArgument iArg in arguments)
            {
                _arguments.Add(iArg);
            }

            // Sorting so that argument parameters are intialy sorted by there Index, and later matched with supplied arguments in that order.
            // And in the process also avoiding problems with delegating unbound arguments towards the end so that parameters get parsed first in the ParseArguments() method.
            _arguments.Sort(new ArgumentSorter());

            // Must run after the copy loop. The count covers only arguments present at
            // construction.
            InitParameterCount();
        }

        #endregion

        #region Methods from IArgumentsParserUserInputService

        public void ParseArguments(string[] args, CultureInfo parseCulture)
        {
            try
            {
                // Parsing does not run until the core authorization manager is initialized. The
                // exception it creates goes to the handler below like any other error.
                if (!Global.Core.AuthorizationManagerDefault.Initialized)
                {
                    throw Global.Core.AuthorizationManagerDefault.CreateAuthorizationException();
                }

                // Having nothing to parse is not an error. Declared arguments keep the values they
                // were created with.
                if (args == null || args.Length == 0)
                {
                    return;
                }
                if (Arguments.Count == 0)
                {
                    throw new Exception("No arguments defined.");
                }

                // Position among the plain values filled so far. It is passed by ref, and SetValue
                // advances it only after a parameter is stored.
                int argumentParameterIndex = 0;
                foreach (string arg in args)
                {
                    if (arg == null || arg.Length == 0)
                    {
                        continue;
                    }

                    char firstChar = arg.ToCharArray()[0];
                    // Strings of one character are checked here only once every parameter is
                    // filled: a lone plain character is then an unknown argument, and a lone flag
                    // or option character an incomplete one. Before that point they reach
                    // SetValue, where a lone plain character becomes the next parameter's value, a
                    // lone '-' fails as an unknown flag and a lone '/' as an option with no
                    // separator.
                    if (arg.Length == 1)
                    {
                        if (firstChar != OptionChar && firstChar != FlagChar)
                        {
                            if (argumentParameterIndex == _argumentParameterCount)
                            {
                                throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_UnknownArgumentType, arg));
                            }
                        }
                        else
                        {
                            if (argumentParameterIndex == _argumentParameterCount)
                            {
                                throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_IncompleteArgument, arg));
                            }
                        }
                    }

                    // The bool result is not checked. A failing string is already reported inside
                    // SetValue, and the loop moves on to the next string.
                    SetValue(firstChar, arg, parseCulture, ref argumentParameterIndex);
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the first argument, in sorted order, whose runtime type is castable to
        /// argumentType and whose name matches, ignoring case, under the current culture. An empty
        /// name never matches.
        /// </summary>
        private IArgument FindArgument(string name, Type argumentType)
        {
            if (name == "")
            {
                return null;
            }
            foreach (IArgument arg in Arguments)
            {
                if (Global.Core.Reflection.ReflectionManager.IsCastable(arg.GetType(), argumentType) && arg.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return arg;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the Index value, not on list position, and returns null when no parameter has
        /// that Index.
        /// </summary>
        private IArgumentParameter FindArgumentParameter(int index)
        {
            foreach (IArgument arg in Arguments)
            {
                IArgumentParameter argParameter = arg as IArgumentParameter;
                if (argParameter != null)
                {
                    if (argParameter.Index == index)
                    {
                        return argParameter;
                    }
                }
            }
            return null;
        }

        private void InitParameterCount()
        {
            foreach (IArgument arg in Arguments)
            {
                if (arg is IArgumentParameter)
                {
                    _argumentParameterCount++;
                }
            }
        }

        /// <summary>
        /// Applies one command-line string to its declared argument and returns true on success.
        /// Any failure goes to BasicFrame.EH and returns false, with index left unchanged.
        /// </summary>
        private bool SetValue(char firstChar, string arg, CultureInfo parseCulture, ref int index)
        {
            try
            {
                // Argument flag.
                if (firstChar == FlagChar)
                {
                    string flagName = "";
                    // The flag name is everything after the flag character, so -verbose is looked
                    // up as verbose among the flags.
                    if (arg.Length > 1)
                    {
                        flagName = arg.Substring(1);
                    }
                    IArgument argFlag = FindArgument(flagName, typeof(IArgumentFlag));
                    if (argFlag == null)
                    {
                        throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_UnknownFlag, arg));
                    }
                    // Flags only ever switch to true, so giving the same flag twice has the same
                    // effect as giving it once.
                    argFlag.Value = true;
                }
                // Argument option.
                else if (firstChar == OptionChar)
                {
                    // If option has no separator.
                    if (!arg.Contains(OptionSeparator.ToString()))
                    {
                        throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_OptionHasNoParameter, arg));
                    }

                    // Parsing Option and its value.
                    string removeChar = arg.Substring(1);
                    // Splits on every separator, then the loop below rejoins all parts after the
                    // first. For example /out:C:\t gives name out and value C:\t, and /out: gives
                    // an empty value.
                    string[] members = removeChar.Split(new char[] { optionSeparator });

                    // Parsing Option.
                    string optionName = members[0];

                    // Parsing Value.
                    string optionValue = "";
                    for (int i = 1; i < members.Length; i++)
                    {
                        if (i == 1)
                        {
                            optionValue = members[i];
                        }
                        else
                        {
                            optionValue += optionSeparator.ToString() + members[i];
                        }
                    }

                    IArgument argOption = FindArgument(optionName, typeof(IArgumentOption));
                    if (argOption == null)
                    {
                        // The message names only the option, not the whole string.
                        throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_UnknownOption, optionName));
                    }

                    // IArgumentOption can only be generic type.
                    // So getting the value type and converting the value to that type for setting Property<>.Value.
                    TypeCodeGI optionValueTypeCode = TypeCodeGI.String;
                    // The target type is the argument's single generic type argument, so
                    // ArgumentOption<int> text is parsed as an integer. Any other shape falls back
                    // to string.
                    if (Global.Core.Reflection.ReflectionManager.IsTypeGeneric(argOption.GetType()))
                    {
                        Type[] genericArguments = Global.Core.Reflection.ReflectionManager.GetGenericArguments(argOption.GetType());
                        if (genericArguments != null && genericArguments.Length == 1)
                        {
                            optionValueTypeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(genericArguments[0]);
                        }
                    }
                    object resultValue = null;
                    if (!ParseHelper.TryParseToSpecificType(optionValue, optionValueTypeCode, parseCulture, out resultValue))
                    {
                        throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_IncorrectValueType, optionValue, optionValueTypeCode));
                    }
                    // Value is assigned only after a successful conversion, so a bad value leaves
                    // the option unchanged.
                    argOption.Value = resultValue;
                }
                // Argument parameter.
                else
                {
                    // Plain values beyond the declared parameters are rejected. With two
                    // parameters, a third plain value fails here.
                    if (index >= _argumentParameterCount)
                    {
                        throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_UnknownArgumentType, arg));
                    }
                    IArgumentParameter argParameter = FindArgumentParameter(index);

                    // IArgumentParameter can only be generic type.
                    // So getting the value type and converting the value to that type for setting Property<>.Value.
                    TypeCodeGI typeCode = TypeCodeGI.String;
                    // Uses the same type choice as for options: the single generic type argument,
                    // or string.
                    if (Global.Core.Reflection.ReflectionManager.IsTypeGeneric(argParameter.GetType()))
                    {
                        Type[] genericArguments = Global.Core.Reflection.ReflectionManager.GetGenericArguments(argParameter.GetType());
                        if (genericArguments != null && genericArguments.Length == 1)
                        {
                            typeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(genericArguments[0]);
                        }
                    }
                    object resultValue = null;
                    if (!ParseHelper.TryParseToSpecificType(arg, typeCode, parseCulture, out resultValue))
                    {
                        throw new Exception(string.Format(Resources.Exceptions.UserInput_ArgumentsManager_IncorrectValueType, arg, typeCode));
                    }
                    // The index is advanced only after the value is stored. A value that fails to
                    // convert therefore uses up no position, and the next plain value is tried
                    // against the same parameter.
                    argParameter.Value = resultValue;

                    // Incrementating argument Index parameter.
                    index++;
                }

                return true;
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Orders the declared arguments: nulls last, positional parameters first by ascending Index,
    /// then flags, then all others by name with string.Compare. For example, parameters with Index
    /// 1 and 0, a flag v and an option out sort as Index 0, Index 1, v, out.
    /// </summary>
    internal class ArgumentSorter : IComparer<IArgument>
    {
        #region Methods from IComparer<IArgument>

        public int Compare(IArgument x, IArgument y)
        {
            // Null arguments sorted at the bottom.
            if (x == null && y == null) return 0;
            if (x == null && y != null) return 1;
            if (x != null && y == null) return -1;

            // Argument parameters sorted at the top, by there index.
            IArgumentParameter argXParam = x as IArgumentParameter;
            IArgumentParameter argYParam = y as IArgumentParameter;
            if (argXParam != null && argYParam == null) return -1;
            if (argXParam == null && argYParam != null) return 1;
            if (argXParam != null && argYParam != null)
            {
                return argXParam.Index.CompareTo(argYParam.Index);
            }

            // Argument flags sorted before argument options.
            IArgumentFlag argXFlag = x as IArgumentFlag;
            IArgumentFlag argYFlag = y as IArgumentFlag;
            // Among non-parameters, flags come first. Two flags, or two non-flags, fall through to
            // the name comparison.
            if (argXFlag != null && argYFlag == null) return -1;
            if (argXFlag == null && argYFlag != null) return 1;

            // Otherwise sorted by name.
            return string.Compare(x.Name, y.Name);
        }

        #endregion
    }
}
