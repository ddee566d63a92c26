using System;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    /// <summary>
    /// SentinelEMSにて発生した様々なエラーを取り扱うクラス
    /// サンプルコード
    /// </summary>
    public class SentinelEmsException : SystemException
    {
        /// <summary>
        /// Base type for the service's error types. It carries no message or data of its own.
        /// </summary>
        public SentinelEmsException() : base()
        {
          
        }
    }
    /// <summary>
    /// to see if you entered foreign key or such
    /// </summary>
    public class SentinelEmsProductKeyInvaridException : SentinelEmsException
    {
        /// <summary>
        /// Set to "No product" by the only constructor shown.
        /// </summary>
        public string errorMessage { get; set; }

        public SentinelEmsProductKeyInvaridException() : base()
        {
            errorMessage = "No product";
        }
    }
} 
