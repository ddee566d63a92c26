/*
 * Stores which tree node was selected and its parent, as GUIDs and node types, plus whether the
 * selection lies under a search node, so the selection can be saved and restored. The node
 * constructor reads live nodes and substitutes DataGUID.Invalid for missing GUIDs. The value
 * constructor takes the fields as given. Only version 1 DTOs are read and written.
 */
using System;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 保存データ用ノード選択情報.
    /// </summary>
    public class NodeSelectionInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="selectedNode">選択されたノード.</param>
        /// <param name="parentNode">親ノード.</param>
        public NodeSelectionInfo(IDataTreeNode selectedNode, IDataTreeNode parentNode)
        {
            // The selected node and parent are handled independently; either may be null.
            SetSelectedNodeInfo(selectedNode);
            SetSelectedParentNodeInfo(parentNode);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="selectedNodeGUID">選択ノードGUID.</param>
        /// <param name="parentNodeGUID">親ノードGUID.</param>
        /// <param name="selectedNodeType">選択ノードタイプ.</param>
        /// <param name="parentNodeType">親ノードタイプ.</param>
        /// <param name="underSearchNode">検索ノード配下かどうか.</param>
        public NodeSelectionInfo(DataGUID selectedNodeGUID, DataGUID parentNodeGUID, int selectedNodeType, int parentNodeType, Boolean underSearchNode)
        {
            // Values are stored as given, with no substitution of DataGUID.Invalid for null GUIDs
            // as the node constructor does.
            SelectedNodeGUID = selectedNodeGUID;
            ParentNodeGUID = parentNodeGUID;
            SelectedNodeType = selectedNodeType;
            UnderSearchNode = underSearchNode;
            ParentNodeType = parentNodeType;
        }

        /// <summary>
        /// 選択ノードのDataGUIDを取得する
        /// </summary>
        public DataGUID SelectedNodeGUID { get; private set; } = null;

        /// <summary>
        /// 親ノードのDataGUIDを取得する
        /// </summary>
        public DataGUID ParentNodeGUID { get; private set; } = null;

        /// <summary>
        /// 選択ノードのタイプを取得する
        /// </summary>
        public int SelectedNodeType { get; private set; } = 0;

        /// <summary>
        /// 親ノードのタイプを取得する
        /// </summary>
        public int ParentNodeType { get; private set; } = 0;

        /// <summary>
        /// 検索ノードの配下かどうか
        /// </summary>
        public Boolean UnderSearchNode { get; private set; } = false;

        /// <summary>
        /// Read from DTO.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Created NodeSelectionInfo.</returns>
        /// <exception cref="InvalidReadDataApplicationException">Invalid data.</exception>
        /// <exception cref="NotImplementedException">Library not supported.</exception>
        public static NodeSelectionInfo FromDTO(INodeSelectionInfoDTO dto)
        {
            // A null DTO raises InvalidReadDataApplicationException rather than
            // ArgumentNullException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(nameof(dto), string.Empty);
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// To DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public INodeSelectionInfoDTO ToDTO()
        {
            // Both GUIDs are converted unconditionally; the node constructor guarantees they are
            // non-null.
            return new NodeSelectionInfoDTO_V1(SelectedNodeGUID.ToDTO(), ParentNodeGUID.ToDTO(), SelectedNodeType, ParentNodeType, UnderSearchNode);
        }

        private static NodeSelectionInfo FromDTO_V1(INodeSelectionInfoDTO dto)
        {
            // A DTO reporting version 1 but of another class raises the same read exception as a
            // null DTO.
            if (!(dto is NodeSelectionInfoDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(nameof(dto), string.Empty);
            }

            return new NodeSelectionInfo(
                DataGUID.FromDTO(dtoV1.SelectedNodeGUID),
                DataGUID.FromDTO(dtoV1.ParentNodeGUID),
                dtoV1.SelectedNodeType,
                dtoV1.ParentNodeType,
                dtoV1.UnderSearchNode
                );
        }

        private void SetSelectedNodeInfo(IDataTreeNode selectedNode)
        {
            // With no selected node, the GUID becomes Invalid while type 0 and UnderSearchNode
            // false keep their initial values.
            if (selectedNode != null)
            {
                SelectedNodeGUID = selectedNode.InternalDataGUID != null ? selectedNode.InternalDataGUID : DataGUID.Invalid;
                SelectedNodeType = selectedNode.NodeType;
                UnderSearchNode = selectedNode.IsUnderSearchNode;
            }
            else
            {
                SelectedNodeGUID = DataGUID.Invalid;
            }
        }

        private void SetSelectedParentNodeInfo(IDataTreeNode parentNode)
        {
            if (parentNode != null)
            {
                // The parent GUID is copied only when present, and the node type is read either
                // way.
                if (parentNode.InternalDataGUID != null)
                {
                    ParentNodeGUID = parentNode.InternalDataGUID;
                }

                ParentNodeType = parentNode.NodeType;
            }

            // Catches both a null parent and a parent without a GUID; in the null-parent case the
            // parent type also stays 0.
            if (ParentNodeGUID == null)
            {
                ParentNodeGUID = DataGUID.Invalid;
            }
        }
    }
}
