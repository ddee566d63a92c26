/*
 * Keeps, for the whole process, one static list holding the item IDs of copied canvas items, which
 * callers replace, read back and test for emptiness.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    class CanvasClipboard
    {
        private static IList<string> _clipboardList; // コピーしたCanvasアイテムのItemIdを保持

        static CanvasClipboard()
        {
            _clipboardList = new List<string>();
        }

        private CanvasClipboard() { }

        // 指定したアイテムをクリップボードに積む
        public static void SetClipboardList(IList<string> clipboardList)
        {
            // Stores the caller's list reference as is, so later edits to that list show through
            // GetClipboardList.
            _clipboardList = clipboardList;
        }

        // クリップボードにあるアイテムを返す
        public static IList<string> GetClipboardList()
        {
            return _clipboardList;
        }

        // クリップボードにアイテムが積まれているか
        public static bool HasClipboardList()
        {
            return _clipboardList.Count() > 0;
        }
    }
}
