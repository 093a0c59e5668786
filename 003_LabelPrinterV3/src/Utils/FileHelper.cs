/*
 * Deletes a file with a bounded number of retries, waiting 100 ms between attempts, and reports
 * whether the file is gone.
 */
using System;
using System.IO;
using System.Threading;

namespace LabelPrinterV3.Utils
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 删除文件，失败时最多再试 tryTimes 次（每次间隔 100 毫秒）
        /// </summary>
        /// <param name="fileName">文件</param>
        /// <param name="tryTimes">重试次数</param>
        /// <param name="clearReadOnly">先去掉只读属性</param>
        /// <param name="throwOnError">最后一次失败时抛出异常</param>
        public static bool KillFile(string fileName, int tryTimes, bool clearReadOnly, bool throwOnError)
        {
            // The loop ends only by a return or a rethrow. With tryTimes = 2 it makes up to three
            // attempts and sleeps 200 ms in total; a zero or negative tryTimes allows a single
            // attempt.
            for (int i = 0; ; i++)
            {
                try
                {
                    // A file that is already absent counts as success, including when another
                    // process removed it between retries.
                    if (!File.Exists(fileName))
                    {
                        return true;
                    }
                    if (clearReadOnly)
                    {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }
                    File.Delete(fileName);
                    return true;
                }
                catch (Exception)
                {
                    if (i >= tryTimes)
                    {
                        if (throwOnError)
                        {
                            // A bare throw keeps the original exception and its stack trace.
                            throw;
                        }
                        return false;
                    }
                    Thread.Sleep(100);
                }
            }
        }
    }
}
