/*
 * Serializable inspection step that carries a type id, a title and a state.
 */
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Inspection.DTO
{
  /// <summary>
  /// The string argument sets the Json.NET container id to InspectionStep.
  /// </summary>
  [JsonObject("InspectionStep")]
  public interface IInspectionStepDTO : IWelrevelSerializable
  {
    int TypeId { get; }

    string Title { get; }

    InspectionState State { get; }
  }
}
