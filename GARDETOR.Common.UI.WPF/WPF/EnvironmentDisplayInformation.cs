/*
 * Supplies the WPF message box factory, creating one instance on first access and returning the
 * same one afterwards.
 */
using GARDETOR.Common.UI.InformationDisplay;
using GARDETOR.Common.UI.WPF.InformationDisplay;



namespace GARDETOR.Common.UI.WPF
{
   internal class EnvironmentDisplayInformation : IEnvironmentInformationDisplay
   {
      public IMsgBoxFactory MsgBoxFactory
      {
         get
         {
            if (_msgBoxFactory is null)
               _msgBoxFactory = new InformationDisplay.MsgBoxFactory();
            return _msgBoxFactory;
         }
      }

      private IMsgBoxFactory _msgBoxFactory;
   }
}
