namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// List of constant category.
    /// </summary>
    public static class ListItemCategoryConst
    {
        /// <summary>
        /// ColorIndex_Major
        /// </summary>
        public const int ColorIndex_Major = 1;

        /// <summary>
        /// Spectrum_Major
        /// </summary>
        public const int Spectrum_Major = 2;

        /// <summary>
        /// Property_Major
        /// </summary>
        public const int Property_Major = 3;

        /// <summary>
        /// Other_Major
        /// </summary>
        public const int Other_Major = 4;

        /// <summary>
        /// RecentUse_Medium
        /// </summary>
        public const int RecentUse_Medium = 10;

        /// <summary>
        /// General_Medium
        /// </summary>
        public const int General_Medium = 11;

        /// <summary>
        /// Index_Medium
        /// </summary>
        public const int Index_Medium = 12;

        /// <summary>
        /// Paint_Plastic_Medium
        /// </summary>
        public const int Paint_Plastic_Medium = 13;

        /// <summary>
        /// Paper_Print_Medium
        /// </summary>
        public const int Paper_Print_Medium = 14;

        /// <summary>
        /// Textile_Medium
        /// </summary>
        public const int Textile_Medium = 15;

        /// <summary>
        /// Chemical_Pharmaceutical_Medium
        /// </summary>
        public const int Chemical_Pharmaceutical_Medium = 16;

        /// <summary>
        /// Food_Medium
        /// </summary>
        public const int Food_Medium = 17;

        /// <summary>
        /// Special_Medium
        /// </summary>
        public const int Special_Medium = 18;

        /// <summary>
        /// Spectrum_Medium
        /// </summary>
        public const int Spectrum_Medium = 21;

        /// <summary>
        /// KS_Medium
        /// </summary>
        public const int KS_Medium = 22;

        /// <summary>
        /// Absorbance_Medium
        /// </summary>
        public const int Absorbance_Medium = 23;
    }
}
