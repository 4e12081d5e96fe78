/*
 * Reads and writes key values in an INI file through the Win32 private-profile functions, passing
 * values as raw bytes and converting them with the encoding held in _charSet, which is UTF-8. The
 * constructor only stores the path. Each Read or Write call opens the file by that path, so no
 * handle or cached content is kept between calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace assistant
{
    /// <summary>
    /// 操作INI文件
    /// </summary>
    public class IniFile
    {
        #region 外部声明
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString
        (
            string section,
            string key,
            string def,
            Byte[] retVal,
            int size,
            string filePath
        );

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString
        (
            string section,
            string key,
            Byte[] val,
            string filePath
        );
        #endregion

        #region 构造方法

        /// <summary>
        /// 操作INI文件
        /// </summary>
        /// <param name="iniFilePath">INI文件路径</param>
        public IniFile(string iniFilePath)
        {
            // The path is used as given; the profile functions treat a bare file name as relative
            // to the Windows directory.
            m_iniFileFullPath = iniFilePath;
        }
        #endregion
        #region 成员变量
        /// <summary>
        /// 编码方式，如utf-8，gb2312
        /// </summary>
        private string _charSet = "UTF-8";

        /// <summary>
        /// INI文件完成路径
        /// </summary>
        private string m_iniFileFullPath;
        #endregion
        #region 方法

        #region 读取INI文件配置信息
  
        /// <summary>
        /// 从Ini文件中，将指定的Key的值读出
        /// </summary>
        /// <param name="iniSection">Ini文件中的段落名称</param>
        /// <param name="iniKey">Ini文件中的关键字</param>
        /// <returns>字符串类型的读取结果</returns>
        public String Read(String iniSection, String iniKey)
        {
            // A missing key gives bufLen 0, so this overload returns an empty string and cannot
            // tell a missing key from an empty value.
            Byte[] buffer = new Byte[255];
            // The return value is the count of bytes copied, not counting the terminating null, so
            // decoding only bufLen bytes drops the terminator and the unused zeros; a value longer
            // than the buffer comes back truncated.
            int bufLen = GetPrivateProfileString(iniSection, iniKey, null,
            buffer, 255, m_iniFileFullPath);
            string s = Encoding.GetEncoding(_charSet).GetString(buffer, 0, bufLen);
            return s;
        }
        /// <summary>
        /// 从Ini文件中，将指定的Key的值读出
        /// </summary>
        /// <param name="iniSection">Ini文件中的段落名称</param>
        /// <param name="iniKey">Ini文件中的关键字</param>
        /// <param name="defaultValue">无法读取时候的默认值</param>
        /// <returns></returns>
        public String Read(String iniSection, String iniKey, String defaultValue)
        {
            Byte[] buffer = new Byte[1024];
            int bufLen = GetPrivateProfileString(iniSection, iniKey, null,
                    buffer, 1024, m_iniFileFullPath);

            // A missing key and a key that is present with an empty value both give 0 here, so
            // either case returns defaultValue; for example, reading a line "k=" with default "1"
            // returns "1".
            if (bufLen <= 0)
            {
                return defaultValue;
            }
            else
            {
                return Encoding.GetEncoding(_charSet).GetString(buffer, 0, bufLen);
            }
        }

        #endregion

        #region 写
        /// <summary>
        ///向Ini文件中写入Ini文件的指定的段落下面的指定的Key值内容
        /// </summary>
        /// <param name="iniSection">Ini文件中的段落名称</param>
        /// <param name="iniKey">Ini文件中的关键字</param>
        /// <param name="iniValue">Ini文件中的关键字（当iniValue==null时候将删除该行关键字）</param>
        public void Write(String iniSection, String iniKey, String iniValue)
        {
            // A null value is passed on as a null pointer, which the Win32 call treats as a
            // request to remove the key; otherwise the value is encoded to bytes first.
            if (iniValue != null)
            {
                WritePrivateProfileString(iniSection, iniKey,
                Encoding.GetEncoding(_charSet).GetBytes(iniValue), m_iniFileFullPath);
            }
            else
            {
                WritePrivateProfileString(iniSection, iniKey,
                null, m_iniFileFullPath);
            }
        }
        #endregion


        #endregion

    }
}
