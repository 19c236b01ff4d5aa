/*
 * Runs the Core environment factory once through CoreEnvironment, then checks that it fills each
 * global service of GlobalCore, that its dispatcher runs work on the environment's own thread, and
 * that each string resource class of Core yields text.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;
using GlobalCore = GARDETOR.Global.Core;

namespace GARDETOR.Tests
{
    public class CoreEnvironmentTests
    {
        [Fact]
        public void EnvironmentFactorySetsEveryEnvironment()
        {
            // Ensure creates the environment at most once per process, so each test calls it
            // without depending on which test runs first.
            CoreEnvironment.Ensure();
            Assert.NotNull(GlobalCore.Reflection);
            Assert.NotNull(GlobalCore.FileSystem);
            Assert.NotNull(GlobalCore.Media);
            Assert.NotNull(GlobalCore.Security);
            Assert.NotNull(GlobalCore.Data);
            Assert.NotNull(GlobalCore.Memento);
            Assert.NotNull(GlobalCore.Print);
            Assert.NotNull(GlobalCore.TaskManagement);
            Assert.NotNull(GlobalCore.Registry);
            Assert.NotNull(GlobalCore.Compression);
            Assert.NotNull(GlobalCore.Cryptography);
            Assert.NotNull(GlobalCore.Information);
            Assert.NotNull(GlobalCore.EnvironmentVariables);
        }

        [Fact]
        public void DispatcherRunsDelegateOnItsOwnThread()
        {
            CoreEnvironment.Ensure();
            var dispatcher = GlobalCore.TaskManagement.ApplicationMainThreadDispatcher;
            // The test thread is not the dispatcher's thread, so CheckAccess is false and Invoke
            // has to hand the delegate across.
            Assert.False(dispatcher.CheckAccess());
            // Invoke can only complete because the main thread sits in Dispatcher.Run; the id it
            // returns is the thread the delegate ran on.
            object threadId = dispatcher.Invoke(new Func<int>(() => Thread.CurrentThread.ManagedThreadId));
            Assert.Equal(CoreEnvironment.MainThread.ManagedThreadId, threadId);
            Assert.Equal(CoreEnvironment.MainThread.ManagedThreadId, dispatcher.Thread.ManagedThreadID);
        }

        [Fact]
        public void EveryResourceReturnsItsText()
        {
            foreach (var type in new[] { typeof(GARDETOR.Common.Core.Resources.Exceptions), typeof(GARDETOR.Common.Core.Resources.Texts), typeof(GARDETOR.Common.Core.Resources.ValidationRules) })
            {
                // Static string properties of any visibility are read; the assertion message names
                // class and property, so a failure points at the empty text.
                foreach (var property in type.GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string)))
                {
                    Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), type.Name + "." + property.Name);
                }
            }
        }
    }
}
