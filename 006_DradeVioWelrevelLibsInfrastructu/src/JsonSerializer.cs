/*
 * Wraps a pluggable serializer for types marked IWelrevelSerializable, using the Json.NET
 * implementation by default, and passes Serialize and Deserialize straight through to it.
 * Deserialize turns one failure into a soft result: when Json.NET reports that no valid serialized
 * class was found, the caller gets default(T) instead of an exception.
 */
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Jsonシリアライザ
    /// </summary>
    /// <typeparam name="T">IWelrevelSerializableインタフェースを持つ型</typeparam>
    public class JsonSerializer<T> where T : IWelrevelSerializable
    {

        private IWelrevelSerializer<T> _serializer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonSerializer()
        {
            _serializer = new JsonSerializerUsingJsonNet<T>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serializer">シリアライザインタフェースを実現するシリアライザ</param>
        public JsonSerializer(IWelrevelSerializer<T> serializer)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// シリアライズ
        /// </summary>
        /// <param name="obj">Tクラスインタンスを指定</param>
        /// <returns>シリアライズされた文字列</returns>
        public string Serialize(T obj)
        {
            return _serializer.Serialize(obj);
        }

        /// <summary>
        /// デシリアライズ
        /// </summary>
        /// <param name="desirialized">シリアライズされた文字列</param>
        /// <returns>Tクラスインスタンス</returns>
        public T Deserialize(string desirialized)
        {
            try
            {
                return _serializer.Deserialize(desirialized);
            }
            catch (Newtonsoft.Json.JsonSerializationException ex)
            {
                // Only this inner cause is absorbed, which gives null for reference types; any
                // other serialization error is rethrown by the bare throw, keeping its original
                // stack trace.
                if (ex.InnerException is ValidSerializedClassNotFoundException)
                {
                    return default(T);
                }
                throw;
            }
        }

    }
}
