/*
 * Builds product and feature license descriptions, either from an XML node or from a live HASP
 * runtime query. The XML path reads the product's name, id and description, then turns each child
 * "feature" element into a SentinelFeature that reads its own expiry type from fixed child
 * positions. The query path sends an info request through Hasp.GetInfo and turns each returned
 * node into a SentinelFeature whose expiry is given as seconds after the Unix epoch.
 * SentinelFeature then formats that expiry as local time text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Xml;
using System.ServiceProcess;
using Aladdin.HASP;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    public partial class SentinelProduct
    {

        private readonly int _id;
        private readonly string _name;
        private readonly List<SentinelFeature> _features;
        private readonly string _description;


        public int ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public List<SentinelFeature> Features
        {
            get { return _features; }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Every value is read from the second child node (ChildNodes[1]), so input with another
        /// node first breaks parsing. A missing name, id or description element throws
        /// NullReferenceException. AllowThousands lets an id such as "1,024" parse as 1024.
        /// </summary>
        public SentinelProduct(XmlNode xml)
        {

            _features = new List<SentinelFeature>();
            // Name
            _name = xml.ChildNodes[1]["name"].InnerXml;
            
            // ID
            _id = Int32.Parse(xml.ChildNodes[1]["id"].InnerXml, NumberStyles.AllowThousands);

            // Description
            _description = xml.ChildNodes[1]["description"].InnerXml;

            // Parse child features
            for (int i = 0; i < xml.ChildNodes[1].ChildNodes.Count; i++)
            {
                // Only children named "feature" become features; other elements are skipped.
                if (xml.ChildNodes[1].ChildNodes[i].Name == "feature")
                {
                    SentinelFeature feature = new SentinelFeature(xml.ChildNodes[1].ChildNodes[i]);
                    Features.Add(feature);
                }
            }
        }

        /// <summary>
        /// _id must be set before the query string is built, because the interpolation reads ID.
        /// The query places key in the product id element and this product's id in the feature id
        /// element.
        /// </summary>
        public SentinelProduct(int id, string name, string key)
        {
            _id = id;
            _name = name;
            _features = new List<SentinelFeature>();

            int currentId = 0;
            string currentName = String.Empty;
            int feature_ter_sec = 0;
            string resultsForActiveSessionFF = String.Empty;

            string d3 = $"<hasp>" +
                    $"<product>" +
                    $"<id>{key}</id>" +
                    $"<feature>" +
                    $"<id>{ID}</id>" +
                    $"</feature>" +
                    $"</product>" +
                    $"</hasp>";

            // Any status other than StatusOk is reported as the same exception, with code -1 and
            // the message "Server Not Found".
            HaspStatus ac5 = Hasp.GetInfo(d3, KmSCServerXmlFormat, HaspRuntime.vendor_code_string, ref resultsForActiveSessionFF);
            

            if(ac5 != HaspStatus.StatusOk)
            {
                throw new HaspRuntimeOtherException(-1, "Server Not Found");
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resultsForActiveSessionFF);
            XmlNodeList nodes = doc.DocumentElement.ChildNodes;

                for (int i = 0; i < nodes.Count; i++)
                {
                    // The node's first attribute is taken as the numeric id and its second as the
                    // name, so the attribute order matters.
                    currentId = Int32.Parse(nodes[i].Attributes[0].Value, NumberStyles.AllowThousands);
                    currentName = nodes[i].Attributes[1].Value;

                    XmlAttributeCollection atts = nodes[i].Attributes;
                    XmlAttribute type = (XmlAttribute)atts.GetNamedItem("type");
                    XmlAttribute start = (XmlAttribute)atts.GetNamedItem("start");
                    XmlAttribute end = (XmlAttribute)atts.GetNamedItem("end");

                    //License Exp case
                    if (type.Value == "perpetual")
                    {
                        // Int32.MaxValue marks a perpetual license; the SentinelFeature int
                        // constructor maps it to the end of the year 2500.
                        feature_ter_sec = Int32.MaxValue;
                    }
                    else
                        if (type.Value == "trial")
                    {
                        // For trials the "count" attribute is passed on as the term and is later
                        // read as seconds after the epoch.
                        feature_ter_sec = Int32.Parse(((XmlAttribute)atts.GetNamedItem("count")).Value, NumberStyles.AllowThousands);
                    }
                    else
                            if (type.Value == "timeLocal")
                    {
                        string server_time = start.InnerText;

                        // A start of "0" is replaced by the current UTC seconds since the epoch.
                        // The term becomes start plus end; for example, start "1000" and end "500"
                        // give 1500.
                        if (server_time == "0")
                        {
                            DateTime dt = DateTime.Parse("January 1, 1970 12:00:000 AM");
                            server_time = ((int)(DateTime.UtcNow - dt).TotalSeconds).ToString();
                        }

                        int st, en;
                        if (int.TryParse(server_time, out st) && int.TryParse(end.InnerText, out en))
                        {
                            feature_ter_sec = st + en;
                        }
                        else
                        {
                            // After a failed parse the term is 0, which SentinelFeature turns into
                            // the epoch itself.
                            TheLogger.Error("", "totalTimeOfSentinelServer-TryParse is failed.", String.Empty, 774);
                            feature_ter_sec = 0;
                        }
                    }

                    // feature_ter_sec is not reset for each node, so a node of any other type
                    // reuses the previous node's value, or 0 for the first node.
                    Features.Add(new SentinelFeature(currentId, currentName, feature_ter_sec));
                }
        }
    }

    public class SentinelFeature
    {

        private readonly int _id;
        private readonly string _name;
        private readonly DateTime _licence_term;

        private readonly int _license_months;
        public int ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public DateTime LicenseTerm
        {
            get { return _licence_term; }
        }

        public int License_Months
        {
            get { return _license_months; }
        }

        /// <summary>
        /// Expiry data is found by position: ChildNodes[2].ChildNodes[1] is the license block, and
        /// the text of its second child selects the type. For a type other than perpetual, time or
        /// timeLocal, LicenseTerm keeps default(DateTime).
        /// </summary>
        public SentinelFeature(XmlNode xml)
        {


            // Read Name
            _name = xml["name"].InnerXml;

            // Read Id
            _id = Int32.Parse(xml["articleId"].InnerXml, NumberStyles.AllowThousands);

            // Read Expiration Date
            DateTime unixBase = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            //License Exp case
            if (xml.ChildNodes[2].ChildNodes[1].ChildNodes[1].InnerXml == "perpetual")
            {
                _licence_term = new DateTime(2500, 12, 31, 0, 0, 0, DateTimeKind.Utc);
                _license_months = 0;
            }
            else
                if (xml.ChildNodes[2].ChildNodes[1].ChildNodes[1].InnerXml == "time")
            {
                // Parse child features
                for (int i = 0; i < xml.ChildNodes[2].ChildNodes[1].ChildNodes.Count; i++)
                {
                    // Each child whose inner XML contains "end" is handled: the digit runs of its
                    // second child are read as year, month and day in that order. If several
                    // children match, the last one wins.
                    if (xml.ChildNodes[2].ChildNodes[1].ChildNodes[i].InnerXml.Contains("end"))
                    {

                        // Find Expiration Date
                        int[] expArr = Regex.Matches(xml.ChildNodes[2].ChildNodes[1].ChildNodes[i].ChildNodes[1].InnerXml, @"(\d+)").Cast<Match>().Select(m => Int32.Parse(m.Value)).ToArray();
                        DateTime temp = new DateTime(expArr[0], expArr[1], expArr[2], 0, 0, 0, DateTimeKind.Utc);
                        _licence_term = temp;
                        _license_months = 0;
                    }
                }
            }
            else
                    if (xml.ChildNodes[2].ChildNodes[1].ChildNodes[1].InnerXml == "timeLocal")
            {
                XmlNode featureNode = xml.ChildNodes[2].ChildNodes[1];
                // For timeLocal only the month count is set; LicenseTerm keeps its default value.
                _license_months = GetMonthsFeatureTerm(featureNode);
            }
        }
        /// <summary>
        /// Returns the "months" value of the first child mentioning "tableLifetimeISO", using
        /// integer division by 30; for example, 90 gives 3 and 45 gives 1. Returns 0 when no such
        /// child or value is found.
        /// </summary>
        private int GetMonthsFeatureTerm(XmlNode feature)
        {
            int months = 0;
            foreach (XmlNode node in feature)
            {
                if (node.InnerXml.Contains("tableLifetimeISO"))
                {
                    foreach (XmlNode childNode in node)
                    {
                        if (childNode.Name == "months")
                        {
                            months = Int32.Parse(childNode.InnerText);
                            return months / 30;
                        }
                    }
                }
            }
            return months;
        }

        /// <summary>
        /// license_term is seconds after the epoch. The parsed epoch has DateTimeKind.Unspecified,
        /// and _license_months stays 0.
        /// </summary>
        public SentinelFeature(int id, string name, int license_term)
        {

            _id = id;
            _name = name;
            DateTime unixBase = DateTime.Parse("January 1, 1970 12:00:000 AM");
            if (license_term == Int32.MaxValue)
            {
                _licence_term = new DateTime(2500, 12, 31, 0, 0, 0, DateTimeKind.Utc);
            }
            else
            {
                _licence_term = unixBase.AddSeconds(license_term);
            }
        }

        /// <summary>
        /// NewLicense adds 23 hours before the conversion. ToLocalTime treats an Unspecified value
        /// as UTC. The "/" in the format is replaced by the current culture's date separator.
        /// </summary>
        public string LicenseTermConvert2LocalTime(bool NewLicense)
        {
            if (NewLicense)
            {
                return ((LicenseTerm).AddHours(23)).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
            }
            else
            {
                return (LicenseTerm).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
            }
        }
    }
}
