/*
 * Backs a dialog for editing one point in the XY point list of a SignalColorSettingViewModel. On
 * construction it copies the selected point's coordinates and makes a working copy of every point.
 * JudgeCanDraw writes the entered values into that copy and asks the owner whether the points can
 * be drawn. Save writes the values into the owner's selected point and redraws the graph.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class XYPointInputDialogViewModel : ViewModelBase
    {
        private SignalColorSettingViewModel _vm;
        private List<SignalColorSettingViewModel.XYPoint> _xYPoints;
        private double _selectedPointX;
        private double _selectedPointY;
        private int _id;
        private bool _canDraw;
        private string _idName;

        public XYPointInputDialogViewModel(SignalColorSettingViewModel vm)
        {
            _vm = vm;
            // SetXYPoint writes the backing fields directly, so no change notifications are raised
            // for the initial values.
            SetXYPoint();
            CanDrow = false;
        }


        /// <summary>
        /// 入力されたX座標
        /// </summary>
        public double PointX
        {
            get { return _selectedPointX; }
            set { SetProperty(ref _selectedPointX, value); }
        }

        /// <summary>
        /// 入力されたY座標
        /// </summary>
        public double PointY
        {
            get { return _selectedPointY; }
            set { SetProperty(ref _selectedPointY, value); }
        }

        /// <summary>
        /// ポイント編集画面の名称
        /// </summary>
        public string IDName
        {
            get { return _idName; }
            // A plain setter with no change notification. The title is set once, in SetXYPoint.
            set { _idName = value; }
        }

        /// <summary>
        /// 入力された値を描画できるか
        /// </summary>
        public bool CanDrow
        {
            get { return _canDraw; }
            set { SetProperty(ref _canDraw, value); }
        }

        public SignalColorSettingViewModel ViewModel
        {
            get { return _vm; }
        }

        /// <summary>
        /// 入力された値を保存する
        /// </summary>
        public void Save()
        {
            // Writes straight into the owner's selected point, and UpdateGraph then redraws with
            // the new values.
            _vm.SelectedXYPoint.PointX = _selectedPointX;
            _vm.SelectedXYPoint.PointY = _selectedPointY;
            _vm.UpdateGraph();
        }

        /// <summary>
        /// 入力した値を変更できるか判定する
        /// </summary>
        public bool JudgeCanDraw()
        {
            // Assumes IDs are 1-based and match the list order, so ID 3 edits _xYPoints[2]. Only
            // the copy changes here, and the owner's points stay as they were until Save.
            _xYPoints[_id - 1].PointX = PointX;
            _xYPoints[_id - 1].PointY = PointY;
            return this.ViewModel.CanDrawForModify(_id, _xYPoints);
        }

        /// <summary>
        /// 表示する値を抜粋する
        /// </summary>
        private void SetXYPoint()
        {
            _selectedPointX = _vm.SelectedXYPoint.PointX;
            _selectedPointY = _vm.SelectedXYPoint.PointY;
            IDName = TheGlobalization.Default.T(IDString.XYSettingDialog_TitlePoint) + _vm.SelectedXYPoint.ID.ToString();

            List<double> pointXs = new List<double>();
            List<double> pointYs = new List<double>();
            List<double> pointWaveLengths = new List<double>();

            // New XYPoint instances are built so that edits made in JudgeCanDraw do not reach
            // XYPointsForBind. Only X, Y and Wavelength are copied.
            _xYPoints = new List<SignalColorSettingViewModel.XYPoint>();

            foreach (SignalColorSettingViewModel.XYPoint xyPoint in this._vm.XYPointsForBind)
            {
                pointXs.Add(xyPoint.PointX);
                pointYs.Add(xyPoint.PointY);
                pointWaveLengths.Add(xyPoint.Wavelength);
            }

            for (int i = 0; i < pointXs.Count; i++)
            {
                var point = new SignalColorSettingViewModel.XYPoint();
                point.PointX = pointXs[i];
                point.PointY = pointYs[i];
                point.Wavelength = pointWaveLengths[i];

                this._xYPoints.Add(point);
            }

            // Stored for the list index in JudgeCanDraw and for the CanDrawForModify call.
            _id = _vm.SelectedXYPoint.ID;
        }
    }
}
