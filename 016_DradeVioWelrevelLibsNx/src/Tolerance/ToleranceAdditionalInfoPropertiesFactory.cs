/*
 * Looks up a ToleranceAdditionalInfoProperties entry for an item by its integer Id, either in a
 * private static built-in table or in a table the caller passes in. Most built-in entries are
 * built from two numbers and a string, and a few use four numbers and a string. Create reads
 * listItem.Id once per table check, uses the caller's table only when that table holds the same
 * Id, and otherwise falls back to the built-in table. When the chosen table has no entry for the
 * Id, it logs a warning and returns null, so every caller must handle a null result. The class is
 * abstract and has only static members, so it is used through its type name; Create only reads the
 * built-in table.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// 予備項目管理テーブルのファクトリ
    /// </summary>
    public abstract class ToleranceAdditionalInfoPropertiesFactory
    {
        /// <summary>
        /// 測定条件IDに紐づく予備情報の規格設定テーブル
        /// </summary>
        private static readonly Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable = new Dictionary<int, ToleranceAdditionalInfoProperties>
        {
            {-1001, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1002, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1003, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1101, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1102, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1103, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1202, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1203, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1601, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1602, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1603, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1221, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1122, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1123, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1222, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1223, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1241, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1142, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1143, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1242, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1243, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1302, new ToleranceAdditionalInfoProperties(-0.20, 0.20, "Z07")},
            {-1303, new ToleranceAdditionalInfoProperties(-0.20, 0.20, "Z07")},
            {-1402, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1403, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-1502, new ToleranceAdditionalInfoProperties(-0.20, 0.20, "Z07")},
            {-1503, new ToleranceAdditionalInfoProperties(-0.20, 0.20, "Z07")},
            {-2140, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6000, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6001, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6151, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6152, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6153, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6002, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6201, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6202, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6203, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6430, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6431, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6432, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6433, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6003, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6251, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6252, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6253, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6004, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6005, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6009, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6006, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6101, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6102, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6103, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-6007, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6008, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6301, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6302, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6311, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6314, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6313, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6316, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6312, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-6315, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-2201, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2202, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2203, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2204, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2205, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2206, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2207, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2208, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2209, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2210, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2601, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2607, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2608, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2609, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2610, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2301, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2302, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2303, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2304, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2400, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2801, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2802, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3031, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3032, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3033, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3041, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3042, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3043, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3001, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3002, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3003, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3011, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3012, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3013, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3021, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3022, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3023, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2701, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4232, new ToleranceAdditionalInfoProperties(5, 0, 4.99, 0, "Z07")},
            {-4231, new ToleranceAdditionalInfoProperties(5, 0, 4.99, 0, "Z07")},
            {-4241, new ToleranceAdditionalInfoProperties(5, 0, 4.99, 0, "Z07")},
            {-4242, new ToleranceAdditionalInfoProperties(5, 0, 4.99, 0, "Z07")},
            {-4101, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-4102, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-4103, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4000, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4104, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4105, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4110, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4106, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4111, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4107, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4112, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4108, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4113, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4109, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4114, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4115, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-4251, new ToleranceAdditionalInfoProperties(0, 5.49, "Z07")},
            {-4253, new ToleranceAdditionalInfoProperties(0, 5.49, "Z07")},
            {-4261, new ToleranceAdditionalInfoProperties(0, 5.49, "Z07")},
            {-4263, new ToleranceAdditionalInfoProperties(0, 5.49, "Z07")},
            {2100, new ToleranceAdditionalInfoProperties(0, 20, "Z07")},
            {-4121, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4122, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4123, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4124, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4221, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4222, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4223, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {-4224, new ToleranceAdditionalInfoProperties(80, 120, "Z08")},
            {2120, new ToleranceAdditionalInfoProperties(-200, 200, "Z08")},
            {-2120, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2911, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2912, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2901, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2902, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2305, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2306, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-360, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-370, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-380, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-390, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-400, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-410, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-420, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-430, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-440, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-450, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-460, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-470, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-480, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-490, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-500, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-510, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-520, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-530, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-540, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-550, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-560, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-570, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-580, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-590, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-600, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-610, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-620, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-630, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-640, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-650, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-660, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-670, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-680, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-690, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-700, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-710, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-720, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-730, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-740, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-800, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-801, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-802, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-803, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-804, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-805, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-806, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-807, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-808, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-809, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-810, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-811, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-812, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-813, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-814, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-815, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-816, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-817, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-818, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-819, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-820, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-821, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-822, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-823, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-824, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-825, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-826, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-827, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-828, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-829, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-830, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-831, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-832, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-833, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-834, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-835, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-836, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-837, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-838, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-900, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-901, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-902, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-903, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-904, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-905, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-906, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-907, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-908, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-909, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-910, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-911, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-912, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-913, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-914, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-915, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-916, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-917, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-918, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-919, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-920, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-921, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-922, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-923, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-924, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-925, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-926, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-927, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-928, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-929, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-930, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-931, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-932, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-933, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-934, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-935, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-936, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-937, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-938, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-2360, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {2501, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {2502, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {2503, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {2504, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {2505, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {2506, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {2507, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {2508, new ToleranceAdditionalInfoProperties(-20000, 20000, "Z08")},
            {8900, new ToleranceAdditionalInfoProperties(0, 0, "Z08")},
            {-3601, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3602, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")},
            {-3603, new ToleranceAdditionalInfoProperties(-20, 20, "Z07")}
        };

        /// <summary>
        /// 予備項目管理テーブルを生成する
        /// </summary>
        /// <param name="listItem">判定項目</param>
        /// <param name="toleranceAttachedItemTable">規格設定テーブル（再設定時）</param>
        /// <returns>予備項目管理テーブル（null:規格無し）</returns>
        public static ToleranceAdditionalInfoProperties Create(IListItem listItem, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable = null)
        {
            // Both branches below assign useTable, so this initial null never reaches the
            // TryGetValue call.
            Dictionary<int, ToleranceAdditionalInfoProperties> useTable = null;

            // The override table is chosen per item, not as a whole. It is used only when it is
            // non-null and contains this exact Id. With an override holding only key -1001, an
            // item with Id -1001 gets the override's entry, while an item with Id -1302 falls
            // through to the built-in table. An override can therefore replace built-in entries
            // but cannot hide one. The null check comes first, so the default null argument is
            // accepted. A null listItem throws NullReferenceException when Id is read, here or at
            // the lookup below.
            if (toleranceAttachedItemTable != null && toleranceAttachedItemTable.ContainsKey(listItem.Id))
            {
                // Taking this branch guarantees the lookup below succeeds, because ContainsKey has
                // just confirmed the Id is present in this table.
                useTable = toleranceAttachedItemTable;
            }
            else
            {
                // The built-in table is filled by a collection initializer, which adds each pair
                // in turn. Adding a key that is already present throws ArgumentException while the
                // static field is being initialized. That surfaces as a
                // TypeInitializationException the first time the class is used, so check any new
                // Id against the existing keys. The order of the entries has no effect on lookups,
                // and keys can be negative or positive.
                useTable = _toleranceAttachedItemTable;
            }

            // Lookup is by exact integer match on the Id, with no range or prefix matching. An Id
            // such as 0, which appears in neither table, takes the branch below. This lookup can
            // fail only when useTable is the built-in table, because the override branch already
            // checked ContainsKey.
            if (!useTable.TryGetValue(listItem.Id, out ToleranceAdditionalInfoProperties p))
            {
                // The miss is logged through TheLogger as a warning, together with the method name
                // and file name, and Create returns normally instead of throwing. One warning is
                // written for each failed call, so repeated lookups of an unknown Id produce
                // repeated warnings.
                TheLogger.Warning("Tolerance settings not found.", nameof(Create), "ToleranceAdditionalInfoPropertiesFactory.cs", 307);
                // When the key is missing, TryGetValue already leaves p at its default value.
                // Because null can be assigned to p, that default is null, so this assignment only
                // makes the documented null result explicit.
                p = null;
            }
            // The result is the entry stored in whichever table was chosen, or null when neither
            // table has the Id. No copy is made here, and no check is done on the entry's
            // contents.
            return p;
        }
    }
}
