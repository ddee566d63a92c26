/*
 * Describes one protection key and the features it holds. The two-argument constructor queries the
 * licensing runtime, using the vendor code kept in HaspRuntime, for the id and name of the
 * features on the key with the given id. Each id and name pair becomes a SentinelProduct, along
 * with the key's ID. If the query fails or finds nothing, the product list stays empty.
 */
using Aladdin.HASP;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class HaspProtectionKey
    {
        // 保护秘钥 的 类
        private string _id;
        public List<SentinelProduct> products;
        private string _keyType;

        /// <summary> 保护秘钥ID </summary>
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary> 秘钥类型 </summary>
        public string keyType
        {
            get
            {
                return _keyType;
            }
            set
            {
                _keyType = value;
            }
        }

        /// <summary>
        /// The parameterless form leaves keyType null and the product list empty.
        /// </summary>
        public HaspProtectionKey()
        {
            ID = string.Empty;
            products = new List<SentinelProduct>();
        }
        public HaspProtectionKey(string id, string keytype)
        {
            ID = id;
            products = new List<SentinelProduct>();
            keyType = keytype;
            string output = string.Empty;
            var haspStatus = Aladdin.HASP.Hasp.GetInfo(string.Concat("<haspscope><hasp id=\"", ID, "\"/></haspscope>"), "<haspformat root=\"haspinfo\"><feature><attribute name=\"id\"/><attribute name=\"name\"/></feature></haspformat>", HaspRuntime.vendor_code_string, ref output);
            if (haspStatus == HaspStatus.ScopeResultsEmpty)
            {
                return;
            }
            var doc = new XmlDocument();
            if (haspStatus != HaspStatus.StatusOk)
            {
                return;
            }
            doc.LoadXml(output);
            var root = doc.DocumentElement;
            var elementsByTagName1 = root.GetElementsByTagName("id");
            var elementsByTagName2 = root.GetElementsByTagName("name");
            // The i-th id element is paired with the i-th name element, so both lists must arrive
            // in the same order; AllowThousands lets an id such as 1,024 parse as 1024.
            for (int i = 0; i < elementsByTagName1.Count; i++)
            {
                products.Add(new SentinelProduct(int.Parse(elementsByTagName1[i].InnerXml, NumberStyles.AllowThousands), elementsByTagName2[i].InnerXml, ID));
            }
        }
    }
}
