/*
 * Copies the signal-colour settings state out of a ListItemSettingSignalColorViewModel into a
 * standalone request object that can be passed on. The constructor reads twelve members of the
 * view model and assigns each to the matching property. After that the request keeps no link to
 * the view model and never reads it again. Every property has a public setter, so the receiver can
 * change values on the request. Passing a null view model throws NullReferenceException on the
 * first read.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// 信号色設定リクエスト(メインメニューからPrismメッセンジャを介してリクエストする)
    /// </summary>
    public class SignalColorSettingRequest : IWelrevelRequest
    {
        #region Properties
        /// <summary>
        /// Observer and illuminant are carried as a pair of enum values taken from the view model's
        /// ObserverEnum and IlluminantEnum.
        /// </summary>
        private ObserverEnum observerItem;
        public ObserverEnum ObserverItem
        {
            get
            {
                return observerItem;
            }
            set
            {
                observerItem = value;
            }
        }

        private IlluminantEnum illuminantItem;
        public IlluminantEnum IlluminantItem
        {
            get
            {
                return illuminantItem;
            }
            set
            {
                illuminantItem = value;
            }
        }

        /// <summary>
        /// Signal-colour parameters exactly as the view model exposes them at construction time.
        /// </summary>
        private SignalColorParameterCollection signalColorParameters;
        public SignalColorParameterCollection SignalColorParameters
        {
            get
            {
                return signalColorParameters;
            }
            set
            {
                signalColorParameters = value;
            }
        }

        /// <summary>
        /// User illuminants travel both as a collection and, in UserIlluminatData, as document
        /// data; both come from the view model's members of the same names.
        /// </summary>
        private UserIlluminantCollection userIlluminantCollection;
        public UserIlluminantCollection UserIlluminantCollection
        {
            get
            {
                return userIlluminantCollection;
            }
            set
            {
                userIlluminantCollection = value;
            }
        }

        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        private SessionInfo sessionInfo;
        public SessionInfo SessionInfo
        {
            get
            {
                return sessionInfo;
            }
            set
            {
                sessionInfo = value;
            }
        }

        private UserIlluminantDocumentData userIlluminatData;
        public UserIlluminantDocumentData UserIlluminatData
        {
            get
            {
                return userIlluminatData;
            }
            set
            {
                userIlluminatData = value;
            }
        }

        /// <summary>
        /// List of names taken from the view model's Names; it is assigned directly, with no new
        /// list built here.
        /// </summary>
        private List<string> names;
        public List<string> Names
        {
            get
            {
                return names;
            }
            set
            {
                names = value;
            }
        }

        /// <summary>
        /// OnOtherSave and OnOtherLoad are flags, and OtherSave and OtherLoad are the string values
        /// paired with them; all four come straight from the view model.
        /// </summary>
        private bool onOtherSave;
        public bool OnOtherSave
        {
            get
            {
                return onOtherSave;
            }
            set
            {
                onOtherSave = value;
            }
        }

        private bool onOtherLoad;
        public bool OnOtherLoad
        {
            get
            {
                return onOtherLoad;
            }
            set
            {
                onOtherLoad = value;
            }
        }

        private string otherSave;
        public string OtherSave
        {
            get
            {
                return otherSave;
            }
            set
            {
                otherSave = value;
            }
        }

        private string otherLoad;
        public string OtherLoad
        {
            get
            {
                return otherLoad;
            }
            set
            {
                otherLoad = value;
            }
        }
        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignalColorSettingRequest(ListItemSettingSignalColorViewModel signalColorViewModel)
        {
            // Order does not matter here: each assignment reads one view model member and sets one
            // independent property.
            SignalColorParameters = signalColorViewModel.SignalColorParameters;
            ObserverItem = signalColorViewModel.ObserverEnum;
            IlluminantItem = signalColorViewModel.IlluminantEnum;
            Name = signalColorViewModel.Name;
            SessionInfo = signalColorViewModel.SessionInfo;
            UserIlluminantCollection = signalColorViewModel.UserIlluminantCollection;
            UserIlluminatData = signalColorViewModel.UserIlluminatData;
            Names = signalColorViewModel.Names;

            // The four Other members are copied as their own group after the eight core values, in
            // the same direct way.
            OnOtherSave = signalColorViewModel.OnOtherSave;
            OnOtherLoad = signalColorViewModel.OnOtherLoad;
            OtherSave = signalColorViewModel.OtherSave;
            OtherLoad = signalColorViewModel.OtherLoad;
        }
    }
}
