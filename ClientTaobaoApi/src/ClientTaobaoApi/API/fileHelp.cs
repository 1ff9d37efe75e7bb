using System;
using System.Linq;
using System.Net;
using System.IO;

namespace ClientTaobaoApi.API
{
    /// <summary>
    /// 文件帮助类
    /// </summary>
    public class fileHelp
    {

        /// <summary>
        /// Holds only the last failure from saveFile; shared by all callers and threads.
        /// </summary>
        public static string Err = "";
        private static string serverMap;     //服务器路径
        public static string ServerMap { get => serverMap; set => serverMap = value; }

        /// <summary>
        /// 获取项目目录
        /// </summary>
        /// <returns></returns>
        public static string getAssemblyPath()
        {
            string strFullname = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            //文件地址转为本地路径
            strFullname = new Uri(strFullname).LocalPath.Replace('\\', '/');
            string[] fPathArr = strFullname.Split('/');
            string assemblyPath = "";//最终目录                

            for (int i = 0; i < fPathArr.Length - 1; i++)
                assemblyPath += fPathArr[i] + "/";

            return assemblyPath;
        }

        /// <summary>
        /// 读取文件，返回字节流
        /// </summary>
        /// <param name="filePath">物理文件路径</param>
        /// <returns>字节流</returns>
        public static byte[] ReadFile(string filePath)
        {
            using (FileStream fs = File.OpenRead(filePath))
            {
                byte[] data = new byte[fs.Length];
                // Read until the buffer is full, since one Read may return fewer bytes.
                int offset = 0, count;
                while (offset < data.Length && (count = fs.Read(data, offset, data.Length - offset)) > 0)
                {
                    offset += count;
                }
                return offset == data.Length ? data : data.Take(offset).ToArray();
            }
        }


        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="fileURL"></param>
        /// <returns></returns>
        public static byte[] getFileContent(string fileURL)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(fileURL);
            httpWebRequest.AllowAutoRedirect = true;
            // The response itself is not disposed; only its stream is.
            WebResponse response = httpWebRequest.GetResponse();
            using (Stream stream = response.GetResponseStream())
            {
                using (MemoryStream m = new MemoryStream())
                {
                    byte[] buffer = new byte[1024];//分段存储文件
                    int offset = 0;
                    // Read returns 0 only at end of stream; each pass copies just the bytes
                    // actually read.
                    while ((offset = stream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        m.Write(buffer, 0, offset);
                    }
                    return m.ToArray();
                }
            }
        }

        /// <summary>
        /// 将淘宝返回的主图地址里的文件写入到服务器上
        /// </summary>
        /// <param name="fromPath"></param>
        /// <param name="savePath"></param>
        /// <returns></returns>
        /// 

        public static bool saveFile(string fromPath, string savePath)
        {
            try
            {
                byte[] fileData = getFileContent(fromPath);
                // FileMode.Create overwrites an existing file; the stream is closed even if Write
                // throws.
                using (FileStream fileStream = new FileStream(savePath, FileMode.Create))
                {
                    fileStream.Write(fileData, 0, fileData.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                Err = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 物理删除文件
        /// </summary>
        /// <param name="filePath"></param>
        public static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public static bool filePathExists(string path)
        {
            if (File.Exists(path))

            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="content"></param>
        /// <param name="fileName"></param>
        public static void log(string content, string fileName)
        {
            try
            {
                // ".txt" is always appended to fileName; any error, including a missing folder, is
                // silently ignored, and the writer is closed even if WriteLine throws.
                using (StreamWriter sw = File.AppendText(fileName + ".txt"))
                {
                    // '开始写入
                    sw.WriteLine(content);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
