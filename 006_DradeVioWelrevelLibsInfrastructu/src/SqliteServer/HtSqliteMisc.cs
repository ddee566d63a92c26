/*
 * Stateless helpers used by the SQLite and socket code. They cover enum parsing limited to defined
 * members, compact JSON serialization and parsing with Newtonsoft.Json, Base64 file conversion,
 * UTF-8 byte counting and a SHA-256 hex digest. Most public methods catch their own exceptions,
 * log them and return a fallback (false, an empty string, -1 or default) instead of throwing, so
 * callers must check what comes back.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Data.Sqlite;
using System.Security.Cryptography;
using System.Reflection;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using System.Xml.Serialization;

///////////////////////////////////////////////////////////////////////////////
//---------[ this file is for WELREVEL & photometer controler library ]--------//
/////////////////////////////////////////////////////////////////////////////// 
namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    public class HtSqliteMisc
    {

        public bool EnumParse<TEnum>(string s, out TEnum wd) where TEnum : struct
        {
            try
            {
                // IsDefined is checked as well because TryParse accepts any numeric string, such
                // as "99", even when no member has that value. In that case the method returns
                // false.
                return Enum.TryParse<TEnum>(s, out wd) && Enum.IsDefined(typeof(TEnum), wd);
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                Enum.TryParse<TEnum>("BaseColorType.UNKNOWN", out wd);
                return false;
            }
        }


        public string JsonStringify<T>(T obj)
        {
            try
            {
                // Formatting.None writes no whitespace. A serialization failure yields an empty
                // string rather than an exception.
                return JsonConvert.SerializeObject(obj, Formatting.None);
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return string.Empty;
            }
        }
        public T JsonParse<T>(string jsonStr)
        {
            try
            {
                // Populate fills members missing from the JSON with their DefaultValue attribute
                // value. Malformed JSON returns default(T), which is null for reference types.
                return JsonConvert.DeserializeObject<T>(jsonStr, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Populate });
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return default(T);
            }
        }


        public bool SaveWithDecodeBase64(string base64Str, string savePath)
        {
            try
            {
                // Invalid Base64 throws here, before the file is opened, so no file is written in
                // that case.
                byte[] data = Convert.FromBase64String(base64Str);
                // FileMode.Create replaces any existing file at that path.
                using (var stream = new FileStream(savePath, FileMode.Create))
                {
                    stream.Write(data, 0, data.Length);
                }
                return true;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return false;
            }
        }
        public string ReadWithEncodeBase64(string filePath)
        {
            try
            {
                return Convert.ToBase64String(File.ReadAllBytes(@filePath));
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return string.Empty;
            }
        }


        // utf-8 numbyte
        public int GetStringSizeUTF8(string text)
        {
            try
            {
                // Counts bytes, not characters: "aé" is 3 bytes. Null text throws, which is caught
                // and reported as -1, and Node.SendRequest treats a negative size as failure.
                return Encoding.GetEncoding("utf-8").GetByteCount(text);
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return -1;
            }
        }


        /// <summary>
        /// Writes two lowercase hex digits per byte, so a 32-byte SHA-256 digest becomes 64
        /// characters.
        /// </summary>
        private string BytesToStr(byte[] hashbytes)
        {
            string hashString = string.Empty;
            for (int i = 0; i < hashbytes.Length; i++)
            {
                hashString += string.Format("{0:x2}", hashbytes[i]);
            }
            return hashString;
        }


        public string GetHashString(string input)
        {
            
            string hashString = string.Empty;
            try
            {
                SHA256 sha256 = SHA256.Create();
                // ASCII encoding turns every non-ASCII character into '?', so inputs that differ
                // only in such characters produce the same hash.
                byte[] bs = Encoding.ASCII.GetBytes(input);
                byte[] hashbytes = sha256.ComputeHash(bs);
                hashString = BytesToStr(hashbytes);
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
            }
            // On failure the empty initial value is returned.
            return hashString;
            
        }

    } // end of HtSqliteMisc
}
