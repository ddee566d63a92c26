/*
 * Tracks the folder and file name of the current document and notifies bindings when the file name
 * changes. The constructors supply a default name when none is given, LoadDocumentFullPath splits
 * a full path into the two parts, and GetFullPath joins them again for the read-only check. ToDTO
 * and FromDTO carry the pair through a versioned DTO and accept only version 1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.Exceptions;
using Prism.Mvvm;
using System;
using System.IO;

namespace DradeVio.NewCMSA.Core
{
    public class CurrentDocumentDirectory : BindableBase
    {
        public bool IsNewDocument { get; set; }

        private string _fileName;

        public string FileName
        {
            get { return _fileName; }
            // SetProperty raises PropertyChanged only when the value actually changes; the
            // constructor writes the field directly, so the initial name raises no notification.
            set { SetProperty(ref _fileName, value); }
        }

        public string DocumentFolderPath { get; private set; }

        public CurrentDocumentDirectory(string folderPath) : this(folderPath, null)
        {
        }

        public CurrentDocumentDirectory(string folderPath, string fileName)
        {
            DocumentFolderPath = folderPath;
            _fileName = fileName;

            if (_fileName == null)
            {
                // With no file name given, the default is the text TheGlobalization.Default.T
                // returns for the IDS_CMSA_FILE_TITLE key, with the .mln2 extension appended.
                _fileName = TheGlobalization.Default.T((IDString)"IDS_CMSA_FILE_TITLE") + ".mln2";
            }
        }

        public void LoadDocumentFullPath(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
            {
                throw new NullFileNameException();
            }

            // For example, C:\docs\plan.mln2 gives folder C:\docs and file name plan.mln2; only
            // the FileName assignment raises a change notification.
            DocumentFolderPath = Path.GetDirectoryName(fullPath);
            FileName = Path.GetFileName(fullPath);
        }

        public string GetFullPath()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                // A null result makes File.Exists in IsCurrentPathExist return false, so a
                // document with no name counts as not read-only.
                return null;
            }

            return Path.Combine(DocumentFolderPath, FileName);
        }

        /// <summary>
        /// Checks if the document file has read only file attributes.
        /// Returns false if document file  does not yet exist,
        /// which means therefor it is still being set up for save.
        /// </summary>
        /// <returns>True if the document save file has read only file attributes.</returns>
        public bool IsReadOnlyFileAttributes()
        {
            if (IsCurrentPathExist())
            {
                FileAttributes fileAttributes = File.GetAttributes(GetFullPath());
                return fileAttributes.HasFlag(FileAttributes.ReadOnly);
            }
            else
            {
                return false;
            }
        }

        private bool IsCurrentPathExist()
        {
            return File.Exists(GetFullPath());
        }

        public CurrentDocumentDirectoryDTO_V1 ToDTO()
        {
            return new CurrentDocumentDirectoryDTO_V1(DocumentFolderPath, FileName);
        }

        public static CurrentDocumentDirectory FromDTO(ICurrentDocumentDirectoryDTO dto)
        {
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private static CurrentDocumentDirectory FromDTO_V1(ICurrentDocumentDirectoryDTO dto)
        {
            // A version 1 DTO of any other concrete type is rejected in the same way as an unknown
            // version.
            if (dto is CurrentDocumentDirectoryDTO_V1 dtoV1)
            {
                return new CurrentDocumentDirectory(dtoV1.DirectoryPath, dtoV1.FileName);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
    }
}
