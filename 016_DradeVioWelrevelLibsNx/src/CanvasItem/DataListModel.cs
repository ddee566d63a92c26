/*
 * Holds the layout, style and current data selection of a data-list item placed on a canvas, and
 * converts it to and from versioned DTOs. FromDTO picks a reader by DTO version; each reader
 * starts from a default-constructed model and copies the stored values over it, while ToDTO always
 * writes the version 2 form. The UpdateData overloads first decide whether to keep or replace the
 * list-item columns and store any settings passed in. They then all funnel into one overload that
 * recomputes the selected nodes and raises CallUpdateValue. The list-item collection and judgement
 * settings live in static fields, so every instance reads and writes the same values.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System;
using System.Windows.Controls;
using System.Linq;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataListModel : ICanvasItemModel
    {
        // 基底クラスに依存しないデータ
        public event EventHandler CallUpdateValue = delegate { };

        public CanvasItemCode ItemType => CanvasItemCode.DataList;

        public CanvasObjectType ObjectType => CanvasObjectType.Data;

        public int ZOrder { get; set; }
        public double PositionX_Px { get; set; }
        public double PositionY_Px { get; set; }
        public double MinHeight_Px { get; set; }
        public double MinWidth_Px { get; set; }
        public double Height_Px { get; set; }
        public double Width_Px { get; set; }
        public HtBackGround BackGroundColor { get; set; }
        public bool AllDataVisible { get; set; }
        public HtFont DataListFont { get; set; }
        /// <summary>
        /// Static backing field: assigning ListItemCollection on one instance changes what every
        /// other instance sees, including the comparison done in the UpdateData overloads.
        /// </summary>
        private static ListItemCollection _listItemCollection;
        public ListItemCollection ListItemCollection { get => _listItemCollection; set => _listItemCollection = value; }

        /// <summary>
        /// Floor values applied to MinWidth_Px and MinHeight_Px by the constructor; the DTO readers
        /// do not restore these, so loaded models keep the value 10.
        /// </summary>
        private static readonly int MIN_WIDTH = 10;
        private static readonly int MIN_HEIGHT = 10;

        /// <summary>
        /// Set only through GetDataListResult, so both selections stay null until the first
        /// UpdateData call.
        /// </summary>
        private IEnumerable<IDataTreeNode> _selectedNodesData;
        private IDataTreeNode _selectedParentData;
        public IDataTreeNode SelectedParentData
        {
            get { return _selectedParentData; }
            private set
            {
                _selectedParentData = value;
            }
        }
        public IEnumerable<IDataTreeNode> SelectedNodesData
        {
            get { return _selectedNodesData; }
            private set
            {
                _selectedNodesData = value;
            }
        }

        /// <summary>
        /// Static like _listItemCollection, so settings stored by one instance's UpdateData are
        /// shared by all instances.
        /// </summary>
        private static JudgementSettings _judgementSetting;
        public JudgementSettings JudgementSettings
        {
            get { return _judgementSetting; }
            private set
            {
                _judgementSetting = value;
            }
        }
        public ListWindowSetting ListWindowSetting { get; set; }

        /// <summary>
        /// Column widths for the list; emptied whenever the columns in ListItemCollection are found
        /// to differ, and filled from stored values only by the version 2 reader.
        /// </summary>
        public List<DataGridLength> ColumnWidthList { get; set; }

        public DataListModel()
        {
            MinHeight_Px = MIN_HEIGHT;
            MinWidth_Px = MIN_WIDTH;
            //DataList設定           
            ColumnWidthList = new List<DataGridLength>();
            BackGroundColor = new HtBackGround();
            AllDataVisible = true;
            DataListFont = new HtFont();
            // Must run after BackGroundColor and DataListFont are created, since it writes into
            // those objects.
            SetPropertyData();
        }

        /// <summary>
        /// DTOからModelを生成
        /// </summary>
        public static DataListModel FromDTO(IDataListModelDTO dto)
        {
            // A null DTO is rejected before the version switch.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("magic word 99", "");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
            }
            

            // Any version other than 1 or 2 falls through the switch to here.
            throw new NotImplementedException();
        }
        static private DataListModel FromDTO_V1(IDataListModelDTO dto)
        {
            // The cast must match the declared version; a different concrete type yields null and
            // is rejected below.
            DataListModelDTO_V1 x = dto as DataListModelDTO_V1;
            if(x == null)
            {
                throw new InvalidReadDataApplicationException("InvalidReadDataApplicationException", "");
            }

            var model = new DataListModel();

            model.SetCanvasItemInfoProperties(x.ZOrder, x.PositionX_Px, x.PositionY_Px, x.Height_Px, x.Width_Px);
            // CopyFrom writes into the objects made by the constructor, so the stored values
            // replace the defaults set in SetPropertyData.
            model.BackGroundColor.CopyFrom(HtBackGround.FromDTO(x.BackGroundColor));
            model.AllDataVisible = x.AllDataVisible;
            model.DataListFont.CopyFrom(HtFont.FromDTO(x.DataListFont));

            // Version 1 carries no column widths, so ColumnWidthList stays the empty list from the
            // constructor.
            return model;
        }
        static private DataListModel FromDTO_V2(IDataListModelDTO dto)
        {
            DataListModelDTO_V2 x = dto as DataListModelDTO_V2;
            if (x == null)
            {
                throw new InvalidReadDataApplicationException("InvalidReadDataApplicationException", "");
            }

            var model = new DataListModel();

            model.SetCanvasItemInfoProperties(x.ZOrder, x.PositionX_Px, x.PositionY_Px, x.Height_Px, x.Width_Px);
            model.BackGroundColor.CopyFrom(HtBackGround.FromDTO(x.BackGroundColor));
            model.AllDataVisible = x.AllDataVisible;
            model.DataListFont.CopyFrom(HtFont.FromDTO(x.DataListFont));

            var columnWidthList = new List<DataGridLength>();
            foreach (var columnWidthValue in x.ColumnWidthValueList)
            {
                // Truncates to three decimals before comparing. A stored 1.0004 gives 1000.4,
                // floored to 1000, then 1.0, and is read as Auto. By contrast, 0.9999 becomes
                // 0.999 and 1.001 stays 1.001, and both are read as Pixel. The unrounded value is
                // kept in the DataGridLength either way.
                var roundColumnWidthValue = Math.Floor(columnWidthValue * 1000) / 1000.0;
                if (roundColumnWidthValue.Equals(1.0))
                {
                    columnWidthList.Add(new DataGridLength(columnWidthValue, DataGridLengthUnitType.Auto));
                }
                else
                {
                    columnWidthList.Add(new DataGridLength(columnWidthValue, DataGridLengthUnitType.Pixel));
                }
                
            }
            model.ColumnWidthList = columnWidthList;

            return model;
        }
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Saving always produces the version 2 shape, whichever version the model was read
            // from.
            return new DataListModelDTO_V2(this);
        }
        public IDataListModelDTO ToDTO()
        {
            return new DataListModelDTO_V2(this);
        }

        /// <summary>
        /// QC計算結果(別スレッドで動作)で描画要素の情報を更新するが、実際に更新するのはDispatchにてメインスレッドで動作させる
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // sessionInfo is not used here; only the data tree drives the new selection.
            GetDataListResult(dataTree);

            // Raised synchronously after the selection is stored, so subscribers read the fresh
            // SelectedParentData and SelectedNodesData.
            CallUpdateValue(this, new EventArgs());
        }

        public void UpdateEvaluations(
            List<Evaluation> checkedMeasData,
            List<Evaluation> selectedMeasData,
            Evaluation averageData)
        {
            // Update Script のために追加された API。
            // コードが共通というだけなので、このメソッドに意味なし。
        }

        public void SetCenterValue(Evaluation selectedMeasData)
        {
            // Update Script のために追加された API。
            // コードが共通というだけなので、このメソッドに意味なし。
        }

        public void UpdateData(DataTree dataTree, ListItemCollection listItem, SessionInfo sessionInfo)
        {
            // With no current collection, the incoming one is adopted as is and the existing
            // column widths are kept.
            if (ListItemCollection == null)
            {
                ListItemCollection = listItem;
            }
            else
            {
                // With the same count, items are compared position by position. The first
                // differing item clears the widths and adopts the new collection, after which
                // later items compare against listItem itself and match. Example: old columns
                // A,B,C and new A,X,C reset at index 1.
                if (ListItemCollection.Items.Count == listItem.Items.Count)
                {
                    for (int i = 0; i < ListItemCollection.Items.Count; i++)
                    {
                        if (ListItemCollection.Items[i].Equals(listItem.Items[i]) == false)
                        {
                            ColumnWidthList = new List<DataGridLength>();
                            ListItemCollection = listItem;
                        }
                    }

                }
                else
                {
                    // A different column count always discards the stored widths.
                    ColumnWidthList = new List<DataGridLength>();
                    ListItemCollection = listItem;
                }
            }
            
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, ListWindowSetting listWindowSetting, SessionInfo sessionInfo)
        {
            ListWindowSetting = listWindowSetting;

            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, ListItemCollection listItem, JudgementSettings judgementSettings, ListWindowSetting listWindowSetting, SessionInfo sessionInfo)
        {
            if (ListItemCollection == null)
            {
                ListItemCollection = listItem;
            }
            else
            {
                if (ListItemCollection.Items.Count == listItem.Items.Count)
                {
                    for (int i = 0; i < ListItemCollection.Items.Count; i++)
                    {
                        if (ListItemCollection.Items[i].Equals(listItem.Items[i]) == false)
                        {
                            ColumnWidthList = new List<DataGridLength>();
                            ListItemCollection = listItem;
                        }                        
                    }   
                    
                }
                else
                {
                    ColumnWidthList = new List<DataGridLength>();
                    ListItemCollection = listItem;
                }
            }

            // Settings are stored only after the column check; the shared update then recomputes
            // the selection and raises CallUpdateValue.
            JudgementSettings = judgementSettings;
            ListWindowSetting = listWindowSetting;
            UpdateData(dataTree, sessionInfo);
        }
        public void UpdateDataViewChanged(DataTree dataTree, ListItemCollection listItem, JudgementSettings judgementSettings, ListWindowSetting listWindowSetting, SessionInfo sessionInfo)
        {

            // Unlike the other overloads, the collection is replaced without comparison and
            // ColumnWidthList is left untouched.
            ListItemCollection = listItem;
            JudgementSettings = judgementSettings;
            ListWindowSetting = listWindowSetting;
            UpdateData(dataTree, sessionInfo);
        }        

        private void GetDataListResult(DataTree dataTree)
        {
            IDataTreeNode dataTreeNode;
            // The Boolean result is not checked, so SelectedParentData takes whatever value the
            // out parameter carries.
            DisplayNodeSelector.TryGetParentTargetNode(dataTree, out dataTreeNode);
            SelectedParentData = dataTreeNode;
            SelectedNodesData = DisplayNodesSelector.GetDisplayNodes(dataTree);
        }
        private void SetPropertyData()
        {
            // Defaults for a new item: transparent background, all data visible, and a 15-point
            // normal font using the application's default font name.
            BackGroundColor.BackColor = System.Drawing.Color.Transparent;

            AllDataVisible = true;           
            DataListFont.SizeInPoints = 15;
            DataListFont.Style = HtFontStyle.Normal;
            DataListFont.Font = Libs.Infrastructure.WelrevelFont.GetDefaultFont().Name;
        }

        /// <summary>
        /// 配置情報を設定する
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Only Z-order, position and size come from the DTO; the minimum sizes keep their
            // constructor values.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }
    }
}
