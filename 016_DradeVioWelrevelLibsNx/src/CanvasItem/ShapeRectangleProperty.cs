/*
 * Exposes a rectangle shape's outline thickness, outline color, corner radius and background color
 * as category-tagged, editable properties. The constructor reads the current values from the
 * ShapeRectangleModel, wraps each one in an ApplicableProperty and registers it with AddProperty.
 * Each property carries a callback that writes an edited value back onto that same model. Resume
 * calls UpdateData on the model with the DataTree and SessionInfo stored at construction, and
 * Suspend does nothing.
 */
using System;
using System.Drawing;
using Prism.Regions;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class ShapeRectangleProperty : ApplicableBase
   {
        private ShapeRectangleModel _shapeRectangleModel;
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;
        #region Constructor

        /// <summary>
        /// The rectangle is kept in a field for Resume and is also captured by every write-back
        /// callback, so edits and updates act on one shared model instance.
        /// </summary>
        public ShapeRectangleProperty(ShapeRectangleModel rectangle, DataTree dataTree ,SessionInfo sessionInfo)
        {
            _shapeRectangleModel = rectangle;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            CreateShapeRectangleProperty(rectangle);
        }

        #endregion

        public override void Suspend()
        {

        }

        public override void Resume()
        {
            // Relies on the three fields set in the constructor.
            _shapeRectangleModel.UpdateData(_dataTree, _sessionInfo);
        }

        #region Public Properties

        #region Outline property
        /// <summary>
        /// Outline Color.
        /// </summary>
        [WelrevelCategory(Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE,
            Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_COLOR)]
        public ApplicableProperty<WelrevelColor> BorderColor { get; private set; }

        /// <summary>
        /// Outline weight.
        /// </summary>
        [WelrevelCategory(Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE,
            Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_WEIGHT)]
        public ApplicableProperty<WelrevelNumericalValue> BorderThickness { get; private set; }
      

        //Radius
        [WelrevelCategory(Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE,
            Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_RADIUS)]
        public ApplicableProperty<WelrevelNumericalValue> Radius { get; set; }

       

        #endregion

       
        #region Background property

        [WelrevelCategory(Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE,
            Nx.Properties.Resources.IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE_COLOR)]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        #endregion

        #endregion

        #region Private Method

        /// <summary>
        /// Create Property before add it to collection.
        /// </summary>
        /// <param name="rectangle">CanvasElement to get properties.</param>

        private void CreateShapeRectangleProperty(ShapeRectangleModel rectangle)
        {
            #region Outline 
            this.AddProperty(BorderThickness = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(rectangle.ShapeBorder.BorderThickness.EditValue, 1, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 1, MaxValue = 10, Mask = Nx.Properties.Resources.IDS_LIBS_NX_MASK_5F }, o => { rectangle.ShapeBorder.BorderThickness.EditValue = Convert.ToDouble(o.EditValue); }));

            // The callback casts the edited WelrevelColor to System.Drawing.Color before storing
            // it on the border.
            this.AddProperty(BorderColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(rectangle.ShapeBorder.BorderColor, true, true), c => { rectangle.ShapeBorder.BorderColor = (Color)c; }));

            // Radius uses the same 1 to 10 bounds and mask as thickness and writes its value to
            // ShapeRadius.EditValue.
            this.AddProperty(Radius = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(rectangle.ShapeRadius.EditValue, 1, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 1, MaxValue = 10, Mask = Nx.Properties.Resources.IDS_LIBS_NX_MASK_5F }, o => { rectangle.ShapeRadius.EditValue = Convert.ToDouble(o.EditValue); }));

            #endregion

            #region Background 

            // Stores the edited background color on ShapeBackGroud.BackColor after the same cast
            // to Color.
            this.AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(rectangle.ShapeBackGroud.BackColor, true, true),c => { rectangle.ShapeBackGroud.BackColor= (Color)c; }));
            #endregion
        }

        #endregion
    }
}
