/*
 * Runs single jobs of the Core library against the process-wide GlobalCore environment, which the
 * constructor makes sure exists before any test touches a factory or manager. Some tests record
 * what the library actually does in these builds, where the authorization gate refuses: factories
 * return null, members throw AuthorizationException, parsing yields 0 and the exception handler
 * stays silent. The remaining tests check ordinary behaviour end to end. Files are written under a
 * directory from TestSupport.NewTempDirectory and read back with System.IO, so the library's
 * results are compared with what is really on disk.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Licensing;
using Xunit;
using GlobalCore = GARDETOR.Global.Core;

namespace GARDETOR.Tests
{
    /// <summary>
    /// One test a job of Core, through the environment that EnvironmentFactory.Create() installs.
    /// </summary>
    public class CoreJobTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one; only the first
        /// call creates the environment on its own dispatcher thread, and later calls return the
        /// thread already made.
        /// </summary>
        public CoreJobTests()
        {
            CoreEnvironment.Ensure();
        }

        [Fact]
        public void TextFileLoggerWritesTheLine()
        {
            string file = Path.Combine(TestSupport.NewTempDirectory(), "log.txt");
            // The logger takes a path object from the global PathFactory rather than a string; the
            // file is read only after the using block has disposed the logger.
            using (var logger = GARDETOR.Common.Core.Logging.LoggerFactory.CreateTextFileLogger(GlobalCore.FileSystem.PathFactory.CreateFilePath(file), null))
            {
                logger.LogLine("hello");
            }
            Assert.Contains("hello", File.ReadAllText(file));
        }

        [Fact]
        public void TextFileLoggerWritesBufferedLinesOnDispose()
        {
            string file = Path.Combine(TestSupport.NewTempDirectory(), "log.txt");
            var logger = GARDETOR.Common.Core.Logging.LoggerFactory.CreateTextFileLogger(GlobalCore.FileSystem.PathFactory.CreateFilePath(file), null);
            // With AutoFlush off, the line stays buffered, and the file is read only after
            // Dispose, so the test passes only if Dispose writes out what is still buffered.
            logger.AutoFlush = false;
            logger.LogLine("buffered");
            logger.Dispose();
            Assert.Contains("buffered", File.ReadAllText(file));
        }

        [Fact]
        public void PropertyModelStopsAtTheAuthorizationGate()
        {
            // The gate's manager is not initialized here; the following lines show its two forms
            // of refusal: factories for property sets and registry keys return null, while the
            // Property constructor and the security member throw AuthorizationException.
            Assert.False(GlobalCore.AuthorizationManagerDefault.Initialized);
            Assert.Null(GlobalCore.Data.PropertySetFactory.CreatePropertySet("set"));
            Assert.Throws<AuthorizationException>(() => new GARDETOR.Common.Core.Data.Property("a", 1));
            Assert.Throws<AuthorizationException>(() => GlobalCore.Security.SecurityAccessManagerClassMember);
            Assert.Null(GlobalCore.Registry.RegistryFactory.CreateKey(GARDETOR.Common.Core.Registry.RootKey.CurrentUser, default(GARDETOR.Common.Core.Registry.RegistryKeyView), @"Software\GARDETOR"));
        }

        [Fact]
        public void EnumerableKeysOfDifferentLengthsDiffer()
        {
            // The keys {1} and {1, 2} agree on their shared first element, so they differ only if
            // Equals also compares the lengths.
            Assert.False(new GARDETOR.Common.Core.Data.EnumerableKey(new[] { 1 }).Equals(new GARDETOR.Common.Core.Data.EnumerableKey(new[] { 1, 2 })));
        }

        [Fact]
        public void BulkModeReportsNothingForAnItemAddedAndRemovedInIt()
        {
            var list = new GARDETOR.Common.Core.Data.ObservableList<string>();
            int changes = 0;
            // Counting events rather than reading their arguments means any report after
            // BulkModeStop, even an empty one, fails the test.
            list.Changed += e => changes++;
            list.BulkModeStart();
            list.Add("a");
            // Adding and then removing "a" inside bulk mode cancels out, so nothing is left to
            // report when bulk mode stops.
            list.Remove("a");
            list.BulkModeStop();
            Assert.Equal(0, changes);
        }

        [Fact]
        public void BulkModeReportsAnEarlierRemoveAfterAClear()
        {
            var list = new GARDETOR.Common.Core.Data.ObservableList<string> { "a", "b" };
            var removed = new System.Collections.Generic.List<object>();
            // Old items are gathered across every raised event, so it does not matter whether the
            // remove and the clear come in one report or two.
            list.Changed += e => removed.AddRange(e.OldItems.Cast<object>());
            list.BulkModeStart();
            list.Remove("a");
            list.Clear();
            list.BulkModeStop();
            // Remove takes "a" and Clear takes only "b"; expecting "a" then "b" means the report
            // keeps the earlier removal instead of describing the list only as Clear found it.
            Assert.Equal(new object[] { "a", "b" }, removed);
        }

        [Fact]
        public void ValidationRuleReportsItsMessage()
        {
            var rule = new GARDETOR.Common.Core.Data.Validation.ValidationRuleStringMaxLength(3, false);
            // With a limit of 3, "abc" (length 3) is valid, so the bound is inclusive; "abcd"
            // (length 4) is not.
            Assert.True(rule.Validate("abc", null, CultureInfo.InvariantCulture).IsValid);
            var result = rule.Validate("abcd", null, CultureInfo.InvariantCulture);
            Assert.False(result.IsValid);
            // The expected message is the localized resource text with the limit 3 formatted in.
            Assert.Equal(string.Format(GARDETOR.Common.Core.Resources.ValidationRules.StringMaxLength, 3), result.ErrorMessage);
        }

        [Fact]
        public void RuleSetResultKeepsItsEntriesAfterTheNextValidation()
        {
            var set = new GARDETOR.Common.Core.Data.Validation.ValidationRuleSet(false, new GARDETOR.Common.Core.Data.Validation.ValidationRuleStringMaxLength(3, false));
            // The first result comes from an invalid value; the set then validates a valid one,
            // and the first result must still hold the max-length message, so each call has to
            // return a result that the next call does not clear.
            var first = set.Validate("abcd", null, CultureInfo.InvariantCulture);
            set.Validate("ab", null, CultureInfo.InvariantCulture);
            Assert.Contains(string.Format(GARDETOR.Common.Core.Resources.ValidationRules.StringMaxLength, 3), first.ErrorMessage);
        }

        [Fact]
        public void ValueRangeAcceptsNullWhenAllowed()
        {
            var rule = new GARDETOR.Common.Core.Data.Validation.ValidationRuleValueRange<int>(true, 1, 10);
            // The first argument allows null, so null passes without being checked against the
            // range 1 to 10.
            Assert.True(rule.Validate(null, null, CultureInfo.InvariantCulture).IsValid);
        }

        [Fact]
        public void ParsingIsRefusedAndPrintingFormats()
        {
            // DoubleParse gives 0 for "1.5", which shows parsing refused behind the gate; printing
            // still works.
            Assert.Equal(0, GARDETOR.Common.Core.Conversion.ParseHelper.DoubleParse("1.5", CultureInfo.InvariantCulture));
            var format = new GARDETOR.Common.Core.Print.PrintFormatInformation(CultureInfo.InvariantCulture, 3, false);
            // With 3 decimal places, 1234.56789 rounds to 1234.568, and the expected text has no
            // thousands separator.
            Assert.Equal("1234.568", PrintHelper.DoubleToString(1234.56789, format));
            Assert.Equal("Meter", new GARDETOR.Common.Core.Units.MeterUnit().Name);
        }

        [Fact]
        public void StringDocumentPrintsAfterItsContentIsReplaced()
        {
            var document = GARDETOR.Common.Core.Print.VirtualDocumentFactory.CreateStringDocument(GARDETOR.Common.Core.Print.ParagraphFormatFactory.CreateParagraphFormat(20));
            document.AddContent(GARDETOR.Common.Core.Print.ParagraphObjectFactory.Create("old"));
            // ClearContent must drop "old" completely, so that Print shows only the content added
            // after it.
            document.ClearContent();
            document.AddContent(GARDETOR.Common.Core.Print.ParagraphObjectFactory.Create("new"));
            string text = document.Print();
            Assert.Contains("new", text);
            Assert.DoesNotContain("old", text);
        }

        [Fact]
        public void MeterUnitFitterKeepsTheValueOfTheUnitItChooses()
        {
            double value = 100;
            GARDETOR.Common.Core.Units.ILinearUnit unit = new GARDETOR.Common.Core.Units.MeterUnit();
            // 100 m needs no prefix, so the unit stays Meter and the value stays 100; the ref
            // parameters carry both results back.
            new GARDETOR.Common.Core.Units.MeterUnitFitter().PrefixFitter(ref value, ref unit);
            Assert.Equal("Meter", unit.Name);
            Assert.Equal(100, value, 9);

            value = 5000;
            // The unit going in is still the Meter from the first call; 5000 m becomes kilometre,
            // with the value divided by 1000 to 5, and the comparisons allow 9 decimal places.
            new GARDETOR.Common.Core.Units.MeterUnitFitter().PrefixFitter(ref value, ref unit);
            Assert.Equal(GARDETOR.Common.Core.Resources.Texts.GI_Common_Units_KilometerName, unit.Name);
            Assert.Equal(5, value, 9);
        }

        [Fact]
        public void RuleMementoKeepsItsMaximum()
        {
            var memento = new GARDETOR.Common.Core.Data.Validation.ValidationRuleNumericMaxNumberOfDecimalPlaces(1).CreateMemento(null);
            // The memento's property is read by reflection, and the boxed value equals the int 1
            // only if the property is of type int.
            Assert.Equal(1, memento.GetType().GetProperty("MaxNumberOfDecimalPlaces").GetValue(memento));
        }

        [Fact]
        public void PropertyWrappersOfTwoClassesDiffer()
        {
            // Both rule classes have a property named TrimWhiteSpace; the wrappers from
            // ReflectionManager must still differ, so their equality has to take the declaring
            // type into account.
            var maxLength = GlobalCore.Reflection.ReflectionManager.GetProperties(typeof(GARDETOR.Common.Core.Data.Validation.ValidationRuleStringMaxLength)).Single(p => p.Name == "TrimWhiteSpace");
            var exactLength = GlobalCore.Reflection.ReflectionManager.GetProperties(typeof(GARDETOR.Common.Core.Data.Validation.ValidationRuleStringExactLength)).Single(p => p.Name == "TrimWhiteSpace");
            Assert.NotEqual(maxLength, exactLength);
        }

        [Fact]
        public void FileSystemListsTheFilesOfADirectory()
        {
            string directory = TestSupport.NewTempDirectory();
            File.WriteAllText(Path.Combine(directory, "a.txt"), "a");
            File.WriteAllText(Path.Combine(directory, "b.dat"), "b");
            var directoryPath = GlobalCore.FileSystem.PathFactory.CreateDirectoryPath(directory);
            Assert.True(directoryPath.IsExisting);
            // Of a.txt and b.dat, only a.txt matches "*.txt"; only file names are compared, so the
            // full form returned by ToString does not matter.
            var files = GlobalCore.FileSystem.FileSystemManager.GetFiles(directoryPath, "*.txt", false);
            Assert.Equal(new[] { "a.txt" }, files.Select(f => Path.GetFileName(f.ToString())).ToArray());
        }

        [Fact]
        public void PathParametersStayOutOfThePathAndOfASecondSeparator()
        {
            string directory = TestSupport.NewTempDirectory();
            File.WriteAllText(Path.Combine(directory, "a.txt"), "a");
            var paths = GlobalCore.FileSystem.PathFactory;
            var file = paths.CreateFilePath("a.txt|x");
            // After "|" is declared a separator, "a.txt|x" has the name a.txt and the parameter x.
            file.AddParameterSeparator("|");
            // Prepending the directory must keep the parameter out of the path, or IsExisting
            // would look for a file named "a.txt|x".
            var prepended = file.Prepend(paths.CreateDirectoryPath(directory));
            Assert.Equal("a.txt", prepended.Name);
            Assert.True(prepended.IsExisting);

            // ";" was never declared, so asking for it returns nothing, while "|" still returns
            // the single parameter "x".
            Assert.Empty(prepended.GetParameters(";"));
            Assert.Equal(new[] { "x" }, prepended.GetParameters("|"));
        }

        [Fact]
        public void RefusedEncryptedOpenReleasesTheFile()
        {
            string file = Path.Combine(TestSupport.NewTempDirectory(), "x.bin");
            File.WriteAllText(file, "abc");
            var filePath = GlobalCore.FileSystem.PathFactory.CreateFilePath(file);
            var manager = GlobalCore.FileSystem.FileSystemManager;
            // The encrypted open with TripleDES and the key "key" is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => manager.OpenFile(filePath, GARDETOR.Common.Core.FileSystem.FileModeGI.Open, GARDETOR.Common.Core.FileSystem.FileAccessGI.ReadWrite, GARDETOR.Common.Core.FileSystem.FileShareGI.None, GARDETOR.Common.Core.Cryptography.CryptographyAlgorithm.TripleDES, "key", System.Text.Encoding.UTF8));

            // The plain open runs on a task with a five-second limit; it succeeds only if the
            // refused open left no handle holding the file, and disposing the result releases the
            // file again.
            var open = System.Threading.Tasks.Task.Run(() => manager.OpenFile(filePath, GARDETOR.Common.Core.FileSystem.FileModeGI.Open, GARDETOR.Common.Core.FileSystem.FileAccessGI.Read, GARDETOR.Common.Core.FileSystem.FileShareGI.Read));
            Assert.True(open.Wait(5000));
            open.Result.Dispose();
        }

        [Fact]
        public void CommonDataPathIsRootedWhereThereIsNoCommonDocumentsFolder()
        {
            var path = GlobalCore.FileSystem.PathFactory.CreateDirectoryPath(GARDETOR.Common.Core.FileSystem.SpecialDirectoryPath.ApplicationCommonDocumentsUserDirectoryPath);
            // Where the platform has no common documents folder, the raw path must still be
            // rooted; on failure the message shows it.
            Assert.True(Path.IsPathRooted(path.RawPath), path.RawPath);
        }

        [Fact]
        public void PasswordHashMatchesOnlyItsPasswordAndZipRoundTrips()
        {
            var cryptography = GlobalCore.Cryptography.CryptographyManager;
            string hash = cryptography.HashPassword("secret");
            Assert.True(cryptography.ComparePasswordWithHash("secret", hash));
            // A hash made from one password must not accept another.
            Assert.False(cryptography.ComparePasswordWithHash("other", hash));

            string directory = TestSupport.NewTempDirectory();
            File.WriteAllText(Path.Combine(directory, "a.txt"), "content");
            var paths = GlobalCore.FileSystem.PathFactory;
            var zip = GlobalCore.Compression.CompressionManagerFactory.CreateDotNetZipManager();
            // a.txt is compressed into a.zip and extracted into the out directory made first;
            // matching content proves the round trip.
            zip.CompressFile(paths.CreateFilePath(Path.Combine(directory, "a.zip")), paths.CreateFilePath(Path.Combine(directory, "a.txt")), false);
            string target = Path.Combine(directory, "out");
            Directory.CreateDirectory(target);
            zip.ExtractArchive(paths.CreateFilePath(Path.Combine(directory, "a.zip")), paths.CreateDirectoryPath(target), false);
            Assert.Equal("content", File.ReadAllText(Path.Combine(target, "a.txt")));
        }

        [Fact]
        public void ThreadRunsAndTimerFires()
        {
            int value = 0;
            var thread = GlobalCore.TaskManagement.ThreadFactory.Create(() => value = 5);
            thread.Start();
            // Join waits for the delegate to finish, so reading value afterwards sees 5.
            thread.Join();
            Assert.Equal(5, value);

            using (var fired = new ManualResetEventSlim())
            {
                var timer = GlobalCore.TaskManagement.TimerFactory.Create(state => fired.Set(), TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(50), null);
                // The callback sets the event; the test waits up to five seconds for its first
                // run.
                Assert.True(fired.Wait(5000));
            }
        }

        [Fact]
        public void ExceptionHandlerStaysSilentBehindTheGateWhileNotificationsArrive()
        {
            var handler = new GARDETOR.Common.Core.BlockExceptionHandlerFactory(null).Create();
            bool handled = false;
            handler.OnHandleException += e => handled = true;
            // Behind the gate HandleException raises no OnHandleException and records no
            // LastException.
            handler.HandleException(new InvalidOperationException("x"));
            Assert.False(handled);
            Assert.Null(handler.LastException);

            // A frame built with this silent handler still has a working notification manager.
            var notifications = GlobalCore.BasicFrameFactory.Create(handler).NotificationManager;
            GARDETOR.Common.Core.Communication.INotification added = null;
            notifications.NotificationAdded += (sender, notification) => added = notification;
            var message = notifications.MessageFactory.CreateMessage("header", "sub", "content");
            notifications.AddNotification(notifications.CreateNotificationConfiguration(GARDETOR.Common.Core.Communication.NotificationCategory.Warning, "id"), message, null);
            // The assert comes straight after AddNotification, so NotificationAdded must be raised
            // before that call returns.
            Assert.NotNull(added);
        }
    }
}
