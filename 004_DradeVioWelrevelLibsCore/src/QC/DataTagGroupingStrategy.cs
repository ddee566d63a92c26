/*
 * Groups samples by whether they carry one data tag, fixed at construction. The group name is
 * copied from that tag when the object is built, and each sample is tested only for membership of
 * the tag in its DataTags collection.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// データタグでのグループ化の戦略。グループ化分けに使用するタグは、このクラスをインスタンス化する段階で確定している。
    /// </summary>
    public class DataTagGroupingStrategy : IGroupingStrategy
    {
        private DataTag _groupingTag;
        private string _name;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="dataTag"></param>
        public DataTagGroupingStrategy(DataTag dataTag)
        {
            _groupingTag = dataTag;
            // Name is captured here once, so a later change to the tag's name does not change the
            // group name. A null dataTag throws at this point.
            this.Name = dataTag.Name;
        }

        /// <summary>
        /// グループ化に使用するタグ
        /// </summary>
        public DataTag GroupingTag
        {
            get
            {
                return _groupingTag;
            }
        }

        /// <summary>
        /// グループ化のための名前
        /// </summary>
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>
        /// 引数のサンプルがグループ化対象かどうか
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        public bool IsGroupingTarget(Sample sample)
        {
            // Membership follows the Contains equality of the sample's DataTags collection; no
            // other tag field is compared.
            return sample.DataTags.Contains(_groupingTag);
        }
    }
}
