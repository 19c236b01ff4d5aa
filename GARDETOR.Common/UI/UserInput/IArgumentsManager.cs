/*
 * Holds the argument definitions and the characters for flags, options and the option separator.
 * It parses a string array using a given culture.
 */
using System.Collections.Generic;
using System.Globalization;

using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.UserInput
{
  public interface IArgumentsManager : IBasic
  {
    IList<IArgument> Arguments { get; }
    char FlagChar { get; set; }
    char OptionChar { get; set; }
    char OptionSeparator { get; set; }

    void ParseArguments(string[] args, CultureInfo parseCulture);
  }
}
