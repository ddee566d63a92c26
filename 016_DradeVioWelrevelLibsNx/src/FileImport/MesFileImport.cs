using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// MesFileImport class load the Mes file
    /// </summary>
    public class MesFileImport
    {
        private MesFileData mesFileData;
        private char _fDecimal;

        [DllImport("kernel32.dll", EntryPoint = "GetLocaleInfo")]
        private static extern int GetLocaleInfo(uint locale, uint lcType, [Out] StringBuilder lpLCData, int cchData);

        public bool IsParseFailure { get; set; } = false;

        /// <summary>
        /// LoadMesFile method is used to load the mes file
        /// </summary>
        /// <param name="filepath">Mes file path</param>
        /// <param name="nxCultureName">Culture name</param>
        /// <returns>Mes file data if Mes file loaded successfully, else return null</returns>
        public MesFileData LoadMesFile(string filepath, string nxCultureName = null)
        {
            // Cleared first, so a failed load never returns data from an earlier call.
            this.mesFileData = null;

            try
            {
                if (string.IsNullOrEmpty(nxCultureName))
                {
                    // An empty or missing culture name falls back to en-US.
                    nxCultureName = "en-US";
                }
                this.mesFileData = new MesFileData(nxCultureName);
                // A false result from reading the file returns null rather than partial data.
                if (!this.mesFileData.getMesFile(filepath))
                {
                    return null;
                }

                this.IsParseFailure = this.mesFileData.IsParseFailure;

                // Reset to the null character so it stays empty if the locale query fails.
                _fDecimal = '\0';
                var lcData = new System.Text.StringBuilder(256);
                // The decimal separator is read after a successful load; only its first character
                // is kept.
                if (GetLocaleInfo(1024u, 14u, lcData, lcData.Capacity) > 0)
                {
                    char[] decimalChars = lcData.ToString().ToCharArray();
                    _fDecimal = decimalChars[0];
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                throw;
            }
            catch (Exception)
            {
            }
            return this.mesFileData;
        }
    }
}
