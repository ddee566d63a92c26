namespace DradeVio.Welrevel.Libs.Sentinel
{
    public partial class SentinelProduct
    {
        /// <summary>
        /// Format of the feature query against the licence manager: one element per feature, with
        /// the id first and the name second (read by position), then the licence type and its terms.
        /// </summary>
        private const string KmSCServerXmlFormat =
            "<haspformat root=\"hasp_info\">" +
            "<feature>" +
            "<attribute name=\"id\"/>" +
            "<attribute name=\"name\"/>" +
            "<attribute name=\"type\"/>" +
            "<attribute name=\"start\"/>" +
            "<attribute name=\"end\"/>" +
            "<attribute name=\"count\"/>" +
            "</feature>" +
            "</haspformat>";
    }
}
