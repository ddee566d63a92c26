/*
 * Holds the display options for one graph in the skin data detail settings. These are whether it
 * is shown, its visibility and enable flags, and, for two-axis graphs, which axis pair is plotted.
 * The constructor fills a fixed table of five axis-pair categories with localized labels, exposes
 * them as combo box items and preselects the given category. DeepClone builds a new instance
 * through the same constructor from the current values. The properties are plain auto-properties
 * and raise no change notification.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace DradeVio.NewCMSA.Core
{
    public class DisplayedSkinDataDetailInfo : BindableBase
    {
        #region Field
        /// <summary>
        /// Maps each of the five two-axis categories to its translated label. Both the combo items
        /// and the preselected item take their text from here.
        /// </summary>
        private Dictionary<TwoAxisGraphCategoryEnum, string> _idsDictionary;
        #endregion

        #region Constructor
        public DisplayedSkinDataDetailInfo(bool isDisplay, string graph, bool graphVisib, bool ellipseVisib, bool autoAjustVisib, bool isEllipseEnable, bool isAutoAjustEnable ,GraphEnum graphEnum, TwoAxisGraphCategoryEnum twoAxisGraphCategoryEnum = TwoAxisGraphCategoryEnum.None)
        {
            // Must run first, because the category lookup at the end of the constructor reads the
            // dictionary it builds.
            Initialize();
            IsDisplay = isDisplay;
            Graph = graph;
            GraphVisibilty = graphVisib;
            // The two-axis graph is visible exactly when the regular graph is not.
            TwoAxisGraphVisibility = !graphVisib;
            EllipseVisibility = ellipseVisib;
            AutoAjustVisibilty = autoAjustVisib;
            IsEllipseEnable = isEllipseEnable;
            IsAutoAjustEnable = isAutoAjustEnable;
            GraphEnum = graphEnum;
            SetTwoAxisGraphCategory = twoAxisGraphCategoryEnum;
            // None leaves SelectedTwoAxisGraphCategory null. Any other value outside the five keys
            // makes the lookup throw KeyNotFoundException. The selected item is a new object with
            // the same key and label, not one taken from TwoAxisGraphCategory.
            if (SetTwoAxisGraphCategory != TwoAxisGraphCategoryEnum.None)
                SelectedTwoAxisGraphCategory = new WelrevelComboBoxItem<TwoAxisGraphCategoryEnum>(twoAxisGraphCategoryEnum, _idsDictionary[twoAxisGraphCategoryEnum]);
        }

        private void Initialize()
        {
            _idsDictionary = new Dictionary<TwoAxisGraphCategoryEnum, string>
            {
                {TwoAxisGraphCategoryEnum.a_L, TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_TWOAXISGRAPH_A_L")},
                {TwoAxisGraphCategoryEnum.b_L, TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_TWOAXISGRAPH_B_L") },
                {TwoAxisGraphCategoryEnum.a_b, TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_TWOAXISGRAPH_A_B") },
                {TwoAxisGraphCategoryEnum.C_L, TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_TWOAXISGRAPH_C_L") },
                {TwoAxisGraphCategoryEnum.h_L, TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_TWOAXISGRAPH_H_L") }
            };
            TwoAxisGraphCategory = new ObservableCollection<WelrevelComboBoxItem<TwoAxisGraphCategoryEnum>>();
            foreach (var kvp in _idsDictionary)
            {
                TwoAxisGraphCategory.Add(new WelrevelComboBoxItem<TwoAxisGraphCategoryEnum>(kvp.Key, kvp.Value));
            }
        }

        /// <summary>
        /// Clone function
        /// </summary>
        /// <returns></returns>
        public DisplayedSkinDataDetailInfo DeepClone() 
        {
            // TwoAxisGraphVisibility is not passed; the copy recomputes it as the inverse of
            // GraphVisibilty. The selection is rebuilt from SetTwoAxisGraphCategory, so a
            // SelectedTwoAxisGraphCategory changed without updating that property is not carried
            // over. The labels are translated again for the copy.
            return new DisplayedSkinDataDetailInfo(IsDisplay, Graph, GraphVisibilty, EllipseVisibility, AutoAjustVisibilty, IsEllipseEnable, IsAutoAjustEnable, GraphEnum, this.SetTwoAxisGraphCategory);
        }
        #endregion

        #region Property
        public bool IsDisplay { get; set; }
        public string Graph { get; set; }
        public bool GraphVisibilty { get; set; }
        public bool EllipseVisibility { get; set; }
        public bool AutoAjustVisibilty { get; set; }
        public bool TwoAxisGraphVisibility { get; set; }
        public TwoAxisGraphCategoryEnum SetTwoAxisGraphCategory { get; set; }
        public GraphEnum GraphEnum { get; set; }
        public ObservableCollection<WelrevelComboBoxItem<TwoAxisGraphCategoryEnum>> TwoAxisGraphCategory { get; set; }
        public WelrevelComboBoxItem<TwoAxisGraphCategoryEnum> SelectedTwoAxisGraphCategory { get; set; }
        public bool IsEllipseEnable { get; set; }
        public bool IsAutoAjustEnable { get; set; }
        #endregion
    }
}
