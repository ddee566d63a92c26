using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Canvas item model base interface
    /// </summary>
    public interface ICanvasItemModel
    {
        /// <summary>
        /// Item type.
        /// </summary>
        CanvasItemCode ItemType { get; }

        /// <summary>
        /// Object type.
        /// </summary>
        CanvasObjectType ObjectType { get; }

        /// <summary>
        /// Z order.
        /// </summary>
        int ZOrder { get; set; }

        /// <summary>
        /// Position in canvas X pixel.
        /// </summary>
        double PositionX_Px { get; set; }

        /// <summary>
        /// Position in canvas Y pixel.
        /// </summary>
        double PositionY_Px { get; set; }

        /// <summary>
        /// Min height of view pixel.
        /// </summary>
        double MinHeight_Px { get; }

        /// <summary>
        /// Min width of view pixel.
        /// </summary>
        double MinWidth_Px { get; }

        /// <summary>
        /// Height of view pixel.
        /// </summary>
        double Height_Px { get; set; }

        /// <summary>
        /// Width of view pixel.
        /// </summary>
        double Width_Px { get; set; }

        /// <summary>
        /// Measurement data updated.
        /// </summary>
        void UpdateData(DataTree data, SessionInfo sessionInfo);

        /// <summary>
        /// CheckedMeasData updated.
        /// </summary>
        /// <param name="checkedMeasData">List of check Evaluation.</param>
        /// <param name="selectedMeasData">List of selected Evaluation.</param>
        /// <param name="averageData">Evaluation of average.</param>
        void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData);

        /// <summary>
        /// Set CenterValue.
        /// </summary>
        /// <param name="selectedMeasData">List of selected Evaluation.</param>
        void SetCenterValue(Evaluation selectedMeasData);

        /// <summary>
        /// To DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        ICanvasItemModelDTO ToICanvasItemModelDTO();
    }
}
