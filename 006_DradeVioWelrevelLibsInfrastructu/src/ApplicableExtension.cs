/*
 * Pushes pending edits down a tree of IApplicable objects: each node is suspended, every property
 * reporting Modified is applied, then each child is handled the same way recursively, and the node
 * is resumed in the finally block even when an Apply throws.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public static class ApplicableExtension
    {
        /// <summary>
        /// 強制的に既存の状態を上書きする。
        /// 汎用的に使うときのために、ここに作っておくことにした。
        /// </summary>
        public static void ApplyAll(this IApplicable applicable)
        {
            applicable.Suspend();
            try
            {
                // ダーティのあるものを全件拾い上げて更新
                foreach (var p in applicable.Properties)
                {
                    if (p.Modified)
                    {
                        p.Apply();
                    }
                }
                // 再帰
                foreach (var a in applicable.Children)
                {
                    a.ApplyAll();
                }
            }
            finally
            {
                applicable.Resume();
            }
        }
    }
}
