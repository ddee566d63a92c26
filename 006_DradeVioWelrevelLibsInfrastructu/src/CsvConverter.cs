/*
 * Writes a DataTable to a delimited text file: an optional header line of column captions, then
 * one line per row, every line ended by Environment.NewLine. Fields are separated by the current
 * culture's list separator and wrapped in double quotes only when they contain a quote, the
 * separator or a line break, or start or end with a space or tab, with inner quotes doubled. The
 * UnitTest_ methods expose the private builders directly.
 */
using System;
using System.Data;
using System.IO;
using System.Globalization;
using System.Text;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class CsvConverter
    {
        /// <summary>
        /// Encoding.UTF8 makes StreamWriter write a byte order mark at the start of the file.
        /// </summary>
        private readonly Encoding fileEncoding = Encoding.UTF8;
        private readonly string _delimiter;

        public CsvConverter()
        {
            // Read once at construction, e.g. "," under en-US and ";" under de-DE, so the output
            // depends on the culture at that moment.
            _delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        }

        public bool DatatableToCsv(DataTable dt, string filePath, bool writeHeader = true)
        {
            try
            {
                // Append is false, so an existing file is overwritten.
                using (StreamWriter sw = new StreamWriter(filePath, false, fileEncoding))
                {
                    if (writeHeader)
                    {
                        sw.Write(this.BuildHeaderStrings(dt));
                    }
                    sw.Write(this.BuildRecordStrings(dt));
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including opening the file, is logged and reported as false instead
                // of propagating.
                TheLogger.Error(e.Message, "file=" + filePath, "成立した場合にテストコードを書くこと", 49);
                return false;
            }
        }

        private string BuildHeaderStrings(DataTable dt)
        {
            var sb = new StringBuilder();

            int columnCount = dt.Columns.Count;
            int lastColumnIndex = columnCount - 1;

            for (int count = 0; count < columnCount; count++)
            {
                string field = dt.Columns[count].Caption;

                field = this.EncloseDoubleQuotesIfNeed(field);
                sb.Append(field);

                // No separator after the last column; with zero columns only the line break is
                // written.
                if (lastColumnIndex > count)
                {
                    sb.Append(this._delimiter);
                }
            }

            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        private string BuildRecordStrings(DataTable dt)
        {
            var sb = new StringBuilder();

            int columnCount = dt.Columns.Count;
            int lastColumnIndex = columnCount - 1;

            foreach (DataRow dr in dt.Rows)
            {
                for (int count = 0; count < columnCount; count++)
                {
                    // DBNull values become empty text through ToString.
                    string field = dr[count].ToString();
                    field = this.EncloseDoubleQuotesIfNeed(field);
                    sb.Append(field);

                    if (lastColumnIndex > count)
                    {
                        sb.Append(this._delimiter);
                    }
                }
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        private string EncloseDoubleQuotesIfNeed(string field)
        {
            if (this.NeedEncloseDoubleQuotes(field))
            {
                return this.EncloseDoubleQuotes(field);
            }
            return field;
        }

        private bool NeedEncloseDoubleQuotes(string field)
        {
            // Example with separator ",": "a,b" and " x" need quoting, while "abc" does not.
            return field.IndexOf('"') > -1 ||
                    field.IndexOf(this._delimiter) > -1 ||
                    field.IndexOf('\r') > -1 ||
                    field.IndexOf('\n') > -1 ||
                    field.StartsWith(" ") || field.StartsWith("\t") ||
                    field.EndsWith(" ") || field.EndsWith("\t");
        }

        private string EncloseDoubleQuotes(string field)
        {
            if (field.IndexOf('"') > -1)
            {
                // Example: say "hi" becomes "say ""hi""" after doubling and enclosing.
                field = field.Replace("\"", "\"\"");
            }
            return "\"" + field + "\"";
        }

        public string UnitTest_BuildHeaderStrings(DataTable dt)
        {
            return BuildHeaderStrings(dt);
        }
        public string UnitTest_BuildRecordStrings(DataTable dt)
        {
            return BuildRecordStrings(dt);
        }
        public string UnitTest_EncloseDoubleQuotesIfNeed(string field)
        {
            return EncloseDoubleQuotesIfNeed(field);
        }
        public bool UnitTest_NeedEncloseDoubleQuotes(string field)
        {
            return NeedEncloseDoubleQuotes(field);
        }
        public string UnitTest_EncloseDoubleQuotes(string field)
        {
            return EncloseDoubleQuotes(field);
        }
    }
}
