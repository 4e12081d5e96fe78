/*
 * Static helpers used by the forms: extracting text between markers, waiting while keeping the
 * message loop running, turning a game-server host name into a display label, a timestamp in
 * seconds, a file's MD5 digest, and opening a URL. getServerName builds its labels through
 * cutString. The shared exited flag lets delay end early.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace assistant
{
    class Util
    {
        /// <summary>
        /// Setting this to true makes any running delay loop return on its next pass; delay never
        /// resets it.
        /// </summary>
        public static bool exited = false;
        /// <summary>
        /// Cuts after the first startFlag, then before the first endFlag in what remains. A null
        /// flag skips that side, and a flag that is not found returns an empty string. Example:
        /// cutString("s12.example.com", null, ".example.com") gives "s12".
        /// </summary>
        public static String cutString(String src, String startFlag, String endFlag)
        {
            int pos;

            if (startFlag != null)
            {
                pos = src.IndexOf(startFlag);
                if (pos < 0)
                {
                    return "";
                }
                src = src.Substring(startFlag.Length + pos);
            }

            if (endFlag != null)
            {
                pos = src.IndexOf(endFlag);
                if (pos < 0)
                {
                    return "";
                }
                src = src.Substring(0, pos);
            }

            return src;
        }
        /// <summary>
        /// Waits about sec seconds while pumping window messages every 10 ms, so the UI stays
        /// responsive and other handlers, including those that set exited, can run during the wait.
        /// </summary>
        public static void delay(int sec)
        {
            long start = System.DateTime.Now.Ticks;

            for(; !exited; ) 
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
                // One second is 10,000,000 ticks, so delay(3) runs until more than 30,000,000
                // ticks have passed.
                if (System.DateTime.Now.Ticks - start > Convert.ToInt64(sec) * 10000000)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Tests the host against a fixed list of suffixes in order. The first match builds a label
        /// from the text before the suffix and a platform name. When no suffix matches, serverName
        /// is left unchanged and the result is false. Exceptions, such as those from a null server,
        /// are swallowed and also give false.
        /// </summary>
        public static bool getServerName(String server, ref String serverName) {
            try
            {
                String s;

                if (server.Contains(".mm.youzu.com"))
                {
                    s = cutString(server, null, ".mm.youzu.com");
                    serverName = "游族 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".37wan.com"))
                {
                    s = cutString(server, null, ".ns.37wan.com");
                    serverName = "37wan " + s + " 服";
                    return true;
                }
                else if (server.Contains(".g.1360.com"))
                {
                    s = cutString(server, null, ".nsol.g.1360.com");
                    serverName = "360 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".nslm.xunlei.com"))
                {
                    s = cutString(server, null, ".nslm.xunlei.com");
                    serverName = "迅雷 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".baidu.mm.shinianonline.com"))
                {
                    s = cutString(server, null, ".baidu.mm.shinianonline.com");
                    serverName = "百度 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".nvshen.wanwan.sina"))
                {
                    s = cutString(server, null, ".nvshen.wanwan.sina");
                    serverName = "新浪玩玩/微博 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".mm.xdwan.com"))
                {
                    s = cutString(server, null, ".mm.xdwan.com");
                    serverName = "兄弟玩 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".nslm.91wan.com"))
                {
                    s = cutString(server, null, ".nslm.91wan.com");
                    serverName = "91玩 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".ns.51wan.com"))
                {
                    s = cutString(server, null, ".ns.51wan.com");
                    serverName = "51玩 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".g.pps.tv"))
                {
                    // Here a start marker is given as well, so only the text between the marker
                    // and the suffix is kept; for example, "nslm." then "5" then the suffix gives
                    // "5".
                    s = cutString(server, "nslm.", ".g.pps.tv");
                    serverName = "PPS " + s + " 服";
                    return true;
                }
                else if (server.Contains(".nslm.game.yy.com"))
                {
                    s = cutString(server, null, ".nslm.game.yy.com");
                    serverName = "多玩游戏 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".nslm.51.com"))
                {
                    s = cutString(server, null, ".nslm.51.com");
                    serverName = "51游戏 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".nslm.play.ifeng.com"))
                {
                    s = cutString(server, null, ".nslm.play.ifeng.com");
                    serverName = "凤凰游戏 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".game.qidian.com"))
                {
                    s = cutString(server, "nslm", ".game.qidian.com");
                    serverName = "起点 " + s + " 服";
                    return true;
                }
                else if (server.Contains(".nslm.79u.com"))
                {
                    s = cutString(server, null, ".nslm.79u.com");
                    serverName = "79U " + s + " 服";
                    return true;
                }
            }
            catch {
            }

            return false;
        }
        /// <summary>
        /// Converts the epoch, taken as UTC, to local time and subtracts it from the local time
        /// now. The result follows UTC seconds apart from daylight-saving differences.
        /// Convert.ToInt64 rounds the seconds rather than truncating them.
        /// </summary>
        public static Int64 getTimeStamp() 
        {
            System.DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return Convert.ToInt64((DateTime.Now - dtStart).TotalSeconds);
        }
        /// <summary>
        /// Returns the file's MD5 as 32 uppercase hex digits. On any failure it returns the
        /// exception text instead, so callers can tell the two cases apart only by the string's
        /// content.
        /// </summary>
        public static String md5_hash(String path)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "");
            }
            catch (Exception e)
            {
                return e.ToString();
            }
            finally
            {
                // The finally block closes the stream on both the success path and the failure
                // path.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// Tries the shell first, which opens the URL with its default handler. If that throws, it
        /// starts the browser executable named below with the URL as its argument. Only if both
        /// attempts fail does it tell the user.
        /// </summary>
        public static void openUrl(String url)
        {
            try
            {
                Process.Start(url);
            }
            catch
            {
                try
                {
                    new Process
                    {
                        StartInfo = new ProcessStartInfo("iexplore.exe")
                        {
                            Arguments = url
                        }
                    }.Start();
                }
                catch
                {
                    MessageBox.Show("打开网页失败，网页地址为 " + url);
                }
            }
        }
    }
}
