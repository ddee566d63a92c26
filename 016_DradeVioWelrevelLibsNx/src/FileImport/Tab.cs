/*
 * Holds one canvas tab read by Frame.GetFrame: two integers and a string, in the order they appear
 * in the file.
 */
namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class Tab
    {
        int tabCount;
        int tabViewType;
        string tabViewString;
        public int TabCountValue { get => tabCount; set => tabCount = value; }
        public int TabViewType { get => tabViewType; set => tabViewType = value; }
        public string TabViewString { get => tabViewString; set => tabViewString = value; }
    }
}
