/*
 * Holds the settings and results of an open-file selection: default extension, filter list,
 * multi-select flag, initial directory, and one or several chosen file names. The constructor
 * fills every property with an empty, non-null value except FileDialogInitialDirectory, which
 * stays null; the property wrappers do no validation, so null can still be assigned.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// ファイル選択のリクエスト
    /// </summary>
    public class SelectOpenFileRequest : IWelrevelRequest
    {
        private string _defaultExt;
        private List<string> _filter;
        private bool _multiselect;
        private string[] _filenames;
        private string _filename;
        public string FileDialogInitialDirectory { get; set; }

        public SelectOpenFileRequest()
        {
            this.DefaultExt = string.Empty;
            this.Filter = new List<string>();
            this.FileName = string.Empty;
            this.MultiSelect = false;
            // An empty array rather than null, so FileNames can be enumerated before any selection
            // is stored.
            this.FileNames = new string[] { };
        }
        public string DefaultExt
        {
            get { return this._defaultExt; }
            set { this._defaultExt = value; }
        }

        public List<string> Filter
        {
            get { return this._filter; }
            set { this._filter = value; }
        }

        public bool MultiSelect
        {
            get { return this._multiselect; }
            set { this._multiselect = value; }
        }

        public string[] FileNames
        {
            get { return this._filenames; }
            set { this._filenames = value; }
        }

        public string FileName
        {
            get { return this._filename; }
            set { this._filename = value; }
        }
    }
}
