/*
 * Creates argument definitions: flags with a bool default, typed options, and typed positional
 * parameters with a default. It also creates a manager built from a frame and a set of arguments.
 */
using GARDETOR.Common.Core;
using System.Collections;

namespace GARDETOR.Common.UI.UserInput
{
  public interface IArgumentFactory
  {
    IArgumentFlag               CreateArgumentFlag(string name, bool defaultValue);
    IArgumentOption<T>          CreateArgumentOption<T>(string name, T defaultValue);
    IArgumentParameter<T>       CreateArgumentParameter<T>(string name, T defaultValue, int parameterIndex);
    IArgumentsManager           CreateArgumentsManager(IBasicFrame basicFrame, IEnumerable arguments);
  }
}
