/*
 * Describes the information label canvas item through ICanvasItemStyle, like the image item's
 * style class but with the information label's item code, icon style key and localized name. All
 * values are fixed in field initializers and read through get-only properties.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class InformationLabelStyle : ICanvasItemStyle
    {

            #region --- Private field ---

            private readonly CanvasItemCode _canvasItemCode = CanvasItemCode.InformationLabel;
            private readonly string _itemIconStyleId = "img_IconInformationLabel";
            private readonly string _itemCustomStyleId = "";
            /// <summary>
            /// The translation is looked up once per instance, when the field initializers run.
            /// </summary>
            private readonly string _displayString = TheGlobalization.Default.T(IDString.N1_InformationName);
            private readonly CanvasObjectType _objectType = CanvasObjectType.Data;
            

            #endregion --- Private field ---

            #region --- Public method ---

            public InformationLabelStyle()
            {
            }

            #endregion --- Public method ---

            public CanvasItemCode ItemId { get => this._canvasItemCode; }
            public string ItemIconStyleId { get => this._itemIconStyleId; }
            public string ItemCustomStyleId { get => this._itemCustomStyleId; }
            public string DisplayString { get => this._displayString; }
            public CanvasObjectType ObjectType { get => this._objectType; }
    }
}
