/*
 * Provides JSON text serialization on Json.NET. JsonSerializerUsingJsonNet builds one settings
 * object in its constructor and reuses it for every Serialize and Deserialize call, embedding type
 * names so derived types round-trip, optionally through the shared Welrevel binder.
 * BitmapConverter is a Json.NET converter that stores a Bitmap as a Base64 JPEG string and
 * rebuilds a Bitmap from such a string on read.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Newtonsoft.Json;


namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Bitmapイメージシリアライザ
    /// </summary>
    public class BitmapConverter : JsonConverter
    {

        /// <summary>
        /// 指定したタイプの変換可能かどうか(Bitmap)
        /// </summary>
        /// <param name="objectType">タイプ</param>
        /// <returns>可能であればTrue、不可であればFalse</returns>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Bitmap);
        }

        /// <summary>
        /// Jsonデシリアライザ
        /// </summary>
        /// <param name="reader">Jsonリーダ</param>
        /// <param name="objectType">タイプ</param>
        /// <param name="existingValue">プロパティ</param>
        /// <param name="serializer">Jsonシリアライザ</param>
        /// <returns>デシリアライズされたBitmapイメージクラスオブジェクト</returns>
        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            Bitmap bitmap = null;
            if (reader.TokenType == JsonToken.String)
            {
                using (var ms = new MemoryStream(Convert.FromBase64String(reader.Value.ToString())))
                using (var image = new Bitmap(ms))
                {
                    var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, image.PixelFormat);
                    bitmap = new Bitmap(image.Width, image.Height, data.Stride, image.PixelFormat, data.Scan0);
                    image.UnlockBits(data);
                    using (bitmap)
                    {
                        // The copy gives the result its own pixel memory, because the bitmap built
                        // over Scan0 only borrows the decoded image's buffer, and that buffer goes
                        // away when image and the stream are disposed at the end of these using
                        // blocks.
                        return new Bitmap(bitmap);   // date.Scan0で関連付けられたBitmapはnewしなおさないとどっからか叩かれて落ちるっぽいので苦肉のコピー
                    }
                }
            }
            else
            {
                // Any token that is not a string, such as a JSON null, yields null.
                return null;
            }
        }

        /// <summary>
        /// Jsonシリアライザ
        /// </summary>
        /// <param name="writer">Jsonライタ</param>
        /// <param name="value">シリアライズするオブジェクト</param>
        /// <param name="serializer">Jsonシリアライザ</param>
        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            if (value is Bitmap)
            {
                using (Bitmap image = new Bitmap((Bitmap)value))
                using (var stream = new MemoryStream())
                {
                    // JPEG is lossy and has no alpha channel, so a read-back image can differ in
                    // pixel values and loses transparency.
                    image.Save(stream, ImageFormat.Jpeg);
                    String imgstring = Convert.ToBase64String(stream.ToArray());
                    writer.WriteValue(imgstring);
                }
            }
        }
    }

    /// <summary>
    /// @Jsonシリアライザ
    /// </summary>
    /// <typeparam name="T">IWelrevelSerializableインタフェースを持つ型</typeparam>
    public class JsonSerializerUsingJsonNet<T> : IWelrevelSerializer<T> where T : IWelrevelSerializable
    {
        private JsonSerializerSettings _settings;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="needBinder">ISerializationBinderを実現するクラスをシリアライザの動作に加える場合はTrue、加えない場合はFalse</param>
        public JsonSerializerUsingJsonNet(bool needBinder = true)
        {
            _settings = new JsonSerializerSettings();
            // All writes a $type entry for every object and collection, so T can be a base type or
            // interface and the concrete type is restored on read.
            _settings.TypeNameHandling = TypeNameHandling.All;
            // Replace makes Json.NET create fresh objects and collections instead of adding to
            // ones a constructor already filled, so default list items are not duplicated on each
            // load.
            _settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
            // Null members are left out of the output, and JSON nulls are skipped on read so
            // constructor defaults stay in place.
            _settings.NullValueHandling = NullValueHandling.Ignore;
            if (needBinder)
            {
                // The binder is what Json.NET consults to map $type names to types; passing false
                // leaves Json.NET's default type resolution in effect.
                _settings.SerializationBinder = WelrevelSerializationBinder.GetDefault();
            }
            _settings.Error = (s, args) =>
            {
            };
        }

        /// <summary>
        /// シリアライズ
        /// </summary>
        /// <param name="obj">Tクラスインスタンスを指定</param>
        /// <returns>シリアライズされた文字列</returns>
        public string Serialize(T obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj, Formatting.Indented, _settings);
        }


        /// <summary>
        /// デシリアライズ
        /// </summary>
        /// <param name="serializedString">シリアライズされた文字列</param>
        /// <returns>Tクラスインスタンス</returns>
        public T Deserialize(string serializedString)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(serializedString, this._settings);
        }

    }
}
