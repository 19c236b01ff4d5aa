using System;
using System.Collections.Generic;
using System.Globalization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Licensing;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Command-line argument parsing (012 UserInput) up to the authorization gate, which refuses in these unsigned builds.
    /// </summary>
    [Collection("Global environment")]
    public class UIUserInputTests
    {
        /// <summary>
        /// Keeps the exceptions a basic frame reports.
        /// </summary>
        private class RecordingExceptionHandler : AExceptionHandler
        {
            public List<Exception> Handled { get; } = new List<Exception>();

            public override void HandleException(Exception e)
            {
                Handled.Add(e);
            }
        }

        public UIUserInputTests()
        {
            CoreEnvironment.Ensure();
            GARDETOR.Common.UI.EnvironmentFactoryPCL.Create();
        }

        [Fact]
        public void DefiningAnArgumentIsRefusedByTheGate()
        {
            var argumentFactory = Global.UI.UserInput.ArgumentFactory;

            // Arguments are properties, and a property is not created without authorization.
            Assert.Throws<AuthorizationException>(() => argumentFactory.CreateArgumentFlag("v", false));
            Assert.Throws<AuthorizationException>(() => argumentFactory.CreateArgumentOption("out", ""));
            Assert.Throws<AuthorizationException>(() => argumentFactory.CreateArgumentParameter("input", "", 0));
        }

        [Fact]
        public void ParsingReportsTheGateRefusalToTheFrame()
        {
            var handler = new RecordingExceptionHandler();
            var basicFrame = Global.Core.BasicFrameFactory.Create(handler);
            var argumentsManager = Global.UI.UserInput.ArgumentFactory.CreateArgumentsManager(basicFrame, new object[0]);

            // The refusal comes before any argument is looked at and does not escape ParseArguments.
            argumentsManager.ParseArguments(new[] { "-v", "/out:x.txt", "in.shp" }, CultureInfo.InvariantCulture);

            Assert.IsType<AuthorizationException>(Assert.Single(handler.Handled));

            // The gate comes before the check for empty input as well.
            argumentsManager.ParseArguments(null, CultureInfo.InvariantCulture);
            Assert.Equal(2, handler.Handled.Count);
            Assert.IsType<AuthorizationException>(handler.Handled[1]);
        }
    }
}
