/*
 * Holds the UI data factories for the WPF environment, creating a WPF workspace browser factory
 * and an input prompt factory on first read. Setters replace them, and setting null makes the next
 * read create a new default.
 */
using System.Windows.Controls;

using GARDETOR.Common.UI.Data;
using GARDETOR.Common.UI.WPF.Data;



namespace GARDETOR.Common.UI.WPF
{
   internal class EnvironmentData : IEnvironmentData
   {
      public IWorkspaceBrowserFactory FileSystemBrowserFactory
      {
         get
         {
            if (_fileSystemBrowserFactory is null)
               _fileSystemBrowserFactory = new Data.FileSystemBrowserFactory();
            return _fileSystemBrowserFactory;
         }
         set { _fileSystemBrowserFactory = value; }
      }
      public IInputPromptFactory InputPromptFactory
      {
         get
         {
            if (_inputPromptFactory is null)
               _inputPromptFactory = new Data.InputPromptFactory();
            return _inputPromptFactory;
         }
         set { _inputPromptFactory = value; }
      }

      private IWorkspaceBrowserFactory _fileSystemBrowserFactory;
      private IInputPromptFactory _inputPromptFactory;
   }
}
