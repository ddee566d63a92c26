using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ShapeRectangleModel
    /// </summary>
    public class ShapeRectangleModel : ICanvasItemModel
    {
        // Event for update value
        public event EventHandler CallUpdateValue = (sender, e) => { };

        /// <summary>
        /// These minimums are assigned to MinHeight_Px and MinWidth_Px, but the Width_Px and
        /// Height_Px setters never enforce them.
        /// </summary>
        private static readonly int MIN_WIDTH = 10;
        private static readonly int MIN_HEIGHT = 10;

        /// <summary>
        /// Canvas item type
        /// </summary>
        private readonly CanvasItemCode _itemType = CanvasItemCode.Rectangle;

        /// <summary>
        /// CanvasObject type
        /// </summary>
        private readonly CanvasObjectType _objectType = CanvasObjectType.Shape;

        /// <summary>
        /// Z-order
        /// </summary>
        private int _zOrder;

        /// <summary>
        /// Position X
        /// </summary>
        private double _positionX_Px;

        /// <summary>
        /// Position Y
        /// </summary>
        private double _positionY_Px;

        /// <summary>
        /// MinHeight
        /// </summary>
        private double _minHeight_Px;

        /// <summary>
        /// MinWidth
        /// </summary>
        private double _minWidth_Px;

        /// <summary>
        /// Height
        /// </summary>
        private double _height_Px;

        /// <summary>
        /// Width
        /// </summary>
        private double _width_Px;

        // Border ShapeBorder
        private HtBorder _shapeBorder;

        // Background  ShapeBackGroud
        private HtBackGround _shapeBackGroud;

        // Radius  ShapeRadius
        private HtNumericalValue _shapeRadius;

        /// <summary>
        /// Initializes a new instance of the ShapeRectangleModel class
        /// </summary>
        public ShapeRectangleModel()
        {
            // The minimums are set before the defaults are applied, and the style objects must
            // exist before SetPropertyData writes into them.
            this.MinHeight_Px = MIN_HEIGHT;
            this.MinWidth_Px = MIN_WIDTH;
            this.ShapeBorder = new HtBorder();
            this.ShapeBackGroud = new HtBackGround();
            this.ShapeRadius = new HtNumericalValue();
            // It runs last because it writes into the border, background and radius objects
            // created just above.
            this.SetPropertyData();
        }

        /// <summary>
        /// Get: Canvas item type
        /// </summary>
        public CanvasItemCode ItemType
        {
            get
            {
                return this._itemType;
            }
        }

        /// <summary>
        /// Get: CanvasObject type
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return this._objectType;
            }
        }

        /// <summary>
        /// Get/Set: Z-order
        /// </summary>
        public int ZOrder
        {
            get
            {
                return this._zOrder;
            }

            set
            {
                this._zOrder = value;
            }
        }

        /// <summary>
        /// Get/Set: Position X
        /// </summary>
        public double PositionX_Px
        {
            get
            {
                return this._positionX_Px;
            }

            set
            {
                this._positionX_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: Position Y
        /// </summary>
        public double PositionY_Px
        {
            get
            {
                return this._positionY_Px;
            }

            set
            {
                this._positionY_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: MinHeight
        /// </summary>
        public double MinHeight_Px
        {
            get
            {
                return this._minHeight_Px;
            }

            private set
            {
                this._minHeight_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: MinWidth
        /// </summary>
        public double MinWidth_Px
        {
            get
            {
                return this._minWidth_Px;
            }

            private set
            {
                this._minWidth_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: Height
        /// </summary>
        public double Height_Px
        {
            get
            {
                return this._height_Px;
            }

            set
            {
                this._height_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: Width
        /// </summary>
        public double Width_Px
        {
            get
            {
                return this._width_Px;
            }

            set
            {
                this._width_Px = value;
            }
        }

        /// <summary>
        /// Get/Set: ShapeBorder
        /// </summary>
        public HtBorder ShapeBorder
        {
            get
            {
                return this._shapeBorder;
            }

            set
            {
                this._shapeBorder = value;
            }
        }

        /// <summary>
        /// Get/Set: ShapeBackGroud
        /// </summary>
        public HtBackGround ShapeBackGroud
        {
            get
            {
                return this._shapeBackGroud;
            }

            set
            {
                this._shapeBackGroud = value;
            }
        }

        /// <summary>
        /// Get/Set: ShapeRadius
        /// </summary>
        public HtNumericalValue ShapeRadius
        {
            get
            {
                return this._shapeRadius;
            }

            set
            {
                this._shapeRadius = value;
            }
        }

        #region Factory Methods
        /// <summary>
        /// Creates a new ShapeRectangleModel instance from a DTO object.
        /// </summary>
        /// <param name="dto">IShapeRectangleModelDTO</param>
        /// <returns>ShapeRectangleModel</returns>
        public static ShapeRectangleModel FromDTO(IShapeRectangleModelDTO dto)
        {
            // A null DTO is reported as a read-data failure, not as a null reference, so the
            // caller's load error handling can catch it.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("ShapeRectangleModel [dto]", string.Empty);
            }

            // Only version 1 save data is understood; any other version number throws
            // NotSupportedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto as IShapeRectangleModelDTO);
            }
            throw new NotSupportedException();
        }
        #endregion

        #region ICanvasItemModel Methods
        /// <summary>
        /// Convert CanvasItemModel to DTO with CanvasItemType
        /// </summary>
        /// <returns>CanvasItemModelDTO</returns>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            return this.ToDTO();
        }

        /// <summary>
        /// Convert ShapeRectangle model to DTO model
        /// </summary>
        /// <returns>ShapeRectangleModelDTO_V1</returns>
        public IShapeRectangleModelDTO ToDTO()
        {
            // Saving always writes version 1, the only version FromDTO can read back.
            return new ShapeRectangleModelDTO_V1(this);
        }

        /// <summary>
        /// Update data
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="sessionInfo"></param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Shapes carry no measurement data, so the arguments are ignored and refreshing only
            // raises the event, whose empty default handler keeps it from being null.
            this.CallUpdateValue(this, new EventArgs());
        }

        /// <summary>
        /// Update evaluations
        /// </summary>
        /// <param name="checkedMeasData">Checked evaluation</param>
        /// <param name="selectedMeasData">Selected evaluation</param>
        /// <param name="averageData">Average evaluation</param>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            //Do nothing
        }

        /// <summary>
        /// Set center value
        /// </summary>
        /// <param name="selectedMeasData">Selected measure data</param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
            //Do nothing
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Creates a new ShapeRectangleModel instance from a ShapeRectangleModelDTO_V1 object.
        /// </summary>
        /// <param name="dto">ShapeRectangleModelDTO_V1</param>
        /// <returns>ShapeRectangleModel</returns>
        private static ShapeRectangleModel FromDTO_V1(IShapeRectangleModelDTO dto)
        {
            // The concrete type is checked after the version check, so a version 1 DTO of another
            // class is reported as a read-data failure.
            var shapeRectangleModelDto = dto as ShapeRectangleModelDTO_V1;

            if (shapeRectangleModelDto == null)
            {
                throw new InvalidReadDataApplicationException("ShapeRectangleModel [shapeRectangleModelDto]", string.Empty);
            }

            var model = new ShapeRectangleModel();

            // Set CanvasItemInfo
            model.SetCanvasItemInfoProperties(
                shapeRectangleModelDto.ZOrder,
                shapeRectangleModelDto.PositionX_Px,
                shapeRectangleModelDto.PositionY_Px,
                shapeRectangleModelDto.Height_Px,
                shapeRectangleModelDto.Width_Px);

            // Set border, background and radius
            model.ShapeBorder.CopyFrom(HtBorder.FromDTO(shapeRectangleModelDto.ShapeBorder));
            // The stored border and background are copied into the objects the constructor made,
            // so those instances stay the same and are only updated. The radius is a plain
            // reference assignment and replaces the default object.
            model.ShapeBackGroud.CopyFrom(HtBackGround.FromDTO(shapeRectangleModelDto.ShapeBackGround));
            model.ShapeRadius = shapeRectangleModelDto.ShapeRadius;
            return model;
        }

        private void SetPropertyData()
        {
            // Defaults are a black border of thickness 1, a transparent fill and a radius of 1, so
            // a new rectangle is drawn as an outline only.
            this.ShapeBorder.BorderColor = System.Drawing.Color.Black;
            this.ShapeBorder.BorderThickness.EditValue = 1;
            this.ShapeBackGroud.BackColor = System.Drawing.Color.Transparent;
            this.ShapeRadius.EditValue = 1;
        }

        /// <summary>
        /// SetProperties Method
        /// </summary>
        /// <param name="zOrder">Z-Order</param>
        /// <param name="positionX_Px">PositionX_Px</param>
        /// <param name="positionY_Px">PositionY_Px</param>
        /// <param name="height_Px">Height_Px</param>
        /// <param name="width_Px">Width_Px</param>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // This only assigns the five layout values; it does not clamp Width_Px or Height_Px to
            // MinWidth_Px or MinHeight_Px.
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }
        #endregion
    }
}
