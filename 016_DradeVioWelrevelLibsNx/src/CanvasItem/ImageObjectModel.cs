/*
 * Canvas model for an image item: it holds the item's layout, its ImageObjectItem settings and the
 * bitmap and marker currently shown. UpdateData resolves the image again each time, either by
 * loading the configured file or by reading the selected data tree node, the operation target or
 * the master target, and then raises CallUpdateValue so views can redraw. The model is saved as a
 * version-1 DTO and rebuilt by FromDTO, which copies the stored settings into the model's own
 * ImageObjectItem. UpdateEvaluations and SetCenterValue have empty bodies.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    ///     画像表示のModel
    /// </summary>
    public class ImageObjectModel : ICanvasItemModel, ICanvasItemImageObjectItemSettings
    {
        #region 公開イベント

        /// <summary>
        /// Starting with an empty handler lets UpdateData raise the event directly even when
        /// nothing has subscribed.
        /// </summary>
        public event EventHandler CallUpdateValue = new EventHandler((sender, e) => { });

        #endregion

        #region 公開定数

        /// <summary>
        ///     最小幅
        /// </summary>
        private static readonly int MIN_WIDTH = 10;

        /// <summary>
        ///     最小高さ
        /// </summary>
        private static readonly int MIN_HEIGHT = 10;

        #endregion

        #region 公開プロパティ

        /// <summary>
        ///     Itemのタイプ
        /// </summary>
        public CanvasItemCode ItemType
        {
            get { return this._itemType; }
        }

        /// <summary>
        ///     オブジェクト種別
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get { return this._objectType; }
        }

        /// <summary>
        ///     Z順序
        /// </summary>
        public int ZOrder { set; get; }

        /// <summary>
        ///     表示位置(X座標)[Px]
        /// </summary>
        public double PositionX_Px { set; get; }

        /// <summary>
        ///     表示位置(Y座標)[Px]
        /// </summary>
        public double PositionY_Px { set; get; }

        /// <summary>
        ///     最小高さ[Px]
        /// </summary>
        public double MinHeight_Px { private set; get; }

        /// <summary>
        ///     最小幅[Px]
        /// </summary>
        public double MinWidth_Px { private set; get; }

        /// <summary>
        ///     表示領域高さ
        /// </summary>
        public double Height_Px { set; get; }

        /// <summary>
        ///     表示領域幅
        /// </summary>
        public double Width_Px { set; get; }

        /// <summary>
        ///     ImageObjectの設定情報
        /// </summary>
        public ImageObjectItem ImageObjectItem { set; get; }

        /// <summary>
        ///     Image
        /// </summary>
        public Bitmap ImageBitmap { get; set; }

        /// <summary>
        ///     Marker drawing information
        /// </summary>
        public MarkerDrawInfo Marker { get; set; }

        /// <summary>
        ///     TargetのNodeかどうか.(SampleとMasterTargetが異なる場合だけ使用)
        /// </summary>
        public bool IsTargetNode { set; get; }

        #endregion

        #region 公開メソッド

        /// <summary>
        ///     ICanvasItemImageObjectItemSettings型で画像オブジェクトの表示設定を返す。
        ///     UIのプロパティで表示情報をバインドするときに使用。
        /// </summary>
        /// <returns>ImageObjectの設定情報のオブジェクト</returns>
        public ImageObjectItem GetImageObjectItem()
        {
            // Returns the model's own settings object, not a copy, so changes made through it
            // affect the next UpdateData.
            return this.ImageObjectItem;
        }

        /// <summary>
        /// The image is resolved before the event is raised, so handlers read the new ImageBitmap,
        /// Marker and IsTargetNode. The event fires even when no image was found and ImageBitmap is
        /// null.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {

            // 表示データの取得
            this.GetImageObjectResult(dataTree);

            // 更新を通知
            this.CallUpdateValue(this, new EventArgs());
        }

        /// <summary>
        /// The shown image does not depend on evaluation lists; this body is empty and calling it
        /// changes nothing.
        /// </summary>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            
        }

        /// <summary>
        /// Empty body: the image item has no center value to set.
        /// </summary>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public ImageObjectModel()
        {
            // Item type and object type are fixed here and kept in readonly fields, so every image
            // model reports Image and Data.
            this._itemType = CanvasItemCode.Image;
            this._objectType = CanvasObjectType.Data;
            // The minimums come from the 10 px constants and have private setters, so only this
            // constructor sets them.
            this.MinHeight_Px = MIN_HEIGHT;
            this.MinWidth_Px = MIN_WIDTH;
            // A default settings object is created here because FromDTO_V1 copies loaded settings
            // into this instance instead of replacing it.
            this.ImageObjectItem = new ImageObjectItem();
            this.ImageBitmap = null;
        }


        #endregion

        #region 公開メソッド

        /// <summary>
        /// ImageObjectModelを初期化する
        /// 
        /// 
        /// </summary>
        /// <param name="dto">ImageObjectModelのDTO</param>
        /// <returns>ImageObjectModel</returns>
        public static ImageObjectModel FromDTO(IImageObjectModelDTO dto)
        {
            // Same null and version rules as ImageObjectItem.FromDTO: null gives the read-data
            // exception, and any version other than 1 gives NotImplementedException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("MSG_002_002004", ""); // Argument error (argument = null)
            }

            switch (dto.Version)
            {
                case 1:
                    return ImageObjectModel.FromDTO_V1(dto);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        ///     ICanvasItemModelDTOを出力する
        /// </summary>
        /// <returns>計測データ情報のModelDTO</returns>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Both output methods build a new V1 DTO from this model; they differ only in the
            // declared return type.
            return new ImageObjectModelDTO_V1(this);
        }

        /// <summary>
        ///     ImageObjectModelDTOを出力する
        /// </summary>
        /// <returns>ImageObjectModelDTO</returns>
        public IImageObjectModelDTO ToDTO()
        {
            return new ImageObjectModelDTO_V1(this);
        }
        #endregion

        #region Privateメソッド
        /// <summary>
        ///     ImageObjectModelDTO_V1 からImageObjectModelを生成
        /// </summary>
        /// <param name="dto">ImageObjectModelDTO</param>
        /// <returns>ImageObjectModel</returns>
        private static ImageObjectModel FromDTO_V1(IImageObjectModelDTO dto)
        {
            // A version-1 DTO of another class is refused with the "inappropriate version" error.
            ImageObjectModelDTO_V1 dto_v1 = dto as ImageObjectModelDTO_V1;
            if (dto_v1 == null)
                throw new InvalidReadDataApplicationException("MSG_002_002002",
                    ""); // Argument error (argument is not appropriate version)
            var model = new ImageObjectModel();
            // Only position, size and Z order are restored; the minimum sizes keep the
            // constructor's 10 px values.
            model.SetCanvasItemInfoProperties(dto_v1.ZOrder, dto_v1.PositionX_Px, dto_v1.PositionY_Px, dto_v1.Height_Px, dto_v1.Width_Px);
            // The nested settings DTO goes through ImageObjectItem.FromDTO, with its own null and
            // version checks, and the result is copied into the model's existing settings object.
            model.ImageObjectItem.CopyFrom(ImageObjectItem.FromDTO(dto_v1.ImageObjectItem));
            // The stored bitmap is restored as well, so the item has an image to draw before the
            // first UpdateData.
            model.ImageBitmap = dto_v1.ImageBitmap;
            return model;
        }

        /// <summary>
        /// Get ImageObject result. 
        /// </summary>
        /// <param name="dataTree">Data(LogNode) Tree</param>
        private void GetImageObjectResult(DataTree dataTree)
        {
            // Reset first so that every early return below leaves no image, no marker and
            // IsTargetNode false, not values from the previous update.
            this.IsTargetNode = false;
            this.ImageBitmap = null;
            this.Marker = null;

            // The Image type shows a file from disk and ignores the data tree; an empty path or a
            // missing file leaves the image null.
            if(ImageObjectItem.ImageDisplayItem == ImageDisplayTypeEnum.Image)
            {
                if(String.IsNullOrEmpty(ImageObjectItem.ImageFileName))
                {
                    return;
                }

                // Image.FromFile throws OutOfMemoryException for a file it cannot decode as an
                // image; that case is caught and leaves no image, while other exceptions still
                // reach the caller.
                try
                {
                    if(!File.Exists(ImageObjectItem.ImageFileName))
                    {
                        return;
                    }

                    // Image.FromFile keeps the file locked while the loaded image exists, so its
                    // pixels are copied into a new Bitmap and the loaded image is disposed,
                    // releasing the file.
                    using(var imageFile = Image.FromFile(ImageObjectItem.ImageFileName))
                    {
                        ImageBitmap = new Bitmap(imageFile);
                    }
                }
                catch(System.OutOfMemoryException)
                {
                }
                return;
            }

            // The selected node can be null; the target branches pass it to GraphDataUtil as is,
            // and only the sample branches test it themselves.
            IDataTreeNode currentNode = dataTree.TheCurrentSelectedNode; // Selected node

            // Target display with HasMasterTarget set shows the master target's image and marker;
            // without the flag, the next branch uses the operation target.
            if (ImageObjectItem.ImageDisplayItem == ImageDisplayTypeEnum.Target && ImageObjectItem.HasMasterTarget)
            {
                IDataTreeNode materTargetData = GraphDataUtil.GetMaterTargetData(currentNode); // Get Master Target data
                // A missing target node, or one with no evaluation, leaves image and marker null.
                if (materTargetData == null || !materTargetData.HasEvaluation)
                {
                    return;
                }

                this.ImageBitmap = materTargetData.Evaluation.Sample.AdditionalInfomation.Image;
                this.Marker = materTargetData.Evaluation.Sample.AdditionalInfomation.Marker;
            }
            else if (ImageObjectItem.ImageDisplayItem == ImageDisplayTypeEnum.Target && !ImageObjectItem.HasMasterTarget)
            {
                // Operation-target case: same null and evaluation checks as the master-target
                // case, then the same image and marker fields.
                IDataTreeNode opeLogTargetData = GraphDataUtil.GetTargetData(currentNode); // Get Operation Target data
                if (opeLogTargetData == null || !opeLogTargetData.HasEvaluation)
                {
                    return;
                }

                this.ImageBitmap = opeLogTargetData.Evaluation.Sample.AdditionalInfomation.Image;
                this.Marker = opeLogTargetData.Evaluation.Sample.AdditionalInfomation.Marker;
            }
            else if (ImageObjectItem.ImageDisplayItem == ImageDisplayTypeEnum.Sample)
            {
                // Sample is null
                if (currentNode == null)
                {
                    // No selected node: nothing is shown and IsTargetNode stays false.
                    return;
                }

                // NodeTypeIDがEvaluationNodeIDでない場合はsample表示しない
                this.IsTargetNode = currentNode.NodeType != DataTreeNodeTypeID.EvaluationNodeID;
                // IsTargetNode is set before this return, so a selected node that is not an
                // evaluation node shows no image but reports true, for example a target node.
                if (currentNode.NodeType != DataTreeNodeTypeID.EvaluationNodeID)
                {
                    return;
                }

                // Normal display takes both the image and the marker from the sample's additional
                // information.
                this.ImageBitmap = currentNode.Evaluation.Sample.AdditionalInfomation.Image;
                this.Marker = currentNode.Evaluation.Sample.AdditionalInfomation.Marker;
            }
            else if (ImageObjectItem.ImageDisplayItem == ImageDisplayTypeEnum.SampleViewerTarget && ImageObjectItem.HasSampleViewerMasterTarget)
            {
                // The Sample Viewer cases read the image from the sample's SampleImage property
                // through GetSampleImage and leave Marker null.
                IDataTreeNode materTargetData = GraphDataUtil.GetMaterTargetData(currentNode);
                if (materTargetData == null || !materTargetData.HasEvaluation)
                {
                    return;
                }

                this.ImageBitmap = this.GetSampleImage(materTargetData.Evaluation.Sample);
            }
            else if (ImageObjectItem.ImageDisplayItem == ImageDisplayTypeEnum.SampleViewerTarget &&
                     !ImageObjectItem.HasSampleViewerMasterTarget)
            {
                // Uses the operation target when HasSampleViewerMasterTarget is false, with the
                // same checks as the master-target case.
                IDataTreeNode opeLogTargetData = GraphDataUtil.GetTargetData(currentNode);
                if (opeLogTargetData == null || !opeLogTargetData.HasEvaluation)
                {
                    return;
                }

                this.ImageBitmap = this.GetSampleImage(opeLogTargetData.Evaluation.Sample);
            }
            else if (ImageObjectItem.ImageDisplayItem == ImageDisplayTypeEnum.SampleViewerSample)
            {
                // Sample is null
                if (currentNode == null)
                {
                    return;
                }

                //If NodeTypeID is other than EvaluationNodeID,
                //no sample is displayed, so change sample is set to null
                this.IsTargetNode = currentNode.NodeType != DataTreeNodeTypeID.EvaluationNodeID;
                // Same rule as the Sample branch: IsTargetNode is true and no image is shown when
                // the node is not an evaluation node.
                if (currentNode.NodeType != DataTreeNodeTypeID.EvaluationNodeID)
                {
                    return;
                }

                // The result is null when the sample has no SampleImage property.
                this.ImageBitmap = this.GetSampleImage(currentNode.Evaluation.Sample);
            }

        }

        /// <summary>
        /// start initialization Item Of CanvasItem Information StartCoordinates Etc
        /// </summary>
        /// <param name="zOrder"></param>
        /// <param name="positionX_Px"></param>
        /// <param name="positionY_Px"></param>
        /// <param name="height_Px"></param>
        /// <param name="width_Px"></param>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Values are stored as given, with no clamping to MinWidth_Px or MinHeight_Px.
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }

        /// <summary>
        ///     Gets the image of the sample.
        /// </summary>
        /// <param name="sample">Sample object</param>
        /// <returns>value of the item. If the item is not found null</returns>
        private Bitmap GetSampleImage(Sample sample)
        {
            // A sample without the SampleImage property yields null instead of throwing.
            if(!sample.Data.Properties.ContainsKey(PropertyCode.SampleImage))
            {
                return null;
            }
            // The cast throws InvalidCastException if the stored property is not a SampleImage.
            var sampleImage = (SampleImage)sample.Data.Properties[PropertyCode.SampleImage];

            return sampleImage.Value;
        }
        #endregion

        #region privateメンバー変数
        private readonly CanvasItemCode _itemType;
        private readonly CanvasObjectType _objectType;
        #endregion
    }
}
