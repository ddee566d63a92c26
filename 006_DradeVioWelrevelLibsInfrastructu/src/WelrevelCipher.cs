/*
 * Encrypts and decrypts strings with 128-bit Rijndael in CBC mode; the cipher text is passed as
 * Base64. One process-wide instance holds a 16-byte IV and key. ReadyInstance installs it from
 * caller strings; otherwise GetInstance creates it from built-in text, so ReadyInstance must run
 * before the first GetInstance to take effect. When Decrypt throws, it falls back to
 * DecryptWithOldKey, which uses a second built-in key. All three operations share one padding
 * setting, which tests can switch.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// RijndaelManaged方式でパスワードを暗号化する
    /// </summary>
    public sealed class WelrevelCipher
    {
        /// <summary>
        /// Set once, by ReadyInstance or GetInstance, and never replaced after that.
        /// </summary>
        private static WelrevelCipher _singleInstance = null;
        private static object syncRoot = new object();

        private PaddingMode _paddingMode = PaddingMode.PKCS7;

        private readonly byte[] _initializationVector;
        private readonly byte[] _secretKey;

        public static WelrevelCipher GetInstance()
        {
            // The outer test skips the lock once the instance exists. The inner test stops two
            // threads that both saw null from building two instances.
            if (_singleInstance == null)
            {
                lock (syncRoot)
                {
                    if (_singleInstance == null)
                    {
                        _singleInstance = new WelrevelCipher();
                    }
                }
            }

            return _singleInstance;
        }

        /// <summary>
        /// インスタンスの準備を行う。
        /// すでにインスタンスが存在していたらfalseを返す。
        /// </summary>
        /// <param name="iv"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool ReadyInstance(string iv, string key)
        {
            try
            {
                // An existing instance is kept and false is returned, even one that GetInstance
                // already made; the given strings are then ignored.
                if (_singleInstance != null)
                {
                    return false;
                }
                else
                {
                    _singleInstance = new WelrevelCipher(iv, key);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any failure while building the instance is logged and reported as false, for
                // example a null iv or key that makes UTF8.GetBytes throw.
                TheLogger.Error(e.Message);
                return false;
            }
        }

        private WelrevelCipher()
        {
            // Used by GetInstance when ReadyInstance has not run first.
            _initializationVector = StrTo16Bytes("9l;k*3/(ld0t1@^7%");
            _secretKey = StrTo16Bytes("9l;k*3/(ld0t1@^7%");
        }

        private WelrevelCipher(string iv, string key)
        {
            _initializationVector = StrTo16Bytes(iv);
            _secretKey = StrTo16Bytes(key);
        }

        /// <summary>
        /// Turns text into exactly 16 bytes, matching the 128-bit key and block size. UTF-8 bytes
        /// beyond 16 are cut and shorter input is zero-filled, so "abc" gives 61 62 63 followed by
        /// thirteen 00 bytes.
        /// </summary>
        private byte[] StrTo16Bytes(string input)
        {
            var temp = Encoding.UTF8.GetBytes(input);
            var result = new byte[16];

            // 足りないぶんはゼロパディング
            for (int i = 0; i < 16; i++)
            {
                if (i < input.Length)
                {
                    result[i] = temp[i];
                }
                else
                {
                    result[i] = 0x00;
                }
            }

            return result;
        }

        public string Encrypt(string text)
        {
            try
            {
                using (var rijndaelManaged = new RijndaelManaged())
                {
                    rijndaelManaged.BlockSize = 128;
                    rijndaelManaged.KeySize = 128;
                    rijndaelManaged.Mode = CipherMode.CBC;
                    rijndaelManaged.Padding = _paddingMode;
                    rijndaelManaged.IV = _initializationVector;
                    rijndaelManaged.Key = _secretKey;

                    // Key and IV must stay 16 bytes to match the 128-bit sizes set above.
                    var encryptor = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
                    byte[] encrypted;

                    using (var mStream = new MemoryStream())
                    {
                        using (var aesStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write))
                        {
                            using (var sw = new StreamWriter(aesStream))
                            {
                                sw.Write(text);
                            }

                            // Read only after the writer is disposed: disposing it closes the
                            // CryptoStream, which writes the final padded block, and
                            // MemoryStream.ToArray still works on a closed stream.
                            encrypted = mStream.ToArray();
                        }
                    }

                    // Base64 turns the binary cipher text into a storable string; Decrypt reverses
                    // this with FromBase64String.
                    return Convert.ToBase64String(encrypted);
                }
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }

        public string Decrypt(string cipher)
        {
            try
            {
                using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
                {
                    rijndaelManaged.BlockSize = 128;
                    rijndaelManaged.KeySize = 128;
                    rijndaelManaged.Mode = CipherMode.CBC;
                    rijndaelManaged.Padding = _paddingMode;
                    rijndaelManaged.IV = _initializationVector;
                    rijndaelManaged.Key = _secretKey;

                    var decryptor = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);

                    string plaintext = string.Empty;

                    // Malformed Base64 throws FormatException here, which also goes to the
                    // fallback below.
                    using (var mStream = new MemoryStream(Convert.FromBase64String(cipher)))
                    {
                        using (var aesStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read))
                        {
                            using (var sr = new StreamReader(aesStream))
                            {
                                plaintext = sr.ReadToEnd();
                            }
                        }
                    }

                    return plaintext;
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and the text is retried with DecryptWithOldKey, such as
                // a padding error from data encrypted with other key material. If the retry throws
                // too, its exception reaches the caller.
                TheLogger.Error(e.Message);
                return DecryptWithOldKey(cipher); // 古い方式で解除する
            }
        }

        public string DecryptWithOldKey(string cipher)
        {
            try
            {
                using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
                {
                    rijndaelManaged.BlockSize = 128;
                    rijndaelManaged.KeySize = 128;
                    rijndaelManaged.Mode = CipherMode.CBC;
                    rijndaelManaged.Padding = _paddingMode;
                    // The second built-in text supplies both IV and key; only its first 16 bytes
                    // are used.
                    rijndaelManaged.IV = StrTo16Bytes("0hg&jpjfl(jilpps01$@0-vskAap*_%?"); // Ver1.0の固定キー
                    rijndaelManaged.Key = StrTo16Bytes("0hg&jpjfl(jilpps01$@0-vskAap*_%?"); // Ver1.0の固定キー

                    var decryptor = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);

                    string plaintext = string.Empty;

                    using (var mStream = new MemoryStream(Convert.FromBase64String(cipher)))
                    {
                        using (var aesStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read))
                        {
                            using (var sr = new StreamReader(aesStream))
                            {
                                plaintext = sr.ReadToEnd();
                            }
                        }
                    }

                    return plaintext;
                }
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }

        // TestのPadding方式を変更する
        public void ChangePaddingModeForTest(PaddingMode mode)
        {
            // Changes the padding that Encrypt, Decrypt and DecryptWithOldKey all read on the
            // shared instance, so it affects every later caller.
            _paddingMode = mode;
        }
    }
}
