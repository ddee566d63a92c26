/*
 * Carries a target-selection request: a target name and the candidate targets go in, and the
 * chosen Core.Target comes back through Response, which stays null until it is set.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Runtime.Request
{
    /// <summary>
    /// ターゲットの選択を依頼するリクエストクラスを提供します。
    /// </summary>
    public class SelectTargetRequest : IWelrevelRequest
	{
        #region variables
		/// <summary>
		/// ターゲット名
		/// </summary>
		public string InstrumentTargetName { get; set; }

		/// <summary>
		/// 色空間でフィルタリングしたデータ
		/// </summary>
		public IEnumerable<Core.Target> Targets { get; set; }

		/// <summary>
		/// 選択されたターゲット
		/// </summary>
		public Core.Target Response { get; set; }
		#endregion // variables

		#region constructor
		/// <summary>
		/// 指定値でインスタンスを生成します
		/// </summary>
		/// <param name="instrumentTargetName">ターゲット名</param>
		/// <param name="targets">選択候補のターゲット</param>
		public SelectTargetRequest(string instrumentTargetName, IEnumerable<Core.Target> targets)
		{
			InstrumentTargetName = instrumentTargetName;
			// ToList takes a snapshot, so later changes to the source sequence are not seen, and a
			// null targets throws ArgumentNullException.
			Targets = targets.ToList();
			Response = null;
		}
        #endregion // constructor
    }
}
