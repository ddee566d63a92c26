namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// シリアライズ可能なDTOのインタフェース
    /// </summary>
    public interface IWelrevelSerializable
    {
        /// <summary>
        /// バージョン番号
        /// </summary>
        int Version { get; }
    }

    /// <summary>
    /// シリアライザインタフェース
    /// </summary>
    /// <typeparam name="T">IWelrevelSerializableインタフェースを持つ型</typeparam>
    public interface IWelrevelSerializer<T> where T : IWelrevelSerializable
    {
        /// <summary>
        /// シリアライズ
        /// </summary>
        string Serialize(T obj);

        /// <summary>
        /// デシリアライズ
        /// </summary>
        T Deserialize(string serializedString);
    }

    /// <summary>
    /// 逆シリアル化時の型変換サブアセンブラ
    /// </summary>
    public interface IWelrevelSerializationSubBinder
    {
        /// <summary>
        /// バージョン部分を除いた型名
        /// </summary>
        string BaseTypeName { get; }

        /// <summary>
        /// 保存された型名を現在の型へ変換する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeName">型名</param>
        /// <param name="type">変換先の型</param>
        /// <returns>変換できた場合はtrue</returns>
        bool TryBindToType(string assemblyName, string typeName, out System.Type type);
    }

    /// <summary>
    /// DataGUIDのDTOインタフェース
    /// </summary>
    public interface IDataGUIDDTO : IWelrevelSerializable
    {
    }

    /// <summary>
    /// ディープコピー可能なインタフェース
    /// </summary>
    /// <typeparam name="T">コピーの型</typeparam>
    public interface IDeepCloneable<T>
    {
        /// <summary>
        /// ディープコピーする
        /// </summary>
        T DeepClone();
    }
}
