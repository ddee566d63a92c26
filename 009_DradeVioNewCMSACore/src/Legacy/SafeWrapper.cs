/*
 * Loads a measurement document through the native CMSAFileImporter library and turns it into plain
 * managed objects. LoadDocument lets DeserializeDoc fill the struct held by SafeDocumentWrapper.
 * PinDocument then walks the native group array and each group's measurement array, wrapping every
 * struct in SafeGroupDataWrapper or SafeMeasuredDataWrapper and allocating GC handles along the
 * way. ToManaged copies names, fields, time and 39 reflectance values down the same tree into
 * ManagedDocument, ManagedGroupData and ManagedMeasuredData. FreeDocument runs only after that
 * copy, and disposing the document wrapper frees the handles of groups and measurements in turn.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace DradeVio.NewCMSA.Core.Legacy
{
    /// <summary>
    /// 安全なMeasuredDataExternal構造体のラッパー
    /// </summary>
    public class SafeMeasuredDataWrapper : IDisposable
    {
        /// <summary>
        /// _dataHandle pins this wrapper's copy of the struct; Handle reads its address.
        /// </summary>
        private GCHandle _dataHandle;
        /// <summary>
        /// Pins the managed array that _data.Reflectance is repointed to in the constructor.
        /// </summary>
        private GCHandle _reflectanceHandle;
        private MeasuredDataExternal _data;
        private List<GCHandle> _stringHandles = new List<GCHandle>();
        /// <summary>
        /// Reflectance is 39 doubles in every path here: the constructor copy, the fallbacks and
        /// the output.
        /// </summary>
        private const int WAVE_LENGTH = 39;

        /// <summary>
        /// SafeMeasuredDataWrapperのコンストラクタ
        /// </summary>
        /// <param name="data">managedへの変換対象データ</param>
        public SafeMeasuredDataWrapper(MeasuredDataExternal data)
        {
            // _data is a copy of the native struct, so repointing its Reflectance below leaves the
            // native struct untouched.
            _data = data;

            // 反射率データのメモリを固定
            if (data.Reflectance != IntPtr.Zero)
            {
                double[] reflectanceData = new double[WAVE_LENGTH];
                try
                {
                    // The 39 native values are copied into a managed array, which is pinned and
                    // becomes the struct's reflectance pointer. Later reads therefore see managed
                    // memory rather than the native buffer.
                    Marshal.Copy(data.Reflectance, reflectanceData, 0, WAVE_LENGTH);
                    _reflectanceHandle = GCHandle.Alloc(reflectanceData, GCHandleType.Pinned);
                    _data.Reflectance = _reflectanceHandle.AddrOfPinnedObject();
                }
                catch (AccessViolationException)
                {
                    // If access fails, create clean empty array
                    double[] emptyData = new double[WAVE_LENGTH];
                    _reflectanceHandle = GCHandle.Alloc(emptyData, GCHandleType.Pinned);
                    _data.Reflectance = _reflectanceHandle.AddrOfPinnedObject();
                }
            }

            // 文字列データのメモリを固定
            if (data.Name != IntPtr.Zero)
            {
                // Each non-zero string pointer gets its own handle, kept in _stringHandles so
                // Dispose can release them.
                GCHandle handle = GCHandle.Alloc(data.Name, GCHandleType.Pinned);
                _stringHandles.Add(handle);
            }

            if (data.Comment != IntPtr.Zero)
            {
                GCHandle handle = GCHandle.Alloc(data.Comment, GCHandleType.Pinned);
                _stringHandles.Add(handle);
            }

            if (data.Instrument != IntPtr.Zero)
            {
                GCHandle handle = GCHandle.Alloc(data.Instrument, GCHandleType.Pinned);
                _stringHandles.Add(handle);
            }

            if (data.BodyNumber != IntPtr.Zero)
            {
                GCHandle handle = GCHandle.Alloc(data.BodyNumber, GCHandleType.Pinned);
                _stringHandles.Add(handle);
            }

            // 構造体自体のメモリを固定
            _dataHandle = GCHandle.Alloc(_data, GCHandleType.Pinned);
        }

        /// <summary>
        /// データをManaged型に変換
        /// </summary>
        public ManagedMeasuredData ToManaged()
        {
            // 反射率データの配列を39点固定で取得
            double[] reflectance = new double[WAVE_LENGTH];
            // GetReflectanceArray returns 39 values in every branch, so copying exactly 39 into a
            // fresh array never overruns. A zero pointer yields 39 zeros.
            Array.Copy(GetReflectanceArray(), reflectance, WAVE_LENGTH);

            // A zero Name, Comment, Instrument or BodyNumber pointer yields an empty string.
            return new ManagedMeasuredData
            {
                // 文字列のコピーを作成
                Name = CMSANativeWrapper.PtrToString(_data.Name) ?? string.Empty,
                Comment = CMSANativeWrapper.PtrToString(_data.Comment) ?? string.Empty,
                Instrument = CMSANativeWrapper.PtrToString(_data.Instrument) ?? string.Empty,
                BodyNumber = CMSANativeWrapper.PtrToString(_data.BodyNumber) ?? string.Empty,
                MeasureArea = _data.MeasureArea,
                SpecularComponent = _data.SpecularComponent,
                Time = TryConvertDateTime(),
                Reflectance = reflectance,
            };
        }

        /// <summary>
        /// 反射率データの配列を39点固定で取得
        /// </summary>
        /// <returns>39点固定の反射率データ</returns>
        private double[] GetReflectanceArray()
        {
            // A zero pointer gives 39 zeros without attempting any read.
            if (_data.Reflectance == IntPtr.Zero)
                return new double[WAVE_LENGTH];

            try
            {
                // メモリアクセスのテスト
                Marshal.ReadInt64(_data.Reflectance);

                double[] reflectance = new double[WAVE_LENGTH];
                Console.WriteLine($"Reflectance Pointer: {_data.Reflectance}");
                Console.WriteLine($"Is Pinned: {_reflectanceHandle.IsAllocated}");

                // Reads the pinned managed copy made in the constructor, not native memory.
                Marshal.Copy(_data.Reflectance, reflectance, 0, WAVE_LENGTH);
                return reflectance;
            }
            catch (AccessViolationException ex)
            {
                Console.WriteLine($"Memory access violation: {ex.Message}");
                Console.WriteLine($"Pointer value: {_data.Reflectance}");
                return new double[WAVE_LENGTH];
            }
        }

        /// <summary>
        /// 測定時刻の変換を試みる
        /// 変換失敗時はDateTime.MinValueを返す
        /// </summary>
        /// <returns></returns>
        private DateTime TryConvertDateTime()
        {
            try
            {
                // The fields are copied one by one so the DateTime constructor below can check
                // their ranges.
                var systemTime = new SYSTEMTIME
                {
                    wYear = _data.Time.wYear,
                    wMonth = _data.Time.wMonth,
                    wDay = _data.Time.wDay,
                    wHour = _data.Time.wHour,
                    wMinute = _data.Time.wMinute,
                    wSecond = _data.Time.wSecond,
                    wMilliseconds = _data.Time.wMilliseconds
                };

                // A month of 13, or day 31 in a 30-day month, makes this constructor throw, and
                // the catch returns DateTime.MinValue instead.
                return new DateTime(
                    systemTime.wYear,
                    systemTime.wMonth,
                    systemTime.wDay,
                    systemTime.wHour,
                    systemTime.wMinute,
                    systemTime.wSecond,
                    systemTime.wMilliseconds
                );
            }
            catch (ArgumentOutOfRangeException)
            {
                // 無効な日付の場合はDateTime.MinValueを返す
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Frees each handle only while it is still allocated and then empties the list, so a
        /// second call frees nothing more.
        /// </summary>
        public void Dispose()
        {
            // 固定したメモリを解放
            if (_dataHandle.IsAllocated)
                _dataHandle.Free();

            if (_reflectanceHandle.IsAllocated)
                _reflectanceHandle.Free();

            foreach (var handle in _stringHandles)
            {
                if (handle.IsAllocated)
                    handle.Free();
            }

            _stringHandles.Clear();
        }

        /// <summary>
        /// 構造体へのポインタを取得
        /// </summary>
        public IntPtr Handle => _dataHandle.AddrOfPinnedObject();
    }

    /// <summary>
    /// 安全なCMSAExternalGroupDataStruct構造体のラッパー
    /// </summary>
    public class SafeGroupDataWrapper : IDisposable
    {
        /// <summary>
        /// _groupHandle pins this wrapper's copy of the group struct; _nameHandle is allocated only
        /// for a non-zero Name pointer.
        /// </summary>
        private GCHandle _groupHandle;
        private GCHandle _nameHandle;
        private CMSAExternalGroupDataStruct _group;
        /// <summary>
        /// Child wrappers, one per measurement, owned by this group and disposed with it.
        /// </summary>
        private List<SafeMeasuredDataWrapper> _dataWrappers = new List<SafeMeasuredDataWrapper>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="group">CSMA用SafeGroupDataWrapper型に変換したいGroupデータ</param>
        public SafeGroupDataWrapper(CMSAExternalGroupDataStruct group)
        {
            _group = group;

            // Nameのメモリを固定
            if (group.Name != IntPtr.Zero)
            {
                _nameHandle = GCHandle.Alloc(group.Name, GCHandleType.Pinned);
            }

            // 各MeasuredDataExternalデータをラップ
            if (group.Data != IntPtr.Zero && group.DataCount > 0)
            {
                IntPtr currentData = group.Data;
                // Measurements sit back to back in native memory, so each step advances by the
                // marshalled struct size. With DataCount 3 and size S, structs are read at Data,
                // Data+S and Data+2S.
                int dataSize = Marshal.SizeOf<MeasuredDataExternal>();

                for (int i = 0; i < group.DataCount; i++)
                {
                    // PtrToStructure copies the struct out, so each wrapper works on its own copy.
                    var dataStruct = Marshal.PtrToStructure<MeasuredDataExternal>(currentData);
                    var wrapper = new SafeMeasuredDataWrapper(dataStruct);
                    _dataWrappers.Add(wrapper);

                    currentData = IntPtr.Add(currentData, dataSize);
                }
            }

            // Group自體のメモリを固定
            _groupHandle = GCHandle.Alloc(_group, GCHandleType.Pinned);
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        public void Dispose()
        {
            // Groupメモリの解放
            if (_groupHandle.IsAllocated)
                _groupHandle.Free();

            // Nameデータメモリの解放
            if (_nameHandle.IsAllocated)
                _nameHandle.Free();

            // 紐づくデータデータのメモリの解放
            foreach (var wrapper in _dataWrappers)
                wrapper.Dispose();

            // Clearing the list stops a second Dispose from visiting the children again.
            _dataWrappers.Clear();
        }

        /// <summary>
        /// CSMA側GroupデータをC#形式に変換
        /// </summary>
        public ManagedGroupData ToManaged()
        {
            // A zero group name pointer yields an empty name, as in measured data.
            var managedData = new ManagedGroupData
            {
                Name = CMSANativeWrapper.PtrToString(_group.Name) ?? string.Empty
            };

            // 換装したデータを追加
            foreach (var wrapper in _dataWrappers)
            {
                // Measurements keep the order in which they were read from the native array.
                managedData.MeasuredData.Add(wrapper.ToManaged());
            }

            return managedData;
        }

        /// <summary>
        /// 構造体へのポインタを取得
        /// </summary>
        public IntPtr Handle => _groupHandle.AddrOfPinnedObject();
    }

    /// <summary>
    /// 安全なCMSAExternalDocStruct構造体のラッパー
    /// </summary>
    public class SafeDocumentWrapper : IDisposable
    {
        private GCHandle _docHandle;
        private CMSAExternalDocStruct _doc;
        private List<SafeGroupDataWrapper> _groupWrappers = new List<SafeGroupDataWrapper>();
        /// <summary>
        /// Guards PinDocument so that a second call does not append a second set of group wrappers.
        /// </summary>
        private bool _isPinned = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SafeDocumentWrapper()
        {
            // 構造体をここで直接初期化
            _doc = new CMSAExternalDocStruct();
        }

        /// <summary>
        /// データのピン留めによるメモリ位置を固定
        /// 
        /// GCとの干渉防止が目的
        /// </summary>
        public void PinDocument()
        {
            // すでにピン留め済みなら終了
            if (_isPinned)
                return;

            // Groups are read only when DeserializeDoc left a non-zero pointer and a positive
            // count. Otherwise ToManaged produces a document with no groups.
            if (_doc.Groups != IntPtr.Zero && _doc.GroupCount > 0)
            {
                IntPtr currentGroup = _doc.Groups;
                int groupSize = Marshal.SizeOf<CMSAExternalGroupDataStruct>();

                // This is the same contiguous walk as for measurements: group i is read at Groups
                // plus i times the group struct size.
                for (int i = 0; i < _doc.GroupCount; i++)
                {
                    var groupStruct = Marshal.PtrToStructure<CMSAExternalGroupDataStruct>(currentGroup);
                    var wrapper = new SafeGroupDataWrapper(groupStruct);
                    _groupWrappers.Add(wrapper);

                    currentGroup = IntPtr.Add(currentGroup, groupSize);
                }
            }

            // メモリ固定
            _docHandle = GCHandle.Alloc(_doc, GCHandleType.Pinned);
            _isPinned = true;
        }

        /// <summary>
        /// Frees the document handle, then disposes each group, which disposes its measurements.
        /// Native memory is not released here; that is left to FreeDocument.
        /// </summary>
        public void Dispose()
        {
            if (_docHandle.IsAllocated)
                _docHandle.Free();

            foreach (var wrapper in _groupWrappers)
                wrapper.Dispose();

            _groupWrappers.Clear();
        }

        /// <summary>
        /// CSCA側グループデータをC#型に変換
        /// </summary>
        public ManagedDocument ToManaged()
        {
            // Groups appear in native array order; before PinDocument has run the list is empty.
            var managedData = new ManagedDocument();

            foreach (var wrapper in _groupWrappers)
            {
                managedData.Groups.Add(wrapper.ToManaged());
            }

            return managedData;
        }

        /// <summary>
        /// 構造体への参照を取得
        /// </summary>
        public ref CMSAExternalDocStruct Document => ref _doc;
    }

    /// <summary>
    /// 管理型のデータ定義
    /// </summary>
    public class ManagedMeasuredData
    {
        /// <summary>
        /// When built by SafeMeasuredDataWrapper, the strings are empty rather than null and Time
        /// is DateTime.MinValue for an invalid native date.
        /// </summary>
        public string Name { get; set; }
        public string Comment { get; set; }
        public string Instrument { get; set; }
        public string BodyNumber { get; set; }
        public int MeasureArea { get; set; }
        public int SpecularComponent { get; set; }
        public DateTime Time { get; set; }
        public double[] Reflectance { get; set; }
    }

    public class ManagedGroupData
    {
        public string Name { get; set; }
        /// <summary>
        /// Created empty by the constructor, so callers can add items without a null check.
        /// </summary>
        public List<ManagedMeasuredData> MeasuredData { get; set; }

        public ManagedGroupData()
        {
            MeasuredData = new List<ManagedMeasuredData>();
        }
    }

    public class ManagedDocument
    {
        public List<ManagedGroupData> Groups { get; set; }

        public ManagedDocument()
        {
            Groups = new List<ManagedGroupData>();
        }
    }

    /// <summary>
    /// CMSA data file importer dll loading 
    /// </summary>
    public static class CMSANativeWrapper
    {
        /// <summary>
        /// dll file name
        /// </summary>
        private const string DllName = "CMSAFileImporter.dll";

        /// <summary>
        /// Importerの呼び出し
        /// </summary>
        /// <param name="filepath">CMSAファイルパス</param>
        /// <param name="outDocument">取得したファイルの構造体ポインタ</param>
        /// <returns>DLL処理に成功した場合はtrueを返却、失敗時false</returns>
        [DllImport(DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "DeserializeDoc")]
        public static extern bool DeserializeDoc(
            [MarshalAs(UnmanagedType.LPStr)] string filepath,
            ref CMSAExternalDocStruct outDocument
        );

        /// <summary>
        /// ファイル破棄時のメモリ解放
        /// </summary>
        /// <param name="document">破棄対象Docファイル構造体のリファレンス</param>
        [DllImport(DllName, CallingConvention = CallingConvention.StdCall, EntryPoint = "FreeDocument")]
        public static extern void FreeDocument(ref CMSAExternalDocStruct document);

        #region Helper Methods

        /// <summary>
        /// Returns null for a zero pointer. Otherwise it reads an ANSI string up to its terminator
        /// straight from native memory, so that memory must still be valid at the time of the call.
        /// </summary>
        internal static string PtrToString(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return null;
            return Marshal.PtrToStringAnsi(ptr);
        }

        private static double[] PtrToDoubleArray(IntPtr ptr, int length)
        {
            // Null for a zero pointer or a length of zero or less; otherwise exactly length
            // doubles are copied.
            if (ptr == IntPtr.Zero || length <= 0) return null;
            double[] result = new double[length];
            Marshal.Copy(ptr, result, 0, length);
            return result;
        }

        private static unsafe ManagedMeasuredData ConvertToManagedMeasuredData(MeasuredDataExternal* native, int reflectanceLength)
        {
            // Unlike SafeMeasuredDataWrapper.ToManaged, this leaves string fields null for zero
            // pointers and leaves Time at its default. Reflectance holds reflectanceLength values
            // or is null.
            if ((IntPtr)native == IntPtr.Zero) return null;

            return new ManagedMeasuredData
            {
                Name = PtrToString(native->Name),
                Comment = PtrToString(native->Comment),
                Instrument = PtrToString(native->Instrument),
                BodyNumber = PtrToString(native->BodyNumber),
                MeasureArea = native->MeasureArea,
                SpecularComponent = native->SpecularComponent,
                Time = default,
                Reflectance = PtrToDoubleArray(native->Reflectance, reflectanceLength)
            };
        }

        #endregion

        /// <summary>
        /// supports lock
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// 指定されたファイルパスからCMSAドキュメントを読み込み、管理型に変換して返します。
        /// </summary>
        /// <param name="filepath">CMSAファイルの完全パス</param>
        /// <returns>読み込んだデータを含む管理型表現のCMSAドキュメント</returns>
        /// <exception cref="InvalidOperationException">CMSAファイルの読み込みに失敗した場合にスローされます</exception>
        public static ManagedDocument LoadDocument(string filepath)
        {
            // The using block frees every GC handle once the result is built, and also when an
            // exception leaves the block.
            using (var safeDoc = new SafeDocumentWrapper())
            {
                // ドキュメント読み込み
                if (!DeserializeDoc(filepath, ref safeDoc.Document))
                {
                    // A false return stops before pinning, so Dispose finds no handles to free.
                    throw new InvalidOperationException("Failed to deserialize document.");
                }

                // ドキュメントのデータをPinning(GCとの干渉回避)
                safeDoc.PinDocument();

                // 扱いやすいManaged形式変換
                ManagedDocument result = safeDoc.ToManaged();

                // CMSAのメモリ解放処理
                FreeDocument(ref safeDoc.Document);

                // The result was complete before FreeDocument ran, and that order matters. Names
                // are read from native memory during ToManaged, while reflectance had already been
                // copied into managed arrays.
                return result;
            }
        }
    }
}
