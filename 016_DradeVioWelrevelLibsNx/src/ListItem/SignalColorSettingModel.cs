/*
 * Holds the state behind a signal color setting dialog: the parameter collection being edited, the
 * chosen observer and illuminant, a name, and an xy graph model used for preview. The constructor
 * creates a 500 by 500 pixel xy canvas item at the origin. It also stores the initial observer and
 * illuminant as display items and keeps the user illuminant data, the existing names, and the
 * flags and paths for loading or saving elsewhere. UpdateGraph sets up the graph for one
 * observation condition and redraws it, while Save replaces the parameters and the trimmed name.
 * Although the class derives from BindableBase, none of its setters raise change notifications.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Mvvm;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public class SignalColorSettingModel : BindableBase
    {
        public SignalColorSettingModel(SignalColorParameterCollection signalColorParameters , ObserverEnum observerItem, IlluminantEnum illuminantItem, string name, List<string> names, SessionInfo sessionInfo, UserIlluminantCollection user , UserIlluminantDocumentData userIlluminatData ,bool onOtherSave,bool onOtherLoad,string otherSave,string otherLoad)
        {
            _signalColorParameters = signalColorParameters;
            _sessionInfo = sessionInfo;

            // The factory returns the interface type, but UpdateGraph later casts it to
            // XyGraphModel. Anything assigned to XYGraphModel must therefore be that type.
            XYGraphModel = CanvasItemModelFactory.Create(CanvasItemCode.Xy);
            XYGraphModel.PositionX_Px = 0;
            XYGraphModel.PositionY_Px = 0;
            XYGraphModel.Height_Px = 500;
            XYGraphModel.Width_Px = 500;

            // Nothing in this class sets IsSaved to true, and Save leaves it unchanged.
            IsSaved = false;
            Name = name;

            SetObserverIlluminant(observerItem, illuminantItem);

            _userIlluminantCollection = user;

            _userIlluminatData = userIlluminatData;

            _names = names;

            OnOtherSave = onOtherSave;
            OnOtherLoad = onOtherLoad;
            OtherSave = otherSave;
            OtherLoad = otherLoad;
        }

        public ICanvasItemModel XYGraphModel
        {
            get { return _XYGraphModel; }
            set { _XYGraphModel = value; }
        }

        public SignalColorParameterCollection SignalColorParameterCollection
        {
            get { return _signalColorParameters; }
        }

        public ObserverItem ObserverItem
        {
            get { return _selectedObserverItem; }
        }

        public UserIlluminantCollection UserIlluminantCollection
        {
            get { return _userIlluminantCollection; }
        }

        public UserIlluminantDocumentData UserIlluminatData
        {
            get { return _userIlluminatData; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }

        public void UpdateGraph(SignalColorParameterCollection signalColorParameters, ObserverItem observerItem, IlluminantItem illuminantItem)
        {
            // The as cast yields null when the model is not an XyGraphModel, and the next line
            // would then throw a NullReferenceException.
            XyGraphModel XyGraphModel = XYGraphModel as XyGraphModel;

            XyGraphModel.PlotType = XyGraphModel.PlotTypeEnum.Plot_xy;

            // The graph gets a single observation condition built from the observer and illuminant
            // passed in, not from the stored selection.
            var obList = new List<MultiObservationConditionItem>();

            MultiObservationConditionItem ob = new MultiObservationConditionItem
            {
                ObservationConditionItem = new ObservationConditionItem
                {
                    Observer = observerItem.Value,
                    Illuminant = illuminantItem.Value
                },
                IsObservationCondition = true
            };

            obList.Add(ob);

            XyGraphModel.ObservationConditionList = obList;

            XyGraphModel.LegendLabel.Label.Visible = false;

            XyGraphModel.UpdateData(signalColorParameters, _sessionInfo);
        }

        public void Save(SignalColorParameterCollection signalColorParameter  , string name)
        {
            _signalColorParameters = signalColorParameter;

            // TrimStart followed by TrimEnd strips whitespace from both ends, so "  Red " is
            // stored as "Red".
            Name = name.TrimStart().TrimEnd();
        }

        public ObserverItem GetObserverItem()
        {
            // If no observer item is stored, this falls back to the 2-degree observer and caches
            // it for later calls.
            if (_selectedObserverItem == null)
            {
                ObserverItem observerItem = new ObserverItem(ObserverEnum.Deg2, ObserverEnum.Deg2.DispString());
                _selectedObserverItem = observerItem;
            }
            return _selectedObserverItem;
        }

        public IlluminantItem GetIlluminatItem()
        {
            if (_selectedilluminantItem == null)
            {
                // If no illuminant item is stored, this falls back to D65 and caches it in the
                // same way.
                IlluminantItem illuminantItem = new IlluminantItem(IlluminantEnum.D65, IlluminantEnum.D65.DispString());
                _selectedilluminantItem = illuminantItem;
            }
            return _selectedilluminantItem;
        }

        public bool IsExitItemInDB(string illuminantDataGUID)
        {
            // Each call creates a client for the "UserIlluminant" master and reports whether a
            // record with this GUID exists there.
            var userIlluminantMasterClient = new UserIlluminantMasterClient("UserIlluminant");
            if (userIlluminantMasterClient.IsExistRecord(illuminantDataGUID))
            {
                return true;
            }
            return false;
        }

        public bool IsExistName(string name)
        {
            // The name is trimmed so that surrounding spaces never make an existing name look new.
            // The comparisons below use string.Equals, which is case-sensitive.
            name = name.TrimStart().TrimEnd();

            foreach (var item in _names)
            {
                // The eight built-in sample keys are also matched by their translated text. A name
                // equal to the localized display of "Sample3" therefore counts as taken, and the
                // next check also catches the raw key itself.
                if (item == "Sample1" || item == "Sample2" || item == "Sample3" || item == "Sample4" || item == "Sample5" || item == "Sample6" || item == "Sample7" || item == "Sample8")
                {
                    if (TheGlobalization.Default.T((IDString)item).Equals(name))
                    {
                        return true;
                    }
                }
                if (item.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds display items from the enum values and their DispString text. In this code it is
        /// called only from the constructor.
        /// </summary>
        private void SetObserverIlluminant(ObserverEnum observerEnum, IlluminantEnum illuminantEnum)
        {
           
            ObserverItem observerItem = new ObserverItem(observerEnum, observerEnum.DispString());
            IlluminantItem illuminantItem = new IlluminantItem(illuminantEnum, illuminantEnum.DispString());

            _selectedObserverItem = observerItem;
            _selectedilluminantItem = illuminantItem;
        }
        
        public bool OnOtherSave
        {
            get { return _onOtherSave; }
            set { _onOtherSave = value; }
        }

        public bool OnOtherLoad
        {
            get { return _onOtherLoad; }
            set { _onOtherLoad = value; }
        }

        public string OtherSave
        {
            get { return _otherSave; }
            set { _otherSave = value; }
        }
        public string OtherLoad
        {
            get { return _otherLoad; }
            set { _otherLoad = value; }
        }

        private SignalColorParameterCollection _signalColorParameters;

        private IlluminantItem _selectedilluminantItem;

        private ObserverItem _selectedObserverItem;

        private SessionInfo _sessionInfo;

        private UserIlluminantCollection _userIlluminantCollection;

        private UserIlluminantDocumentData _userIlluminatData;

        private List<string> _names;

        private ICanvasItemModel _XYGraphModel;

        private string _name;

        private bool _isSaved;

        private bool _onOtherSave;

        private bool _onOtherLoad;

        private string _otherSave;

        private string _otherLoad;
    }
}
