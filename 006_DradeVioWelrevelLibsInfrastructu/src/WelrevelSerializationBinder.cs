/*
 * Resolves type names during Json.NET deserialization to types in the application's DLLs. A single
 * shared instance is built on first use by scanning the executable's directory and recording each
 * IWelrevelSerializationSubBinder implementation under a short name. BindToType first tries a
 * direct lookup through the cache, the renamed-type table, the loaded assemblies and then
 * Type.GetType. Failing that, it splits the name into a base name and generic arguments. It builds
 * List, Dictionary and KeyValuePair types itself, falls back to placeholder types for unknown
 * property or sensor names, and otherwise passes the name to the matching sub-binder. Resolving a
 * generic argument can call BindToType again, so nested names resolve recursively.
 */
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 逆シリアル化時型変換アセンブラ
    /// </summary>
    public class WelrevelSerializationBinder : ISerializationBinder
    {
        /// <summary>
        /// 逆シリアライズ用変換アセンブラ
        /// </summary>
        private static WelrevelSerializationBinder _theBinder;

        /// <summary>
        /// 型変換定義テーブル
        /// </summary>
        private Dictionary<string, Type> _binders;

        /// <summary>
        /// アセンブラ
        /// </summary>
        private List<Assembly> _assemblies;

        /// <summary>
        /// キャッシュ定義テーブル
        /// </summary>
        private Dictionary<string, Type> _cache;

        /// <summary>
        /// レガシーアセンブラ フルテーブル
        /// </summary>
        private Dictionary<string, string> _legacyAssemlyDictionary;

        /// <summary>
        /// Hathor用逆シリアル化アセンブラクラスのデフォルトインスタンスを返します
        /// </summary>
        /// <returns>Hathor用逆シリアル化アセンブラクラスのインスタンス</returns>
        public static WelrevelSerializationBinder GetDefault()
        {
            // The instance is created lazily. Initialize assigns _theBinder only after every DLL
            // has loaded, so if loading throws, the field stays null and the next call tries
            // again.
            if (_theBinder == null)
            {
                Initialize();
            }

            return _theBinder;
        }

        /// <summary>
        ///  Hathor用逆シリアル化アセンブラクラスのデフォルトインスタンスを初期化します
        /// </summary>
        public static void Initialize()
        {
            // Once the instance is built, later calls reuse it. DLLs added to the directory
            // afterwards are not scanned.
            if (_theBinder != null)
            {
                return;
            }

            DirectoryInfo infoexedir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            WelrevelSerializationBinder binder = new WelrevelSerializationBinder();
            // The Renlevik DLLs are scanned first. A sub-binder with the same short name in a
            // DradeVio DLL replaces the earlier entry.
            foreach (FileInfo file in infoexedir.EnumerateFiles("Renlevik.*.dll"))
            {
                binder.LoadSubBinders(file.FullName);
            }
            foreach (FileInfo file in infoexedir.EnumerateFiles("DradeVio.*.dll"))
            {
                binder.LoadSubBinders(file.FullName);
            }
            _theBinder = binder;
        }

        /// <summary>
        /// Hathor用逆シリアル化アセンブラクラスのデフォルトインスタンスにサブアセンブラを登録をします
        /// </summary>
        /// <param name="dllName">dll名</param>
        private void LoadSubBinders(string dllName)
        {
            try
            {
                // An assembly already loaded from the same path, compared without regard to case,
                // is reused, and LoadFrom runs only when there is none. Dynamic assemblies are
                // excluded before their Location is read.
                Assembly asm = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && string.Equals(a.Location, dllName, StringComparison.OrdinalIgnoreCase)) ?? Assembly.LoadFrom(dllName);
                // The assembly joins the search list for FindTypeFromAssemblies in load order, so
                // when two DLLs define the same full name, the one loaded first wins.
                _assemblies.Add(asm);
                foreach (var item in LoadableTypes(asm).Where(t => t.GetInterfaces().Any(i => i == typeof(IWelrevelSerializationSubBinder))))
                {
                    // Example: a type named "MetaJobSubBinder`1" becomes "MetaJob`1" here and
                    // "MetaJob" after the split below. This key must match the base name
                    // TypeNameToBaseName derives.
                    string theName = item.Name.Replace("SubBinder", string.Empty);
                    if (item.IsGenericType)
                    {
                        theName = theName.Split('`')[0];
                    }
                    // Uses indexer assignment, so a repeated short name overwrites the earlier
                    // entry instead of throwing.
                    _binders[theName] = item;
                }
            }
            catch (DllNotFoundException ex)
            {
                // Every load failure is logged and then rethrown. This aborts Initialize and
                // leaves the shared instance unset.
                TheLogger.Error(ex.StackTrace + "\n" + ex.Message, Category.Exception, Priority.Normal);
                throw;
            }
            catch (ReflectionTypeLoadException ex)
            {
                TheLogger.Error(ex.StackTrace + "\n" + ex.Message, Category.Exception, Priority.Normal);
                // LoaderExceptions holds the individual per-type failures, and each is logged on
                // its own.
                foreach (var eitem in ex.LoaderExceptions)
                {
                    TheLogger.Error(eitem.StackTrace + "\n" + eitem.Message, Category.Exception, Priority.Normal);
                }
                throw;
            }
            catch (TypeLoadException ex)
            {
                TheLogger.Error(ex.StackTrace + "\n" + ex.Message, Category.Exception, Priority.Normal);
                throw;
            }
        }

        /// <summary>
        /// The types of an assembly that load. Under Mono, which has no WPF, an assembly built
        /// against WPF loads only in part; its other types are still searched.
        /// </summary>
        public static IEnumerable<Type> LoadableTypes(Assembly asm)
        {
            try
            {
                return asm.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                TheLogger.Error(ex.StackTrace + "\n" + ex.Message, Category.Exception, Priority.Normal);
                // ex.Types has a null in place of each type that failed to load, and those nulls
                // are dropped.
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// 逆シリアル化アセンブル時の型定義情報生成
        /// </summary>
        /// <param name="serializedType">型</param>
        /// <param name="assemblyName">アセンブラ名：nullにならない必要があります</param>
        /// <param name="typeName">型名：nullにならない必要があります</param>
        public void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            // Writes the assembly's full display name and the type's full name. These are what
            // BindToType later receives on read.
            assemblyName = serializedType.Assembly.ToString();
            typeName = serializedType.FullName;
        }

        /// <summary>
        /// 指定した型名がプロパティの型であるかどうかを判定の
        /// </summary>
        /// <param name="typeName">型名</param>
        /// <returns>判定結果</returns>
        private bool IsPropertyType(string typeName)
        {
            // A plain substring test: "A.Measurements.PropertyFoo" matches because ".Property"
            // appears anywhere in it.
            return typeName.Contains(".Property");
        }

        /// <summary>
        /// ダミー用プロパティ型を生成のですか
        /// </summary>
        /// <returns>プロパティ型</returns>
        private Type CreateNullPropertyType()
        {
            // Returns null if the assembly lacks that type, and BindToType passes that result on
            // unchanged.
            return Assembly.LoadFrom("DradeVio.Business.dll").GetType("DradeVio.Welrevel.Services.Measurements.NullProperty");
        }

        /// <summary>
        /// 指定した型名がセンサーの型であるかどうかを判定の
        /// </summary>
        /// <param name="typeName">型名</param>
        /// <returns>判定結果</returns>
        private bool IsSensorType(string typeName)
        {
            // Any name that contains "Sensor" anywhere matches. This test runs only after
            // IsPropertyType has failed.
            return typeName.Contains("Sensor");
        }

        /// <summary>
        /// ダミー用プロパティ型を生成のですか
        /// </summary>
        /// <returns>センサー型</returns>
        private Type CreateUnknownMeasurementConditionType()
        {
            return Assembly.LoadFrom("DradeVio.Business.dll").GetType("DradeVio.Welrevel.Services.Measurements.UnknownMeasurementCondition");
        }


        /// <summary>
        /// 逆シリアル化用の型情報取得
        /// </summary>
        /// <param name="assemblyName">アセンブル名</param>
        /// <param name="typeName">型名</param>
        /// <returns>型情報</returns>
        public Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == "System.Collections.Generic.List`1[[System.Collections.Generic.KeyValuePair`2[[DradeVio.Welrevel.Measurements.Peaks.PeakBase, DradeVio.Business.Legacy],[DradeVio.Welrevel.Measurements.Conditions.MeasurementCondition, DradeVio.Business.Legacy]], System.Private.CoreLib]], System.Private.CoreLib]")
            {
                Console.WriteLine("");
            }

            // The direct lookup handles plain and already-cached names. Only names it cannot find
            // go through the splitting below.
            Type theType = FindTypeFromAssemblies(typeName);
            if (theType != null)
            {
                return theType;
            }


            System.Collections.Generic.List<Type> theGenericTypes;
            // theGenericTypes receives the resolved generic arguments. For KeyValuePair it already
            // holds the finished pair type.
            string theBaseName = TypeNameToBaseName(assemblyName, typeName, out theGenericTypes);
            if (theBaseName == "List")
            {
                if (theGenericTypes.Count != 1)
                {
                    throw new NotSupportedException("引数はnの値に一致しません");
                }

                // Cached under the full incoming name, so the next request for the same name
                // returns at the cache check in FindTypeFromAssemblies.
                Type listOfType = typeof(List<>).MakeGenericType(theGenericTypes.ToArray());
                _cache[typeName] = listOfType;
                return listOfType;
            }

            if (theBaseName == "Dictionary")
            {
                if (theGenericTypes.Count != 2)
                {
                    throw new NotSupportedException("引数はnの値に一致しません");
                }

                Type theDictionaryType = typeof(Dictionary<,>).MakeGenericType(theGenericTypes.ToArray());
                _cache[typeName] = theDictionaryType;
                return theDictionaryType;
            }

            if (theBaseName == "KeyValuePair")
            {
                if (theGenericTypes.Count != 1)
                {
                    throw new NotSupportedException("引数はnの値に一致しません");
                }
                // TypeNameToBaseName has already built the KeyValuePair type, so it is returned as
                // is instead of being constructed here.
                Type theDictionaryType = theGenericTypes[0];
                _cache[typeName] = theDictionaryType;
                return theDictionaryType;
            }

            // A base name with no registered sub-binder falls back in a fixed order: names
            // containing ".Property" get NullProperty, then names containing "Sensor" get
            // UnknownMeasurementCondition, and any other name throws.
            if (!_binders.ContainsKey(theBaseName))
            {
                if (IsPropertyType(typeName))
                {
                    return CreateNullPropertyType();
                }
                else if (IsSensorType(typeName))
                {
                    return CreateUnknownMeasurementConditionType();
                }
                else
                {
                    throw new ValidSerializedClassNotFoundException("逆シリアライズの対象クラスがありません", string.Empty);
                }
            }


            if (_binders[theBaseName].IsGenericType)
            {
                // A name such as "ManagementList`1[[...MetaJob, ...]]" has a non-System argument,
                // so TypeNameToBaseName extracted no arguments. The first argument is read here
                // instead.
                if (theGenericTypes.Count == 0)
                {
                    AppendGenericType(assemblyName, typeName, true, ref theGenericTypes);
                }
                if (theGenericTypes.Count != 1)
                {
                    throw new NotSupportedException("引数はnの値に一致しません");
                }

                // The registered generic sub-binder is closed over that single argument and asked
                // for the type. What it writes to its out parameter is returned.
                object destInstance = Activator.CreateInstance(_binders[theBaseName].MakeGenericType(new Type[] { theGenericTypes[0] }));
                (destInstance as IWelrevelSerializationSubBinder).TryBindToType(assemblyName, typeName, out Type theGenericType);

                return theGenericType;
            }

            // A new sub-binder instance is created on each call, and none is kept.
            object destNonGenericInstance = Activator.CreateInstance(_binders[theBaseName]);
            (destNonGenericInstance as IWelrevelSerializationSubBinder).TryBindToType(assemblyName, typeName, out Type theNonGenericType);
            return theNonGenericType;
        }

        /// <summary>
        /// 指定した型名を基本型とジェネリック型に分離の
        /// </summary>
        /// <param name="assemblyName">アセンブラ名</param>
        /// <param name="fullTypeName">フルネーム</param>
        /// <param name="genericTypes">ジェネリック型</param>
        /// <returns>基本型</returns>
        private string TypeNameToBaseName(string assemblyName, string fullTypeName, out System.Collections.Generic.List<Type> genericTypes)
        {
            genericTypes = new System.Collections.Generic.List<Type>();
            string theBaseName = fullTypeName;

            // System.Collections.Generic.List`1[[System.Collections.Generic.KeyValuePair`2[[DradeVio.Welrevel.Measurements.Peaks.PeakBase, DradeVio.Business.Legacy],[DradeVio.Welrevel.Measurements.Conditions.MeasurementCondition, DradeVio.Business.Legacy]], System.Private.CoreLib]], System.Private.CoreLib]
            // Dictionary`2[[System.Boolean, System.Private.CoreLib],[System.Int32, System.Private.CoreLib]]
            // KeyValuePair`2[[DradeVio.Welrevel.Measurements.Peaks.PeakBase, DradeVio.Business.Legacy],[DradeVio.Welrevel.Measurements.Conditions.MeasurementCondition, DradeVio.Business.Legacy]]
            // DradeVio.Welrevel.Measurements.Peaks.PeakBase, DradeVio.Business.Legacy
            // DradeVio.ApplicationManagement.ManagementList`1[[DradeVio.Welrevel.Controls.ProgramData.MetaJob, DradeVio.Business]], DradeVio.ApplicationManagement

            if (theBaseName.Contains("`1[[System"))
            {
                // Any one-argument name whose argument starts with "System" is treated as a List,
                // checked before the two-argument case.
                AppendGenericType(assemblyName, fullTypeName, true, ref genericTypes);
                return "List";
            }

            // "`2[[" anywhere in a name that does not start as KeyValuePair counts as a
            // dictionary. Example: "Dictionary`2[[System.Boolean, X],[System.Int32, X]]" yields
            // Boolean and Int32 as the key and value types.
            if (theBaseName.Contains("`2[[") && !theBaseName.StartsWith("System.Collections.Generic.KeyValuePair`2[["))
            {
                AppendGenericType(assemblyName, fullTypeName, true, ref genericTypes);
                AppendGenericType(assemblyName, fullTypeName, false, ref genericTypes);
                return "Dictionary";
            }

            if (theBaseName.StartsWith("System.Collections.Generic.KeyValuePair`2[["))
            {
                // The key and value are read as for a dictionary, and the pair type is built from them.
                AppendGenericType(assemblyName, fullTypeName, true, ref genericTypes);
                AppendGenericType(assemblyName, fullTypeName, false, ref genericTypes);
                System.Type pairType = typeof(KeyValuePair<,>).MakeGenericType(genericTypes.ToArray());
                // The two arguments are replaced by the single pair type, which BindToType returns
                // directly.
                genericTypes = new System.Collections.Generic.List<Type> { pairType };
                return "KeyValuePair";
            }

            // Example: "A.B.MetaJob`1[[...]]" is cut to "MetaJob`1" here, and the pattern below
            // reduces it to "MetaJob".
            theBaseName = ExtractTypeName(theBaseName);

            // The version suffix goes too ("FooDTO_V2" gives "FooDTO"), the name its sub-binder
            // is registered under.
            return Regex.Replace(theBaseName, @"(_[Vv]\d+)?(`.*)?$", string.Empty);
        }

        /// <summary>
        /// アセンブラ名を取り除いた型名を抽出の
        /// </summary>
        /// <param name="typeName">型名</param>
        /// <returns>型名</returns>
        private string ExtractTypeName(string typeName)
        {
            // Keeps the text before the first '['. For a nested name, the segment after the first
            // '+' is taken ("A.Outer+Inner" gives "Inner"). Otherwise the part after the last dot
            // is taken.
            typeName = typeName.Split('[')[0];
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            return typeName;
        }

        /// <summary>
        /// アセンブラに登録されている型情報を追加処理
        /// </summary>
        /// <param name="assemblyName">アセンブラ名</param>
        /// <param name="typeNameInGeneric">型名</param>
        /// <param name="genericTypes">ジェネリック型</param>
        private void AppendTypeFromAsseblies(string assemblyName, string typeNameInGeneric, ref System.Collections.Generic.List<Type> genericTypes)
        {
            // Tries the direct lookup first. Otherwise BindToType resolves the name recursively,
            // which can return a placeholder type or throw for an unknown name. If no type
            // results, nothing is added, and the callers' count checks then throw
            // NotSupportedException.
            Type adicttype = FindTypeFromAssemblies(typeNameInGeneric);
            if (adicttype != null)
            {
                genericTypes.Add(adicttype);
                return;
            }

            if (adicttype == null)
            {
                adicttype = this.BindToType(assemblyName, typeNameInGeneric);
                if (adicttype != null)
                {
                    genericTypes.Add(adicttype);
                }
            }

        }

        /// <summary>
        /// ジェネリック型の処理
        /// </summary>
        /// <param name="assemblyName">アセンブラ名</param>
        /// <param name="fullTypeName">型名</param>
        /// <param name="firstType">最初の型かどうか</param>
        /// <param name="genericTypes">ジェネリック型</param>
        private void AppendGenericType(string assemblyName, string fullTypeName, bool firstType, ref System.Collections.Generic.List<Type> genericTypes)
        {
            string exactTypeName;
            if (firstType)
            {
                // Example: "List`1[[System.Int32, System.Private.CoreLib]]" split on '[' gives
                // "List`1", "" and "System.Int32, System.Private.CoreLib]]", so index 2 is the
                // first argument.
                exactTypeName = fullTypeName.Split('[')[2];
                if (exactTypeName.Contains('`'))
                {
                    // A generic argument is taken whole, with its own arguments, and bound by name.
                    int start = fullTypeName.IndexOf("[[") + 2;
                    // Example: for "List`1[[KeyValuePair`2[[A, X],[B, X]], Lib]]", inner is
                    // "KeyValuePair`2[[A, X],[B, X]], Lib". The text up to its last "]]" is the
                    // argument's type name, and the remainder, trimmed of the comma and spaces, is
                    // "Lib", its assembly.
                    string inner = fullTypeName.Substring(start, fullTypeName.LastIndexOf("]]") - start);
                    int end = inner.LastIndexOf("]]") + 2;
                    AppendTypeFromAsseblies(inner.Substring(end).TrimStart(',').Trim(), inner.Substring(0, end), ref genericTypes);
                    return;
                }
            }
            else
            {
                // For "Dictionary`2[[System.Boolean, X],[System.Int32, X]]", index 3 is
                // "System.Int32, X]]", the second argument.
                exactTypeName = fullTypeName.Split('[')[3];
            }
            string typeName = exactTypeName.Split(',')[0];
            // With no assembly name, Type.GetType finds core library types such as System.Int32.
            // Other types are looked up by name in the loaded DLLs next.
            Type adictType = Type.GetType(typeName);
            if (adictType != null)
            {
                genericTypes.Add(adictType);
                return;
            }
            else
            {
                // The assembly name is the text after the first comma, up to the next ']', with
                // its leading space kept.
                string genericassemblyName = exactTypeName.Split(',')[1].Split(']')[0];
                AppendTypeFromAsseblies(genericassemblyName, typeName, ref genericTypes);
            }
        }


        /// <summary>
        /// アセンブラから型情報を探し出す
        /// </summary>
        /// <param name="typeName">型情報</param>
        /// <returns>アセンブラから検索した型情報</returns>
        private Type FindTypeFromAssemblies(string typeName)
        {
            // The cache holds names resolved by the assembly search and the List and Dictionary
            // types built in BindToType.
            if (_cache.ContainsKey(typeName))
            {
                return _cache[typeName];
            }

            // A renamed type's key is replaced by its value before the search, and the result is
            // cached only under the new name.
            if (_legacyAssemlyDictionary.ContainsKey(typeName))
            {
                typeName = _legacyAssemlyDictionary[typeName];
            }

            // Assemblies are searched in load order, so the first DLL that defines the name
            // supplies the type.
            foreach (Assembly assembly in _assemblies)
            {
                Type findingType = assembly.GetType(typeName);
                if (findingType != null)
                {
                    _cache[typeName] = findingType;
                    return findingType;
                }
            }

            // A framework generic over assembly-qualified arguments, such as
            // "System.Collections.Generic.List`1[[A.B, Asm]]", is defined in none of them.
            return Type.GetType(typeName);
        }

        /// <summary>
        /// WelrevelSerializationBinderクラスのインスタンスを初期化します
        /// </summary>
        public WelrevelSerializationBinder()
        {
            _binders = new Dictionary<string, Type>();
            _assemblies = new List<Assembly>();
            _cache = new Dictionary<string, Type>();

            _legacyAssemlyDictionary = new Dictionary<string, string>();
            // The single entry maps a SelectableItem name whose argument is an IElement from one
            // assembly to the same generic over an IElement from another. The key must match the
            // incoming text exactly, spacing included.
            _legacyAssemlyDictionary.Add("DradeVio.Components.Selection.SelectableItem`1[[DradeVio.Welrevel.Elements.IElement, DradeVio.Business.App]],  DradeVio.Components.Legacy", "DradeVio.Components.Selection.SelectableItem`1[[DradeVio.Welrevel.Libs.Infrastructure.Interfaces.IElement,DradeVio.Welrevel.Libraries.Infrastructure]]");
        }
    }
}
