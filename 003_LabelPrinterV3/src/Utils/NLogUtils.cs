/*
 * Configures NLog in code so messages at Info and above go both to a coloured console and to daily
 * files under a logs folder in the application base directory. Each target sits behind an async
 * wrapper, so writes are queued and done off the calling thread. The static constructor ensures
 * the logs folder exists before any member runs; InitLogger must be called once to install the
 * configuration.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;
using System;
using System.IO;

namespace LabelPrinterV3.Utils
{
    public static class NLogUtils
    {
        static NLogUtils()
        {
            string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs/");
            if (!Directory.Exists(logDir))
            {
                // Static field initializers run before the static constructor body, so locker is
                // already set here despite being declared below.
                lock (locker)
                {
                    Directory.CreateDirectory(logDir);
                }
            }
        }

        private static object locker = new object();

        private static void nlog_to_file_and_archive(LoggingConfiguration config)
        {
            // ${shortdate} gives one file per day; archives older than 90 are removed and archived
            // files are compressed.
            FileTarget fileTarget = new FileTarget
            {

                FileName = "${basedir}/logs/labelprint_${shortdate}.txt",
                Layout = "${time} | [${uppercase:${level}}] | ${logger} | ${message} | ${onexception:${exception:format=tostring} ${newline} ${stacktrace} ${newline}",
                ConcurrentWrites = true,
                KeepFileOpen = false, // 如果设置为true的话，性能更好，但是日志文件不会自动按天创建
                MaxArchiveFiles = 90, // max 90 days logs
                ArchiveFileName = "${basedir}/logs/${shortdate}.txt",
                ArchiveNumbering = ArchiveNumberingMode.Rolling,
                ArchiveEvery = FileArchivePeriod.Day,
                EnableArchiveFileCompression = true,
            };

            AsyncTargetWrapper fileWrapper = new AsyncTargetWrapper
            {
                WrappedTarget = fileTarget,
                QueueLimit = 5000,
                OverflowAction = AsyncTargetWrapperOverflowAction.Discard
            };

            config.AddTarget("file", fileWrapper);
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Info, fileWrapper));
        }

        private static void nlog_to_console(LoggingConfiguration config)
        {
            ColoredConsoleTarget consoleTarget = new ColoredConsoleTarget
            {

                Layout = "${longdate} | [${uppercase:${level}}] | ${logger} | ${message} | ${onexception:${exception:format=tostring} ${newline} ${stacktrace} ${newline}",
            };

            AsyncTargetWrapper consoleWrapper = new AsyncTargetWrapper
            {
                WrappedTarget = consoleTarget,
                QueueLimit = 5000,
                OverflowAction = AsyncTargetWrapperOverflowAction.Discard
            };

            config.AddTarget("console", consoleWrapper);
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Info, consoleWrapper));
        }

        public static void InitLogger()
        {
            try
            {
                // ThrowExceptions makes NLog raise its own errors instead of hiding them, but any
                // that occur while building the configuration are swallowed by the empty catch
                // below.
                LogManager.ThrowExceptions = true;
                LoggingConfiguration config = new LoggingConfiguration();
                nlog_to_console(config);
                nlog_to_file_and_archive(config);
                // Assigning the configuration last activates both targets at once, after both
                // rules have been added.
                LogManager.Configuration = config;
            }
            catch (Exception)
            {
            }
        }
    }
}
