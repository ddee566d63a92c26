/*
 * Store of UV standard data with Initialize, Connect and Close calls, a validity check, and
 * insert, update, delete and list operations. SetQuery takes a UvStandardSearchCondition, and
 * ClearQuery takes no arguments.
 */
using DradeVio.Welrevel.Libs.Core.UV;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IUvStandardRepository
  {
    bool IsValid();

    void Initialize();

    void Connect();

    void Insert(UvStandardData data);

    void Close();

    IEnumerable<UvStandardData> GetStandardList();

    void SetQuery(UvStandardSearchCondition condition);

    void DeleteStandardItem(UvStandardData data);

    void UpdateStandardItem(UvStandardData data);

    void ClearQuery();
  }
}
