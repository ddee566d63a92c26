/*
 * Holds save-file selection settings: default extension, default directory, filter list and file
 * name. With no constructor, every property starts null, so a caller must assign a Filter list
 * before adding entries to it.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// 上書き保存リクエスト
    /// </summary>
    public class SelectSaveFileRequest : IWelrevelRequest
    {
        private string _defaultExt;
        private List<string> _filter;
        private string _filename;
        private string _defaultDirectory;

        /// <summary>
        /// Plain field wrappers; setters store any value, null included, without checks.
        /// </summary>
        public string DefaultExt
        {
            get { return this._defaultExt; }
            set { this._defaultExt = value; }
        }

        public string DefaultDirectory
        {
            get { return this._defaultDirectory; }
            set { this._defaultDirectory = value; }
        }

        public List<string> Filter
        {
            get { return this._filter; }
            set { this._filter = value; }
        }

        public string FileName
        {
            get { return this._filename; }
            set { this._filename = value; }
        }
    }
}
