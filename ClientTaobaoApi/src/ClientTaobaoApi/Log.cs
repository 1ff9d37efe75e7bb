using System;
using System.IO;

namespace ClientTaobaoApi
{
    /// <summary>
    /// 日志写入类
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Computed at each use, so a long-running process writes to the new day's file after
        /// midnight.
        /// </summary>
        private static string logFile { get { return AppDomain.CurrentDomain.BaseDirectory + "log/" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"; } }

        public static void writeLog(string logInfo)
        {
            // The existence check and the write are separate steps; if another writer creates the
            // file in between, the create path truncates it.
            if (File.Exists(logFile)) //如果年月日日志文件存在，直接打开同时写入数据
            {
                writeLogToFile(logInfo + "  time:" + DateTime.Now.ToString());
            }
            else//如果不存在。则创建新的日志文件
            {
                // Each entry gets the local time appended after two spaces, in the current
                // culture's default format.
                createAndWriteLogFile(logInfo + "  time:" + DateTime.Now.ToString());
            }
        }

        /// <summary>
        /// 将日志信息写入已经在时下创建年月日的表中
        /// </summary>
        /// <param name="logInfo"></param>
        private static void writeLogToFile(string logInfo)
        {
            try
            {
                // AppendText creates the file if missing, so this path alone would also cover the
                // first write.
                using (StreamWriter sw = File.AppendText(logFile))
                {
                    sw.Flush();
                    sw.WriteLine(logInfo);
                    sw.Flush();
                    sw.Dispose();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are only printed to the console; the caller never learns the entry was
                // lost.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 如果不存在。则创建新的日志文件，并重新写入新日志文件
        /// </summary>
        /// <param name="logInfo"></param>
        private static void createAndWriteLogFile(string logInfo)
        {
          
            // The log folder is created first; a failure there or in opening the file, denied
            // access among them, is only printed to the console, as in writeLogToFile.
            FileStream fs;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(logFile));
                fs = new FileStream(logFile, FileMode.Create, FileAccess.Write);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }

            try
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Flush();
                    sw.WriteLine(logInfo);
                    sw.Flush();
                    sw.Dispose();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Disposing the writer already closed this stream; closing it again is harmless.
                fs.Dispose();
                fs.Close();
            }
        }
    }
}
