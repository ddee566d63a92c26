/*
 * Describes the group-text list item: a fixed code (GroupTraits) and scope (EachBank), with
 * display strings passed through the global translator. Instances are rebuilt from version 1 or
 * version 2 DTOs and are always written as version 2. Ordering, equality and hashing all use only
 * the code-derived Id.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC {
  /// <summary>
  /// グループテキストの表示
  /// </summary>
  public class GroupTraitListItem : IListItem,
    IComparable<IListItem>,
    IEquatable<IListItem>,
    IDeepCloneable<IListItem> {

    private ListItemCode _code;
    private ListItemScope _scope;
    private string _dispstr;
    private string _dispstr_selected;
    private string _dispstr_serialprint;

    public GroupTraitListItem() {
      _code = ListItemCode.GroupTraits;
      _scope = ListItemScope.EachBank;
      _dispstr = "";
      _dispstr_selected = "";
      _dispstr_serialprint = "Group";
    }

    /// <summary>
    /// Dispatches on dto.Version: 1 and 2 are handled, null throws a read-data exception, and any
    /// other version throws NotImplementedException.
    /// </summary>
    public static GroupTraitListItem FromDTO(IGroupTraitListItemDTO dto) {
      if (dto == null) {
        throw new InvalidReadDataApplicationException("null ref", "listItemDTO");
      }

      switch (dto.Version) {
        case 1:
          return FromDTO_V1(dto);
        case 2:
          return FromDTO_V2(dto);
        default:
          throw new NotImplementedException();
      }
    }

    public int Id {
      get {
        return (int)_code;
      }
    }

    public ListItemScope Scope {
      get {
        return _scope;
      }
    }

    public bool IsJudgeable {
      get {
        return false;
      }
    }

    public string DispString() {
      return TheGlobalization.Default.T(_dispstr);
    }

    public string DispString_Selected() {
      return TheGlobalization.Default.T(_dispstr_selected);
    }

    public string DispString_SerialPrint() {
      return TheGlobalization.Default.T(_dispstr_serialprint);
    }

    /// <summary>
    /// Instrument display shares the serial-print string.
    /// </summary>
    public string DispString_InstrumentDisplay() {
      return TheGlobalization.Default.T(_dispstr_serialprint);
    }

    public IEvaluationResult Dispatch(Evaluator e) {
      return e.Evaluate(this);
    }

    public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow) {
      return e.Evaluate(this, sRow, tRow);
    }

    /// <summary>
    /// Compares by Id difference alone, so two group-text items are equal even when their
    /// serial-print strings differ; GetHashCode agrees with this.
    /// </summary>
    public int CompareTo(IListItem other) {
      return Id - other.Id;
    }

    public bool Equals(IListItem other) {
      return CompareTo(other) == 0;
    }

    public override int GetHashCode() {
      return Id;
    }

    // データバージョンごとの復元を行うメソッド
    private static GroupTraitListItem FromDTO_V1(IGroupTraitListItemDTO dto) {
      // Checks that the declared version matches the concrete DTO class. No content is read from
      // the DTO, so the result is a default instance.
      if (!(dto is GroupTraitListItemDTO_V1)) {
        throw new InvalidReadDataApplicationException("wrong class or not null", "GroupTraitListItem");
      }

      return new GroupTraitListItem();
    }

    private static GroupTraitListItem FromDTO_V2(IGroupTraitListItemDTO dto) {
      if (!(dto is GroupTraitListItemDTO_V2)) {
        throw new InvalidReadDataApplicationException("wrong class or not null", "GroupTraitListItem");
      }

      return new GroupTraitListItem();
    }

    /// <summary>
    /// Both DTO outputs are empty version 2 objects, so a serial-print string set by
    /// SetDispstrSerialPrint is not stored.
    /// </summary>
    public IListItemDTO ToIListItemDTO() {
      return new GroupTraitListItemDTO_V2();
    }

    public IGroupTraitListItemDTO ToDTO() {
      return new GroupTraitListItemDTO_V2();
    }

    /// <summary>
    /// A shallow copy is enough because the fields are an enum, a scope and immutable strings.
    /// </summary>
    public IListItem DeepClone() {
      return (GroupTraitListItem)MemberwiseClone();
    }
    public void SetDispstrSerialPrint(string dispstr) {
      _dispstr_serialprint = dispstr;
    }
  }
}
