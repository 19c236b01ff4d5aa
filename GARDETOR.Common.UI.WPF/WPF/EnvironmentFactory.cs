/*
 * Sets up the WPF environment once. It runs the portable environment setup first, then installs
 * WPF implementations into the Global.UI slots.
 */
using System;

using GARDETOR.Common.UI.Media;
using static GARDETOR.Global.Core;



namespace GARDETOR.Common.UI.WPF
{
   public static class EnvironmentFactory
   {
      private static bool _created = false;
      private static MementoFactoryMedia _mementoFactoryMedia;



      public static void Create()
      {
         if (_created)
            return;

         // The flag is set before the work, so a failed setup is not retried. Its exception
         // message is written to the console, not thrown.
         _created = true;

         try
         {
            EnvironmentFactoryPCL.Create();

            _mementoFactoryMedia = new MementoFactoryMedia();

            GARDETOR.Global.UI.Data = new EnvironmentData();
            GARDETOR.Global.UI.Information = new EnvironmentInformation();
            GARDETOR.Global.UI.InformationDisplay = new EnvironmentDisplayInformation();
            GARDETOR.Global.UI.InputDevice = new EnvironmentInputDevice();
            GARDETOR.Global.UI.Media = new EnvironmentMedia();
         }
         catch (Exception ex)
         {
            System.Console.Write(BasicFrameDefault.EH.GetExceptionMessage(ex));
         }
      }
   }
}
