/*
 * Groups samples by one user-defined item value, fixed at construction. The group name is rebuilt
 * on each read from the item name and its display value. A sample belongs to the group when its
 * user-defined information collection contains the same entry.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// ユーザー定義項目でのグループ化戦略
    /// </summary>
    public class UserDefinitionItemGroupingStrategy : IGroupingStrategy
    {
        //グループ化に使用する値
        private IUserDefinedInformation _userDefinedInformation;
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="userDefinedInformation"></param>
        public UserDefinitionItemGroupingStrategy(IUserDefinedInformation userDefinedInformation)
        {
            // This entry provides the display name and also serves as the membership key in
            // IsGroupingTarget.
            _userDefinedInformation = userDefinedInformation;
        }

        public string Name
        {
            get
            {
                // The name is built on each read, so it follows later changes to either part. For
                // example, item "Lot" with display value "A12" gives "Lot : A12".
                return _userDefinedInformation.Item.ItemName + " : " + _userDefinedInformation.DisplayValue;
            }
        }

        public IUserDefinedInformation UserDefinedInformation
        {
            get
            {
                return _userDefinedInformation;
            }
        }

        /// <summary>
        /// 引数のサンプルがグループ化対象かどうか
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        public bool IsGroupingTarget(Sample sample)
        {
            // Membership follows the Contains equality of the sample's UserDefinedInformations
            // collection.
            return sample.AdditionalInfomation.UserDefinedInformations.Contains(_userDefinedInformation);
        }
    }
}
