using System.IO;
using GARDETOR.Common.UI.InformationDisplay;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// The UI environment bootstrap as the add-ins run it: the Core environment first, then the WPF one.
    /// Mono has no PresentationFramework, so the WPF message box is followed up to its first WPF call.
    /// </summary>
    [Collection("Global environment")]
    public class UIEnvironmentTests
    {
        [Fact]
        public void BootstrapSetsEveryGlobalUIServiceOnce()
        {
            CoreEnvironment.Ensure();
            GARDETOR.Common.UI.WPF.EnvironmentFactory.Create();

            Assert.NotNull(Global.UI.UserInput);
            Assert.NotNull(Global.UI.Data);
            Assert.NotNull(Global.UI.Information);
            Assert.NotNull(Global.UI.InformationDisplay);
            Assert.NotNull(Global.UI.InputDevice);
            Assert.NotNull(Global.UI.Media);

            // A second call is a no-op: the services stay the same instances.
            var data = Global.UI.Data;
            GARDETOR.Common.UI.WPF.EnvironmentFactory.Create();
            Assert.Same(data, Global.UI.Data);
        }

        [Fact]
        public void MessageBoxIsCreatedButShowingItNeedsPresentationFramework()
        {
            CoreEnvironment.Ensure();
            GARDETOR.Common.UI.WPF.EnvironmentFactory.Create();

            IMsgBox msgBox = Global.UI.InformationDisplay.MsgBoxFactory.Create();
            Assert.NotNull(msgBox);

            // The box is WPF's MessageBox; under Mono the first call into WPF fails to load the assembly.
            var exception = Assert.Throws<FileNotFoundException>(() => msgBox.Error("An error"));
            Assert.Contains("PresentationFramework", exception.Message);
        }
    }
}
