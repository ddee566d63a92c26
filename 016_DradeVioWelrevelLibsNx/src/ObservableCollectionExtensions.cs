/*
 * Adds bulk add and clear helpers for ObservableCollection that work through single Add and
 * RemoveAt calls, so each element change raises its own collection notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ObservableCollectionの拡張
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// 要素を複数個追加
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obsColl"></param>
        /// <param name="collection"></param>
        public static void AddRange<T>(this ObservableCollection<T> obsColl, IEnumerable<T> collection)
        {
            foreach (var i in collection)
            {
                obsColl.Add(i);
            }
        }

        /// <summary>
        /// 要素全てを削除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obsColl"></param>
        public static void RemoveAll<T>(this ObservableCollection<T> obsColl)
        {
            // Count is read once because each RemoveAt(0) shrinks the collection; an empty
            // collection runs no iterations.
            var count = obsColl.Count;
            for (var i = 0; i < count; i ++)
            {
                obsColl.RemoveAt(0);
            }
        }
    }
}
