/*
 * Wraps one list item as a group-text setting. DeepClone copies the setting and then swaps in a
 * deep clone of the item, so the original and the copy never share an item instance.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC {

  /// <summary>
  /// グループテキストの表示
  /// </summary>
  public class GroupTraitListItemSetting : IListItemSetting {
    private IListItem _listItem;

    private GroupTraitListItemSetting() {
    }

    public GroupTraitListItemSetting(IListItem listItem) {
      _listItem = listItem;
    }

    public IListItem ListItem {
      get {
        return _listItem;
      }
    }

    public IListItemSetting DeepClone() {
      var copied = (GroupTraitListItemSetting)this.MemberwiseClone();
      copied._listItem = this.ListItem.DeepClone();
      return copied;
    }
  }
}
