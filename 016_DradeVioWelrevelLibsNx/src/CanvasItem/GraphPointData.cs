/*
 * Turns measured evaluations, data tree nodes and signal color parameters into point lists for an
 * X/Y scatter graph, then into styled point series. The extract methods walk each evaluation's
 * rows, resolve a group trait for the row and read its X and Y values for the two chosen list
 * items. A row becomes a point only when every lookup succeeds, and each source's points are
 * bundled into one MeasuredPointDataUnit. CreatePointSeries then turns the units into one
 * HtPointSeries per visible point, capped by a plot count and a legend limit. The data tree path
 * numbers each display node's SampleCounter before reading points, because that number becomes the
 * point label.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
	/// <summary>
	/// Holds only static members and two nested data types, so no state is kept per instance.
	/// </summary>
	public class GraphPointData
	{
		/// <summary>
		/// Immutable record of one plotted point: its group trait, coordinates, the data name
		/// passed to legend text, a selection flag, and the label text attached to the marker.
		/// </summary>
		public class PointData
		{
			private readonly GroupTrait groupTrait;

			private readonly HtPoint point;

			private readonly string dataName;

			private readonly bool isSelected;

			private readonly string pointLabel;

			public GroupTrait GroupTrait => groupTrait;

			public HtPoint Point => point;

			public string DataName => dataName;

			public bool IsSelected => isSelected;

			public string PointLabel => pointLabel;

			public PointData(GroupTrait groupTrait, HtPoint point, string dataName = "", bool isSelected = false, string pointLabel = "")
			{
				this.groupTrait = groupTrait;
				this.point = point;
				this.dataName = dataName;
				this.isSelected = isSelected;
				this.pointLabel = pointLabel;
			}
		}

		/// <summary>
		/// Groups the points taken from one source (an evaluation, a node or a parameter). The list
		/// reference is stored as passed, not copied.
		/// </summary>
		public class MeasuredPointDataUnit
		{
			private readonly IList<PointData> points;

			public IList<PointData> Points => points;

			public MeasuredPointDataUnit(IList<PointData> points)
			{
				this.points = points;
			}
		}

		/// <summary>
		/// Property code used by CheckListItem to find specular component properties, both in the
		/// sample's data banks and in a group trait.
		/// </summary>
		private const PropertyCode SpecularComponentCode = (PropertyCode)9014;

		/// <summary>
		/// Marker choices that include None. The static constructor fills all three lists; this is
		/// the only one with None, and MarkerStyleList3 is the only one with Triangle.
		/// </summary>
		public static readonly ObservableCollection<WelrevelComboBoxWithIconItem<HtMarkerStyle>> MarkerStyleList1;

		public static readonly ObservableCollection<WelrevelComboBoxWithIconItem<HtMarkerStyle>> MarkerStyleList2;

		public static readonly ObservableCollection<WelrevelComboBoxWithIconItem<HtMarkerStyle>> MarkerStyleList3;

		/// <summary>
		/// All three out lists are non-null on return, even when nothing is found. The target
		/// points come from the parent target node, and the node points come from the display
		/// nodes. Unselected nodes are visited only when allNodesVisible is true; otherwise
		/// unselectedNodeDataList stays empty.
		/// </summary>
		public static void ExtractNodeData(DataTree dataTree, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, bool allNodesVisible, out IList<MeasuredPointDataUnit> targetDataList, out IList<MeasuredPointDataUnit> nodeDataList, out IList<MeasuredPointDataUnit> unselectedNodeDataList, bool isDeltaTargetX = false, bool isDeltaTargetY = false)
		{
			targetDataList = new List<MeasuredPointDataUnit>();
			nodeDataList = new List<MeasuredPointDataUnit>();
			unselectedNodeDataList = new List<MeasuredPointDataUnit>();
			// With no parent target node, targetDataList stays the empty list created above.
			if (DisplayNodeSelector.TryGetParentTargetNode(dataTree, out IDataTreeNode parentTarget))
			{
				// The bool result is ignored, because TryGetTargetData assigns an empty list even
				// when it fails.
				TryGetTargetData(parentTarget, groupList, listItemX, listItemY, isDeltaTargetX, isDeltaTargetY, out targetDataList);
			}
			ReadOnlyObservableCollection<IDataTreeNode> displayNodes = DisplayNodesSelector.GetDisplayNodes(dataTree);
			// Numbering is 1-based by display position, so the third node gets 3. Nodes without an
			// evaluation still use up their number. This must run before GetNodePlotData, which
			// turns SampleCounter into the point label.
			for (int i = 0; i < displayNodes.Count(); i++)
			{
				if (displayNodes[i].Evaluation != null)
				{
					displayNodes[i].Evaluation.Sample.SampleCounter = i + 1;
				}
			}
			// Selected nodes are enumerated first, so their units come before those of unselected
			// nodes.
			IEnumerable<IDataTreeNode> source = from item in displayNodes
				where item.IsSelected
				select item;
			if (allNodesVisible)
			{
				source = source.Concat(from item in displayNodes
				where !((IDataTreeNode)item).IsSelected
				select item);
			}
			foreach (IDataTreeNode item2 in source)
			{
				GetNodePlotData(item2, groupList, listItemX, listItemY, out IList<PointData> points, out IList<PointData> unselectedNodePoints);
				// Empty units are dropped, so every unit in the output has at least one point.
				if (points.Count > 0)
				{
					nodeDataList.Add(new MeasuredPointDataUnit(points));
				}
				if (unselectedNodePoints.Count > 0)
				{
					unselectedNodeDataList.Add(new MeasuredPointDataUnit(unselectedNodePoints));
				}
			}
		}

		/// <summary>
		/// Checked and selected evaluations each give one unit per evaluation that has points. The
		/// average evaluation is optional and is skipped when null.
		/// </summary>
		public static void ExtractData(List<Evaluation> checkedEvaluations, List<Evaluation> selectedEvaluations, Evaluation avarageEvaluation, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<MeasuredPointDataUnit> checkedDataList, out IList<MeasuredPointDataUnit> selectedDataList, out IList<MeasuredPointDataUnit> avarageDataList)
		{
			checkedDataList = new List<MeasuredPointDataUnit>();
			selectedDataList = new List<MeasuredPointDataUnit>();
			avarageDataList = new List<MeasuredPointDataUnit>();
			foreach (Evaluation checkedEvaluation in checkedEvaluations)
			{
				GetPlotData(checkedEvaluation, groupList, listItemX, listItemY, out IList<PointData> points);
				if (points.Count > 0)
				{
					checkedDataList.Add(new MeasuredPointDataUnit(points));
				}
			}
			foreach (Evaluation selectedEvaluation in selectedEvaluations)
			{
				GetPlotData(selectedEvaluation, groupList, listItemX, listItemY, out IList<PointData> points2);
				if (points2.Count > 0)
				{
					selectedDataList.Add(new MeasuredPointDataUnit(points2));
				}
			}
			if (avarageEvaluation != null)
			{
				GetPlotData(avarageEvaluation, groupList, listItemX, listItemY, out IList<PointData> points3);
				// Unlike the checked and selected units, the average unit is added even when it
				// has no points.
				avarageDataList.Add(new MeasuredPointDataUnit(points3));
			}
		}

		/// <summary>
		/// Always produces a unit, possibly with no points. The evaluation must be non-null,
		/// because GetPlotData reads its Rows.
		/// </summary>
		public static void ExtractSelectedData(Evaluation selectedEvaluation, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out MeasuredPointDataUnit selectedData)
		{
			GetPlotData(selectedEvaluation, groupList, listItemX, listItemY, out IList<PointData> points);
			selectedData = new MeasuredPointDataUnit(points);
		}

		/// <summary>
		/// Reads values through TryGetEvaluationResultValue rather than TryGetListItemValue, and
		/// keeps the row's groupTrait instead of the name trait, with no data name or label. A row
		/// is skipped when any lookup fails, and because of short-circuiting Y is never read when X
		/// fails.
		/// </summary>
		private static void GetPlotData(Evaluation evaluation, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<PointData> points)
		{
			points = new List<PointData>();
			for (int i = 0; i < evaluation.Rows; i++)
			{
				if (GraphDataUtil.TryGetGroupTrait(evaluation, i, groupList, out GroupTrait groupTrait, out GroupTrait _) && GraphDataUtil.TryGetEvaluationResultValue(evaluation, groupTrait, listItemX, out double valueX) && GraphDataUtil.TryGetEvaluationResultValue(evaluation, groupTrait, listItemY, out double valueY))
				{
					HtPoint lab = new HtPoint(valueX, valueY);
					points.Add(new PointData(groupTrait, lab));
				}
			}
		}

		/// <summary>
		/// Yields at most one unit, and only when the evaluation produced at least one point.
		/// </summary>
		public static void ExtractNodeData(Evaluation evaluation, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<MeasuredPointDataUnit> nodeDataList)
		{
			nodeDataList = new List<MeasuredPointDataUnit>();
			GetNodePlotData(evaluation, groupList, listItemX, listItemY, out IList<PointData> points);
			if (points.Count > 0)
			{
				nodeDataList.Add(new MeasuredPointDataUnit(points));
			}
		}

		/// <summary>
		/// Each parameter always yields exactly one point, so the output has one unit per
		/// parameter.
		/// </summary>
		public static void ExtractNodeData(SignalColorParameterCollection signalColorParameters, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<MeasuredPointDataUnit> nodeDataList)
		{
			nodeDataList = new List<MeasuredPointDataUnit>();
			foreach (SignalColorParameter parameter in signalColorParameters.Parameters)
			{
				GetNodePlotData(parameter, groupList, listItemX, listItemY, out IList<PointData> points);
				if (points.Count > 0)
				{
					nodeDataList.Add(new MeasuredPointDataUnit(points));
				}
			}
		}

		/// <summary>
		/// One unit per evaluation that has points, in enumeration order.
		/// </summary>
		public static void ExtractNodeData(IEnumerable<Evaluation> evaluations, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<MeasuredPointDataUnit> nodeDataList)
		{
			nodeDataList = new List<MeasuredPointDataUnit>();
			foreach (Evaluation evaluation in evaluations)
			{
				GetNodePlotData(evaluation, groupList, listItemX, listItemY, out IList<PointData> points);
				if (points.Count > 0)
				{
					nodeDataList.Add(new MeasuredPointDataUnit(points));
				}
			}
		}

		/// <summary>
		/// Passes an empty observation condition string. With the default legendMaxCount of 0, no
		/// unit gets a legend, because the first unit already has unitCount 1 &gt; 0.
		/// </summary>
		public static List<HtPointSeries> CreatePointSeries(MarkerSeriesStyleInfoCollection markerStyleInfo, IList<MeasuredPointDataUnit> dataList, int numOfPlot, bool legendVisible = false, int legendMaxCount = 0)
		{
			return CreatePointSeries(markerStyleInfo, dataList, legendVisible, string.Empty, numOfPlot, legendMaxCount);
		}

		/// <summary>
		/// plotCount counts every point visited across all units, invisible ones included, and the
		/// method returns as soon as numOfPlot is reached. Example: with numOfPlot 3 and two units
		/// of 2 points each, both points of the first unit and the first point of the second are
		/// handled, then the fourth point returns.
		/// </summary>
		public static List<HtPointSeries> CreatePointSeries(MarkerSeriesStyleInfoCollection markerStyleInfo, IList<MeasuredPointDataUnit> dataList, bool legendVisible, string observationConditionString, int numOfPlot, int legendMaxCount)
		{
			int unitCount = 0;
			int plotCount = 0;
			bool labelAllowed = true;
			List<HtPointSeries> list = new List<HtPointSeries>();
			foreach (MeasuredPointDataUnit data in dataList)
			{
				unitCount++;
				// Once the unit count passes legendMaxCount, labelAllowed stays false for every later
				// unit.
				if (unitCount > legendMaxCount)
				{
					labelAllowed = false;
				}
				foreach (PointData point in data.Points)
				{
					// When numOfPlot is 0 or negative, the method returns an empty list at the
					// first point.
					if (plotCount >= numOfPlot)
					{
						return list;
					}
					// The count rises before the visibility check, so hidden points still use up
					// the plot budget.
					plotCount++;
					// The style is looked up per point from its group trait, so points of one unit
					// can look different.
					MarkerSeriesStyleInfo markerSeriesStyleInfo = GraphDataUtil.GetMarkerSeriesStyleInfo(point.GroupTrait, markerStyleInfo);
					if (markerSeriesStyleInfo.Visible)
					{
						IList<HtMarkerPoint> points = new List<HtMarkerPoint>
						{
							new HtMarkerPoint(point.Point, markerSeriesStyleInfo.MarkerStyle, markerSeriesStyleInfo.Size, markerSeriesStyleInfo.Color, markerSeriesStyleInfo.OuterColor)
						};
						HtDataLabel dataLabel = new HtDataLabel
						{
							Label = 
							{
								Text = point.PointLabel
							}
						};
						// With legendMaxCount 2, points from units 1 and 2 may show a legend
						// entry, and points from unit 3 onward never do.
						bool showLabel = legendVisible && labelAllowed;
						string text;
						// NoTrait points, such as those built from signal color parameters, get an
						// empty series name.
						if (!point.GroupTrait.IsNoTrait)
						{
							// A null display string becomes empty, so the series name is never
							// null.
							text = GroupTraitSettingModel.GetGroupDispString(point.GroupTrait) ?? "";
						}
						else
						{
							text = string.Empty;
						}
						list.Add(new HtPointSeries(text, points, true, dataLabel, new HtSeriesLegendLabel(showLabel, GraphDataUtil.GetLegendText(showLabel, text, point.DataName, observationConditionString))));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns true only when at least one row passed, and then adds exactly one unit. When a
		/// delta flag is set, that axis is not read and its coordinate stays 0.0. For example,
		/// isDeltaTargetX true places the point at (0, valueY). Points carry the name trait, the
		/// data name and the node's selection flag.
		/// </summary>
		private static bool TryGetTargetData(IDataTreeNode evaluationNode, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, bool isDeltaTargetX, bool isDeltaTargetY, out IList<MeasuredPointDataUnit> targetDataList)
		{
			targetDataList = new List<MeasuredPointDataUnit>();
			if (!GraphDataUtil.TryGetTarget(evaluationNode, out Target target))
			{
				return false;
			}
			List<PointData> list = new List<PointData>();
			for (int i = 0; i < evaluationNode.Evaluation.Rows; i++)
			{
				if (!GraphDataUtil.TryGetGroupTrait(evaluationNode.Evaluation, i, groupList, out GroupTrait groupTrait, out GroupTrait groupNameTrait))
				{
					continue;
				}
				// These defaults are the coordinates used for delta axes.
				double valueX = 0.0;
				double valueY = 0.0;
				// The value reads come first and short-circuit, so CheckListItem runs only after
				// any needed value was read. Both list items must pass CheckListItem whatever the
				// delta flags are.
				if ((!isDeltaTargetX && !GraphDataUtil.TryGetListItemValue(evaluationNode.Evaluation, groupTrait, listItemX, out valueX)) || (!isDeltaTargetY && !GraphDataUtil.TryGetListItemValue(evaluationNode.Evaluation, groupTrait, listItemY, out valueY)) || !CheckListItem(evaluationNode.Evaluation, groupTrait, listItemX) || !CheckListItem(evaluationNode.Evaluation, groupTrait, listItemY))
				{
					continue;
				}
				list.Add(new PointData(groupNameTrait, new HtPoint(valueX, valueY), GraphDataUtil.GetListItemDataName(evaluationNode.Evaluation), evaluationNode.IsSelected, string.Empty));
			}
			// An empty result counts as failure, and targetDataList keeps no unit.
			if (list.Count <= 0)
			{
				return false;
			}
			targetDataList.Add(new MeasuredPointDataUnit(list));
			return true;
		}

		/// <summary>
		/// Returns false only for list items with one of the three listed Ids; a null item or any
		/// other Id passes. For those Ids, only the group trait's first property is examined: SCI
		/// rejects and SCE accepts. If that property does not settle the result, any data bank
		/// holding SCI rejects.
		/// </summary>
		public static bool CheckListItem(Evaluation evaluation, GroupTrait groupTrait, IListItem listItem)
		{
			// The query is deferred, so the banks are scanned only if the foreach below is
			// reached.
			IEnumerable<SpecularComponent> enumerable = from x in evaluation.Sample.Data.Banks
				where x is IMeasuredDataComponent && (x as IMeasuredDataComponent).HasProperty(SpecularComponentCode)
				select (SpecularComponent)(x as IMeasuredDataComponent).Property(SpecularComponentCode);
			if (listItem != null && (listItem.Id == -3601 || listItem.Id == -3602 || listItem.Id == -3603))
			{
				if (groupTrait.Properties != null && groupTrait.Properties.FirstOrDefault().ID == SpecularComponentCode && (groupTrait.Properties.FirstOrDefault() as SpecularComponent).Value == SpecularComponentEnum.SCI)
				{
					return false;
				}
				if (groupTrait.Properties != null && groupTrait.Properties.FirstOrDefault().ID == SpecularComponentCode && (groupTrait.Properties.FirstOrDefault() as SpecularComponent).Value == SpecularComponentEnum.SCE)
				{
					return true;
				}
				// Fallback used when the trait's first property does not settle the result. The
				// first SCI bank found rejects, and with no SCI bank the item passes.
				foreach (SpecularComponent item in enumerable)
				{
					if (((PropertyBase<SpecularComponentEnum>)item).Value == SpecularComponentEnum.SCI)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The selected total is clamped to maxPlotNum, and the unselected count gets what remains,
		/// never below 0. Example: units of 3 and 4 points give 5 and 0 with maxPlotNum 5, and 7
		/// and 3 with maxPlotNum 10. An empty list gives 0 and maxPlotNum.
		/// </summary>
		public static void CalculateNumOfPoints(IList<MeasuredPointDataUnit> sampleDataList, out int numOfSelectedPoints, out int numOfUnSelectedPoints, int maxPlotNum)
		{
			numOfSelectedPoints = 0;
			numOfUnSelectedPoints = 0;
			if (sampleDataList.Count != 0)
			{
				foreach (MeasuredPointDataUnit sampleData in sampleDataList)
				{
					numOfSelectedPoints += sampleData.Points.Count;
				}
				numOfSelectedPoints = Math.Min(numOfSelectedPoints, maxPlotNum);
			}
			numOfUnSelectedPoints = Math.Max(maxPlotNum - numOfSelectedPoints, 0);
		}

		/// <summary>
		/// SearchResultNode, TargetClassificationFolderNode and nodes without an evaluation yield
		/// nothing. Each passing row goes into exactly one list, chosen by the node's IsSelected.
		/// Only selected points get a data name, and both kinds are labelled with the SampleCounter
		/// set in ExtractNodeData.
		/// </summary>
		private static void GetNodePlotData(IDataTreeNode dataTreeNode, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<PointData> points, out IList<PointData> unselectedNodePoints)
		{
			points = new List<PointData>();
			unselectedNodePoints = new List<PointData>();
			if (dataTreeNode is SearchResultNode || dataTreeNode is TargetClassificationFolderNode || dataTreeNode.Evaluation == null)
			{
				return;
			}
			for (int i = 0; i < dataTreeNode.Evaluation.Rows; i++)
			{
				if (GraphDataUtil.TryGetGroupTrait(dataTreeNode.Evaluation, i, groupList, out GroupTrait groupTrait, out GroupTrait groupNameTrait) && GraphDataUtil.TryGetListItemValue(dataTreeNode.Evaluation, groupTrait, listItemX, out double valueX) && GraphDataUtil.TryGetListItemValue(dataTreeNode.Evaluation, groupTrait, listItemY, out double valueY))
				{
					HtPoint lab = new HtPoint(valueX, valueY);
					if (dataTreeNode.IsSelected)
					{
						points.Add(new PointData(groupNameTrait, lab, GraphDataUtil.GetListItemDataName(dataTreeNode.Evaluation), dataTreeNode.IsSelected, dataTreeNode.Evaluation.Sample.SampleCounter.ToString()));
					}
					else
					{
						unselectedNodePoints.Add(new PointData(groupNameTrait, lab, string.Empty, isSelected: false, dataTreeNode.Evaluation.Sample.SampleCounter.ToString()));
					}
				}
			}
		}

		/// <summary>
		/// Points are always marked unselected and labelled with the sample's current
		/// SampleCounter. Nothing on this path sets that counter.
		/// </summary>
		private static void GetNodePlotData(Evaluation evaluation, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<PointData> points)
		{
			points = new List<PointData>();
			for (int i = 0; i < evaluation.Rows; i++)
			{
				if (GraphDataUtil.TryGetGroupTrait(evaluation, i, groupList, out GroupTrait groupTrait, out GroupTrait groupNameTrait) && GraphDataUtil.TryGetListItemValue(evaluation, groupTrait, listItemX, out double valueX) && GraphDataUtil.TryGetListItemValue(evaluation, groupTrait, listItemY, out double valueY))
				{
					HtPoint lab = new HtPoint(valueX, valueY);
					points.Add(new PointData(groupNameTrait, lab, GraphDataUtil.GetListItemDataName(evaluation), isSelected: false, evaluation.Sample.SampleCounter.ToString()));
				}
			}
		}

		/// <summary>
		/// The group list and the list items are not consulted. The result is always one NoTrait
		/// point at the parameter's X and Y.
		/// </summary>
		private static void GetNodePlotData(SignalColorParameter signalColorParameter, IList<GroupTrait> groupList, IListItem listItemX, IListItem listItemY, out IList<PointData> points)
		{
			points = new List<PointData>();
			double x = signalColorParameter.X;
			double y = signalColorParameter.Y;
			points.Add(new PointData(GroupTrait.NoTrait, new HtPoint(x, y)));
		}

		/// <summary>
		/// Runs once, before the first use of the type. Each list creates its own items and
		/// bitmaps, so no item instance is shared between lists, and every item has empty text.
		/// </summary>
		static GraphPointData()
		{
			MarkerStyleList1 = new ObservableCollection<WelrevelComboBoxWithIconItem<HtMarkerStyle>>
			{
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Circle, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_circle), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Square, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_square), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Cross, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_cross), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.None, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_minus), string.Empty)
			};
			MarkerStyleList2 = new ObservableCollection<WelrevelComboBoxWithIconItem<HtMarkerStyle>>
			{
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Circle, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_circle), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Square, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_square), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Cross, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_cross), string.Empty)
			};
			MarkerStyleList3 = new ObservableCollection<WelrevelComboBoxWithIconItem<HtMarkerStyle>>
			{
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Circle, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_circle), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Square, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_square), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Cross, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_cross), string.Empty),
				new WelrevelComboBoxWithIconItem<HtMarkerStyle>(HtMarkerStyle.Triangle, GraphDataUtil.CreateBitmap(Properties.Resources.graph_ex_triangle), string.Empty)
			};
		}
	}
}
