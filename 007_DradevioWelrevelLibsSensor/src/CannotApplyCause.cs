namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Conditionの適用不可のタイプ
    /// </summary>
    public enum CannotApplyCause
    {
        /// <summary>
        /// 該当なし : 0
        /// </summary>
        None = 0,

        /// <summary>
        /// 機種不一致の場合 : 1
        /// </summary>
        InstrumentNotMatch = 1,

        /// <summary>
        /// 条件不一致の場合 : 2
        /// </summary>
        ConditionNotMatch = 2,

        /// <summary>
        /// コンフィグ可能項目がない場合 : 3
        /// </summary>
        NoConfigurableItem = 3
    }
}
