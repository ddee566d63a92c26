/*
 * Records the directory path and file name of the current document.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.NewCMSA.Core.DTO {

    /// <summary>
    /// 現在のドキュメントのデータ転送オブジェクト 1
    /// </summary>
    [JsonObject("CurrentDocumentDirectory")]
    public class CurrentDocumentDirectoryDTO_V1 : ICurrentDocumentDirectoryDTO {

        /// <summary>
        /// The constructor parameter is folderPath, which does not match this key, so on reading
        /// this property is filled through its setter.
        /// </summary>
        public string DirectoryPath { get; set; }
        public string FileName { get; set; }

        [JsonIgnore]
        public int Version => 1;

        public CurrentDocumentDirectoryDTO_V1(string folderPath, string fileName) {
            this.DirectoryPath = folderPath;
            this.FileName = fileName;
        }
    }
}
