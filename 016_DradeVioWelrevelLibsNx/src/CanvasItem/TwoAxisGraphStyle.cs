/*
 * Describes a two-axis graph item on the canvas. The constructor sets its item code, two style
 * ids, a translated display name and the Graph object type once. Read-only properties expose these
 * values through ICanvasItemStyle.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem;

public class TwoAxisGraphStyle : ICanvasItemStyle {
    private readonly DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasItemCode _itemId;
    private readonly string _itemIconStyleId;
    private readonly string _itemCustomStyleId;
    private readonly string _displayString;
    private readonly DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasObjectType _objectType;
    public TwoAxisGraphStyle() {
        aDHb0vD5eVfstwNBjg.zZy8t1YW97pc3woiAl.F7YG9aUCB98Mg();
        _itemId = DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasItemCode.TwoAxis;
        _itemIconStyleId = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(71956);
        _itemCustomStyleId = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(71992);
        // The text from TheGlobalization.Default.T is stored once at construction, so
        // DisplayString keeps that value even if later calls to T would return something else.
        _displayString = DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(72020));
        _objectType = DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasObjectType.Graph;
    }

    public DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasItemCode ItemId => _itemId;
    public string ItemIconStyleId => _itemIconStyleId;
    public string ItemCustomStyleId => _itemCustomStyleId;
    public string DisplayString => _displayString;
    public DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasObjectType ObjectType => _objectType;
}
