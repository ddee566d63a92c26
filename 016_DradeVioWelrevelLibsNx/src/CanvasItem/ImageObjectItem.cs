/*
 * Holds the display settings of an image canvas item: which kind of image to show, whether the
 * target comes from the master target (for normal and Sample Viewer display separately) and an
 * image file path. The settings are saved through a version-1 DTO by ToDTO and read back by
 * FromDTO, which checks the version number and then the concrete DTO class. CopyFrom overwrites an
 * existing instance with the settings of another, which lets an owner keep its own instance while
 * loading.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    ///     画像オブジェクトの表示設定
    /// </summary>
    public partial class ImageObjectItem
    {
        #region 公開プロパティ

        /// <summary>
        ///     SampleViewer表示用の既定の測定種別
        /// </summary>
        public static MeasurementType DefaultSampleViewerMeasurementType
        {
            get
            {
                // Each get builds a new instance with all three flags false, so a caller can
                // change the returned value without affecting other callers.
                return new MeasurementType() { IsTarget = false, HasMasterTarget = false, IsSample = false };
            }
        }

        /// <summary>
        ///     表示する画像の種別
        /// </summary>
        public ImageDisplayTypeEnum ImageDisplayItem { set; get; }

        /// <summary>
        ///     MasterTargetを使用するかどうか
        /// </summary>
        public bool HasMasterTarget { set; get; }

        /// <summary>
        ///     SampleViewerでMasterTargetを使用するかどうか
        /// </summary>
        public bool HasSampleViewerMasterTarget { set; get; }

        /// <summary>
        ///     画像ファイルのパス
        /// </summary>
        public string ImageFileName { set; get; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 既定値（最初の画像種別、MasterTargetなし、画像ファイルなし）で作る
        /// </summary>
        public ImageObjectItem()
            : this(default(ImageDisplayTypeEnum), false, false, string.Empty)
        {
        }

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="imageDisplayType">表示する画像の種別</param>
        /// <param name="hasMasterTarget">MasterTargetを使用するかどうか</param>
        /// <param name="hasSampleViewerMasterTarget">SampleViewerでMasterTargetを使用するかどうか</param>
        /// <param name="imageFilePath">画像ファイルのパス</param>
        public ImageObjectItem(ImageDisplayTypeEnum imageDisplayType, bool hasMasterTarget, bool hasSampleViewerMasterTarget, string imageFilePath)
        {
            // The values are stored as given with no checks, so a null path stays null.
            this.ImageDisplayItem = imageDisplayType;
            this.HasMasterTarget = hasMasterTarget;
            this.HasSampleViewerMasterTarget = hasSampleViewerMasterTarget;
            this.ImageFileName = imageFilePath;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        ///     DTOからImageObjectItemを生成する
        /// </summary>
        /// <param name="dto">ImageObjectItemのDTO</param>
        /// <returns>ImageObjectItem</returns>
        public static ImageObjectItem FromDTO(IImageObjectItemSettingDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("MSG_002_002004", ""); // Argument error (argument = null)
            }

            // Only version 1 is readable; any other number throws NotImplementedException rather
            // than the read-data exception used for null.
            switch (dto.Version)
            {
                case 1:
                    return ImageObjectItem.FromDTO_V1(dto);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        ///     ImageObjectItemのDTOを出力する
        /// </summary>
        /// <returns>ImageObjectItemのDTO</returns>
        public IImageObjectItemSettingDTO ToDTO()
        {
            // Writing always produces the V1 class, which is the only class that FromDTO_V1
            // accepts, so output of ToDTO reads back through case 1.
            return new ImageObjectItemSettingDTO_V1(this.ImageDisplayItem, this.HasMasterTarget, this.HasSampleViewerMasterTarget, this.ImageFileName);
        }

        /// <summary>
        ///     設定をコピーする
        /// </summary>
        /// <param name="from">コピー元</param>
        public void CopyFrom(ImageObjectItem from)
        {
            // All four settings are overwritten; a null source throws NullReferenceException on
            // this first read.
            this.ImageDisplayItem = from.ImageDisplayItem;
            this.HasMasterTarget = from.HasMasterTarget;
            this.HasSampleViewerMasterTarget = from.HasSampleViewerMasterTarget;
            this.ImageFileName = from.ImageFileName;
        }

        #endregion

        #region Privateメソッド

        /// <summary>
        ///     ImageObjectItemSettingDTO_V1 からImageObjectItemを生成
        /// </summary>
        /// <param name="dto">ImageObjectItemのDTO</param>
        /// <returns>ImageObjectItem</returns>
        private static ImageObjectItem FromDTO_V1(IImageObjectItemSettingDTO dto)
        {
            // A DTO that reports version 1 but is not the V1 class gets an "inappropriate version"
            // error rather than a null result.
            ImageObjectItemSettingDTO_V1 dto_v1 = dto as ImageObjectItemSettingDTO_V1;
            if (dto_v1 == null)
                throw new InvalidReadDataApplicationException("MSG_002_002002",
                    ""); // Argument error (argument is not appropriate version)
            // The object initializer runs after the default constructor, so each default is
            // replaced by the DTO value.
            return new ImageObjectItem()
            {
                ImageDisplayItem = dto_v1.ImageDisplayItem,
                HasMasterTarget = dto_v1.HasMasterTarget,
                HasSampleViewerMasterTarget = dto_v1.HasSampleViewerMasterTarget,
                ImageFileName = dto_v1.ImageFileName
            };
        }

        #endregion
    }
}
