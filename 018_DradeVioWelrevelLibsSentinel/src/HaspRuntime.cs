#if !BUILD_V4
using Aladdin.HASP;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Text;
using System.Xml;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class HaspRuntime
    {
        private string hostname;
        private ObservableCollection<HaspSession> _sessions;
        private readonly ReadOnlyObservableCollection<HaspSession> _readOnlySessions;
        internal static readonly string vendor_code_string;
        internal static HaspRuntime _haspInstance;
        private bool _installV2CComplete;

        public ReadOnlyObservableCollection<HaspSession> Sessions => _readOnlySessions;

        static HaspRuntime()
        {
            vendor_code_string = "<VENDOR_CODE>";
            _haspInstance = null;
        }

        private HaspRuntime()
        {
            this.hostname = string.Empty;
            this._sessions = new ObservableCollection<HaspSession>();
            this._readOnlySessions = new ReadOnlyObservableCollection<HaspSession>(this._sessions);
        }

        public static HaspRuntime GetInstance()
        {
            try
            {
            var sc = new ServiceController("hasplms");
            if ((sc.Status != ServiceControllerStatus.Running))
            {
                sc.Start();
            }
            }
            catch (Exception e) when (e is InvalidOperationException || e is NotImplementedException)
            {
                // The licence service can't be reached (not installed, not startable, or no service
                // control on Mono): every login then finds no key, so the product counts as unlicensed.
                TheLogger.Warning(e.Message, "GetInstance", "HaspRuntime", 47);
            }
            if ((_haspInstance == null))
            {
                _haspInstance = new HaspRuntime();
            }
            return _haspInstance;
        }

        private string Scope2String(HaspKeyType scope)
        {
            var String = string.Empty;
            switch (scope)
            {
                case HaspKeyType.HASP_HL:
                    String = "<haspscope/>";
                    break;
                case HaspKeyType.HASP_SL:
                    String = "<haspscope> <license_manager hostname=\"localhost\"/> </haspscope>";
                    break;
                case HaspKeyType.HASP_SL_ADMIN_MODE:
                    String = "<haspscope> <license_manager hostname=\"localhost\" mode=\"admin\"/> </haspscope>";
                    break;
                case HaspKeyType.HASP_SL_USER_MODE:
                    String = "<haspscope> <license_manager hostname=\"localhost\" mode=\"user\"/> </haspscope>";
                    break;
                default:
                    String = string.Empty;
                    break;
            }
            return String;
        }

        public string GenerateFingerprint()
        {
            var format = "<haspformat root=\"haspfingerprint\"><clock/> <hasp><sessioninfo/></hasp></haspformat>";
            var scope = "<haspscope/>";
            string output = string.Empty;
            var haspStatus = Hasp.GetInfo(scope, format, System.Text.Encoding.UTF8.GetBytes(vendor_code_string), ref output);
            if (haspStatus == HaspStatus.StatusOk)
            {
                var doc = new XmlDocument();
                doc.LoadXml(output);
                var elementsByTagName = doc.GetElementsByTagName("haspfingerprint");
                elementsByTagName[0].RemoveChild(elementsByTagName[0].ChildNodes[1]);
                return elementsByTagName[0].OuterXml;
            }
            else if (haspStatus == HaspStatus.ScopeResultsEmpty)
            {
                throw new HaspRuntimeEmptyScopeResults();
            }
            else
            {
                throw new HaspRuntimeOtherException(haspStatus);
            }
        }
        public string GetRecipientInfo()
        {
            var format = "<haspformat root=\"haspfingerprint\">  <hasp>  <keyinfo/>  </hasp></haspformat>";
            var scope = "<haspscope/>";
            string output = string.Empty;
            var haspStatus = Hasp.GetInfo(scope, format, System.Text.Encoding.UTF8.GetBytes(vendor_code_string), ref output);

            if (haspStatus == HaspStatus.StatusOk)
            {
                return output;
            }
            else if (haspStatus == HaspStatus.ScopeResultsEmpty)
            {
                throw new HaspRuntimeEmptyScopeResults();
            }
            else
            {
                throw new HaspRuntimeOtherException(haspStatus);
            }
        }

        public string GenerateFingerprintOfHL()
        {
            var scope = "<haspscope/>";
            var format = "<haspformat root=\"haspfingerprint\"><clock/></haspformat>";
            string output = string.Empty;

            var haspStatus = Hasp.GetInfo(scope, format, System.Text.Encoding.UTF8.GetBytes(vendor_code_string), ref output);

            if (haspStatus == HaspStatus.StatusOk)
            {
                return output;
            }
            else if (haspStatus == HaspStatus.ScopeResultsEmpty)
            {
                throw new HaspRuntimeEmptyScopeResults();
            }
            else
            {
                throw new HaspRuntimeOtherException(haspStatus);
            }
        }

        public string GenerateC2V(string keyId)
        {
            if (string.IsNullOrEmpty(keyId))
                throw new HaspRuntimeNotFoundHLKeyException();
            string outputString = string.Empty;
            string scope = "<haspscope><hasp id=\"" + keyId + "\"/></haspscope>";
            string format = "<haspformat format = \"updateinfo\"/>";
            byte[] vendorCode = System.Text.Encoding.UTF8.GetBytes(vendor_code_string);
            HaspStatus status = Hasp.GetInfo(scope, format, vendorCode, ref outputString);

            if (status == HaspStatus.StatusOk)
            {
                return outputString;
            }
            else if(status == HaspStatus.ScopeResultsEmpty)
            {
                throw new HaspRuntimeNoUpdateKeyException();
            }
            else
            {
                throw new HaspRuntimeOtherException(status);
            }
        }

        public string GenerateH2H(string recipientId, string protectKey)
        {
            string outputString = string.Empty;
            string vendorUpdate = "<haspformat root = \"haspvendorupdate\"> <update> <license_update> <license_manager target = \"" + protectKey + "\"/> <enable><v2c/> <v2cp/><h2h/> </enable><exclude> <license_manager/> </exclude><download/></license_update></update></haspformat>";
            string scope = "<haspscope><hasp id=\"" + protectKey + "\"/></haspscope>";

            while (_sessions.Count != 0)
            {
                Logout(_sessions.FirstOrDefault());
            }

            HaspStatus status = Hasp.Transfer(vendorUpdate, scope, vendor_code_string, recipientId, ref outputString);

            if (status == HaspStatus.StatusOk)
            {
                return outputString;
            }
            else if (status == HaspStatus.RehostNotAllowed)
            {
                throw new HaspRuntimeRehostNotAllowed();
            }
            else if (status == HaspStatus.AlreadyLoggedIn)
            {
                throw new HaspRuntimeDuplicateLogin();
            }
            else
            {
                throw new HaspRuntimeOtherException(status);
            }
        }

        public bool CheckLogin(int featureID, HaspKeyType scope)
        {
            var session = Login(featureID, scope);

            if (session == null)
            {
                return false;
            }

            if (_sessions.Count > 2)
            {
                foreach (HaspSession sessions in _sessions)
                {
                    if (sessions._hasp.Feature.FeatureId == session._hasp.Feature.FeatureId)
                    {
                        _ = Logout(sessions);
                        return true;
                    }
                }
            }

            return true;
        }

        public HaspSession Login(int featureID, HaspKeyType scope)
        {
            HaspStatus haspRuntimeStatus;
            var hasp = new Hasp(new HaspFeature(featureID));

            byte[] vendor = System.Text.Encoding.UTF8.GetBytes(vendor_code_string);
            var scopeHaspFormat = Scope2String(scope);

            haspRuntimeStatus = hasp.Login(vendor, scopeHaspFormat);
            if (haspRuntimeStatus == HaspStatus.StatusOk)
            {
                var haspSession = new HaspSession(this, hasp);
                _sessions.Add(haspSession);
                return haspSession;
            }
            else
            {
                return null;
            }
        }

        public void InstallV2C(string v2c)
        {
            TheLogger.Info("读取开始", @"RegFileUtils.cs", "InstallV2C", 305);

            var outputString = string.Empty;
            var status = Hasp.Update(v2c, ref outputString);

            if (status != HaspStatus.StatusOk)
            {
                throw new HaspRuntimeOtherException(status);
            }
            TheLogger.Info("读取完成", @"RegFileUtils.cs", "InstallV2C", 313);
            _installV2CComplete = true;
        }

        public bool GetInstallComplete()
        {
            return _installV2CComplete;
        }

        public void InstallH2H(string h2h)
        {
            var outputString = string.Empty;
            var status = Hasp.Update(h2h, ref outputString);

            if (status != HaspStatus.StatusOk)
            {
                throw new HaspRuntimeOtherException(status);
            }
        }

        public bool Logout(HaspSession haspSession)
        {
            HaspStatus haspRuntimeStatus = haspSession._hasp.Logout();

            if (haspRuntimeStatus == HaspStatus.StatusOk)
            {
                _sessions.Remove(haspSession);
                return true;
            }
            else
            {
                throw new HaspRuntimeOtherException(haspRuntimeStatus);
            }
        }
        public List<Dictionary<string, string>> GetOtherPCInfo()
        {
            var returnValue = new List<Dictionary<string, string>>();
            string scope = "<haspscope/>";
            string outputString = string.Empty;
            HaspStatus haspRuntimeStatus = Hasp.GetInfo(scope, "<haspformat root =\"haspinfo\"  displayMask =\"/haspinfo/hasp/keyinfo\">  <hasp>  <attribute name = \"id\" />       <keyinfo>  <attribute name = \"user_id\" />          </keyinfo>  </hasp ></ haspformat >", vendor_code_string, ref outputString);

            if (haspRuntimeStatus != HaspStatus.StatusOk)
            {
                return returnValue;
            }
            var doc = new XmlDocument();
            doc.LoadXml(outputString);
            var root = doc.DocumentElement;
            string key = string.Empty;
            string userId = string.Empty;
            foreach (XmlNode children in root.ChildNodes)
            {
                foreach (XmlNode child in children.ChildNodes)
                {
                    if (child.Name == "id")
                    {
                        key = child.InnerText;
                    }
                    if (child.Name == "user_id")
                    {
                        userId = child.InnerText;
                    }
                }
                var fingerprint = key + "@" + userId + "@*";

                if (userId != "0")
                {
                    var dic = new Dictionary<string, string>();
                    dic.Add(userId, fingerprint);
                    returnValue.Add(dic);
                }
            }
            return returnValue;
        }
        public List<HaspProtectionKey> Keys()
        {
            List<HaspProtectionKey> returnList = new List<HaspProtectionKey>();

            string scope = "<haspscope/>";
            string outputString = string.Empty;

            HaspStatus haspRuntimeStatus = Hasp.GetInfo(scope, @"  <haspformat root=""haspinfo"">                 
            <hasp>                     
            <attribute name = ""id"" />                    
            <attribute name = ""type"" />                    
                </ hasp >               
            </ haspformat> ", vendor_code_string, ref outputString);

            if (haspRuntimeStatus != HaspStatus.StatusOk)
            {
                return returnList;
            }

            var doc = new XmlDocument();
            if (haspRuntimeStatus != HaspStatus.StatusOk)
            {
                return returnList;
            }
            doc.LoadXml(outputString);
            var root = doc.DocumentElement;

            XmlNodeList ids = root.GetElementsByTagName("id");
            string keyType = string.Empty;

            for (int i = 0; i < ids.Count; i++)
            {
                keyType = ids[i].NextSibling.InnerText;
                returnList.Add(new HaspProtectionKey(ids[i].InnerXml, keyType));
            }

            return returnList;
        }

        public void WriteToMemory(int featureID, string content, bool HL)
        {
            HaspSession session;

            if (HL)
            {
                session = Login(featureID, HaspKeyType.HASP_HL);
            }
            else
            {
                session = Login(featureID, HaspKeyType.HASP_SL_ADMIN_MODE);
            }

            if (session == null)
            {
                throw new LicenseServiceFeatureNotfoundException();
            }

            var hf = session._hasp.GetFile(HaspFileId.ReadWrite);

            var data = System.Text.Encoding.UTF8.GetBytes(content);

            if (hf.Write(data, 0, data.Length) != HaspStatus.StatusOk)
            {
                throw new LicenseServiceFailedWriteMemoryException();
            }
        }

        public string ReadMemory(int featureID, bool HL)
        {
            HaspSession session;

            if (HL)
            {
                session = Login(featureID, HaspKeyType.HASP_HL);
            }
            else
            {
                session = Login(featureID, HaspKeyType.HASP_SL_ADMIN_MODE);
            }

            if (session == null)
            {
                throw new LicenseServiceFeatureNotfoundException();
            }

            var hf = session._hasp.GetFile(HaspFileId.ReadWrite);

            int fileSize = 0;

            if (hf.FileSize(ref fileSize) != HaspStatus.StatusOk || fileSize == 0)
            {
                throw new LicenseServiceFailedReadMemoryException();
            }

            var data = new byte[fileSize];

            if (hf.Read(data, 0, data.Length) != HaspStatus.StatusOk)
            {
                throw new LicenseServiceFailedReadMemoryException();
            }

            Logout(session);

            return System.Text.Encoding.UTF8.GetString(data).TrimEnd('\0');
        }
        public enum HaspKeyType
        {
            HASP_HL = 0,
            HASP_SL = 1,
            HASP_SL_ADMIN_MODE = 2,
            HASP_SL_USER_MODE = 3
        }
    }

    // 异常类定义
    #region Hasp 异常类
	public class HaspRuntimeException : SystemException
	{
		public HaspRuntimeException()
		{
		}
	}
	public class HaspRuntimeNotFoundTargetKey : HaspRuntimeException
	{
		private string _errorMessage;
		public string errorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		public HaspRuntimeNotFoundTargetKey()
		{
			errorMessage = "IDS_LICENSE_LDK_NOT_FOUND_TARGET_KEY";
		}
	}
	public class HaspRuntimeEmptyScopeResults : HaspRuntimeException
	{
		private string _errorMessage;
		public string errorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		public HaspRuntimeEmptyScopeResults()
		{
			errorMessage = "IDS_LICENSE_LDK_EMPTY_SCOPE_RESULTS";
		}
	}
	public class HaspRuntimeNoUpdateKeyException : HaspRuntimeException
	{
		private string _errorMessage;
		public string errorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		public HaspRuntimeNoUpdateKeyException()
		{
			errorMessage = "IDS_LICENSE_LDK_NO_UPDATE_KEY";
		}
	}
	public class HaspRuntimeRehostNotAllowed : HaspRuntimeException
	{
		private string _errorMessage;
		public string errorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		public HaspRuntimeRehostNotAllowed()
		{
			errorMessage = "IDS_LICENSE_LDK_REHOST_NOT_ALLOWED";
		}
	}
	public class HaspRuntimeNotFoundHLKeyException : HaspRuntimeException
	{
		private string _errorMessage;
		public string errorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		public HaspRuntimeNotFoundHLKeyException()
		{
			errorMessage = "IDS_LICENSE_LDK_NOT_FOUND_HL_KEY";
		}
	}
	public class HaspRuntimeDuplicateLogin : HaspRuntimeException
	{
		private string _errorMessage;
		public string errorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		public HaspRuntimeDuplicateLogin()
		{
			errorMessage = "IDS_LICENSE_LDK_DUPLICATE_LOGIN_PROBLEM";
		}
	}
	public class HaspRuntimeOtherException : HaspRuntimeException
	{
		private string _errorMessage;
		private readonly int _haspError;
		public string errorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}
		public int HaspError
		{
			get
			{
				return _haspError;
			}
		}

		public HaspRuntimeOtherException(HaspStatus status, string message = "IDS_LICENSE_LDK_OTHER_ERROR") : this((int)status, message)
		{
			errorMessage = string.Format(TheGlobalization.Default.T((IDString)"IDS_LICENSE_LDK_OTHER_ERROR"), status);
		}
		public HaspRuntimeOtherException(int error = -1, string message = "IDS_LICENSE_LDK_OTHER_ERROR")
		{
			errorMessage = message;
			_haspError = error;
		}
	}
	#endregion
}
#endif
