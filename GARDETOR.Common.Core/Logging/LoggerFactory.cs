/*
 * Builds text file loggers; each call returns a new TextFileLogger, which runs the backup
 * operation only when its target path is not yet open.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Logging {
	public static class LoggerFactory {
		public static ILogger CreateTextFileLogger(GARDETOR.Common.Core.FileSystem.IFilePath file, GARDETOR.Common.Core.FileSystem.IFileOperation backupOperation) {
			return new TextFileLogger(file, backupOperation);
		}
	}
}
