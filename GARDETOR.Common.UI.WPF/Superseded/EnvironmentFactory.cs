/*
 * Fills the Information, Media and WPF slots of GARDETOR.Global.UI with this assembly's
 * implementations, at most once, and writes an exception raised during creation to the console
 * instead of throwing it.
 */
namespace GARDETOR.Common.UI
{
    using GARDETOR.Common.UI.Data;
    using GARDETOR.Common.UI.WPF.Data;
    using System;
    
    
    public static class EnvironmentFactory
    {
        private static bool _created = false;
        
        public static void Create()
        {
            if (_created)
                return;
            // The flag is set before the try block, so a creation that throws is not tried again
            // by later calls.
            _created = true;

            try
            {
                GARDETOR.Global.UI.Information = new EnvironmentInformation();
                GARDETOR.Global.UI.Media = new EnvironmentMedia();
                GARDETOR.Global.UI.WPF = new EnvironmentWPF();
            }
            catch(Exception e)
            {
                Console.Write(Global.Core.BasicFrameDefault.EH.GetExceptionMessage(e));
            }
        }
    }
}
