/*
 * Three property attributes: an empty marker, a category attribute whose page, group and name
 * texts are resolved through TheGlobalization.Default.T when it is built, and a pair of display
 * texts for true and false. Attribute instances are created when reflection reads them, so
 * translation uses the globalization state at that moment.
 */
using System;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// WelrevelIgnoreProperty属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class WelrevelIgnorePropertyAttribute : Attribute
    { }

    /// <summary>
    /// WelrevelCategory属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class WelrevelCategoryAttribute : Attribute
    {
        private string _page;
        private string _group1;
        private string _group2;
        private string _group3;
        private string _name;
        private string _compareName;

        /// <summary>
        /// The public setters let a usage set these by named argument; such values are assigned
        /// after the constructor runs and do not pass through T.
        /// </summary>
        public string Page
        {
            get { return _page; }
            set { _page = value; }
        }

        public string Group1
        {
            get { return _group1; }
            set { _group1 = value; }
        }

        public string Group2
        {
            get { return _group2; }
            set { _group2 = value; }
        }

        public string Group3
        {
            get { return _group3; }
            set { _group3 = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string CompareName
        {
            get { return _compareName; }
            set { _compareName = value; }
        }

        /// <summary>
        /// カテゴリ(ページ)と名前のリソース名だけを指定する
        /// </summary>
        public WelrevelCategoryAttribute(string categoryResourceName, string resourceName)
            : this(categoryResourceName, string.Empty, string.Empty, string.Empty, resourceName, string.Empty)
        {
        }

        /// <summary>
        /// カテゴリ(ページ)、サブカテゴリ(グループ)と名前のリソース名を指定する
        /// </summary>
        public WelrevelCategoryAttribute(string categoryResourceName, string subCategoryResourceName, string resourceName)
            : this(categoryResourceName, subCategoryResourceName, string.Empty, string.Empty, resourceName, string.Empty)
        {
        }

        /// <summary>
        /// Both shorter constructors end up here. The two-argument form fills Page and Name, the
        /// three-argument form also fills Group1, and the remaining arguments are passed as empty
        /// strings.
        /// </summary>
        public WelrevelCategoryAttribute(string page, string group1, string group2, string group3, string name, string compareName)
        {
            // For example, ("PageKey", "GroupKey", "NameKey") stores T("PageKey") in Page,
            // T("GroupKey") in Group1 and T("NameKey") in Name.
            Page = TheGlobalization.Default.T(page);
            Group1 = TheGlobalization.Default.T(group1);
            Group2 = TheGlobalization.Default.T(group2);
            Group3 = TheGlobalization.Default.T(group3);
            Name = TheGlobalization.Default.T(name);
            // CompareName is stored as given, without translation.
            CompareName = compareName;
        }
    }

    /// <summary>
    /// WelrevelBooleanDisplayString属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class WelrevelBooleanDisplayStringAttribute : Attribute
    {
        private string _displayAtTrue;
        private string _displayAtFalse;

        public string DisplayAtTrue
        {
            get { return _displayAtTrue; }
            set { _displayAtTrue = value; }
        }

        public string DisplayAtFalse
        {
            get { return _displayAtFalse; }
            set { _displayAtFalse = value; }
        }

        /// <summary>
        /// Both texts are stored as given and are not translated, unlike in the category attribute.
        /// </summary>
        public WelrevelBooleanDisplayStringAttribute(string displayAtTrue, string displayAtFalse)
        {
            DisplayAtTrue = displayAtTrue;
            DisplayAtFalse = displayAtFalse;
        }
    }
}
