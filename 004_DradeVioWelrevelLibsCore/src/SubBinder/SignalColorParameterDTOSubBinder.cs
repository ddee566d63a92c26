/*
 * Resolves the serialized type names of parameter signal color DTOs to a concrete class during
 * deserialization. It accepts only names from the assembly set in the constructor and reduces the
 * full type name to its class part. It then maps that part to SignalColorParameterDTO_V1, or, for
 * any other name starting with the base name, to SignalColorParameterDTO_V2.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.SubBinder
{
    /// <summary>
    /// パラメータ信号色DTO用SubBinder
    /// </summary>
    /// <remarks>
    /// パラメータ信号色は信号色の特例。直打ちパラメータ入力に使用される。<br/>
    /// 特に形式を持たないのでバージョンの区別が難しく、siga版から移行する時にはバージョン識別できません。<br/>
    /// それを緩和する為用意したのが,本SubBinderです。
    /// </remarks>
    public class SignalColorParameterDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string _assemblyName;

        /// <summary>
        /// パラメータ色データ専用クラスのタイプ名
        /// </summary>
        public string BaseTypeName { get { return "SignalColorParameterDTO"; } }

        /// <summary>
        /// タイプ名から対応したタイプのアセンブリを解決
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">タイプフルネーム</param>
        /// <param name="t">タイプ</param>
        /// <returns>解決出来たらtrue</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // t stays null whenever false is returned.
            t = null;

            // 全く対応しないアセンブリ名の場合
            if (assemblyName != _assemblyName)
            {
                return false;
            }
            // For "A.B+SignalColorParameterDTO_V1" the part after '+' is kept; for
            // "A.B.SignalColorParameterDTO" the part after the last dot is kept.
            string className = typeFullName;

            // FQ名（+ name）なら
            if (className.Contains('+'))
            {
                // +を境に分離して後ろ（データ部分）だけにする
                className = className.Split('+')[1];
            }
            // FQ名（. name)なら
            else
            {
                // .を境に分離して最後（データ部分）だけにする
                className = className.Split('.').Last();
            }
            // 対応するパラメータ信号色クラスでない
            if (!className.StartsWith(this.BaseTypeName))
            {
                return false;
            }

            // バージョンで書き分け
            if (className == nameof(SignalColorParameterDTO_V1))
            {
                t = typeof(SignalColorParameterDTO_V1);
                return true;
            }
            // Any other matching name, such as "SignalColorParameterDTO" with no suffix, resolves
            // to version 2.
            t = typeof(SignalColorParameterDTO_V2);
            return true;
        }

        /// <summary>
        /// c'tor
        /// </summary>
        public SignalColorParameterDTOSubBinder()
        {
            // Only this exact assembly name matches; a name with a version or culture appended
            // fails the comparison.
            _assemblyName = "DradeVio.Welrevel.Libs.Core";
        }
    }
}
