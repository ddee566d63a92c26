/*
 * Serializes and deserializes one IWelrevelSerializable type through a JSON.NET-based library
 * serializer, turning one specific deserialization failure into a default result.
 */
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.NewCMSA.Core.utils
{
    public class CMSAJsonSerializer<T> where T : DradeVio.Welrevel.Libs.Infrastructure.IWelrevelSerializable
    {
        private IWelrevelSerializer<T> _serializer;

        public CMSAJsonSerializer()
        {
            _serializer = new JsonSerializerUsingJsonNet<T>(false);
        }

        public string Serialize(T obj)
        {
            return _serializer.Serialize(obj);
        }

        public T Deserialize(string serialized)
        {
            try
            {
                return _serializer.Deserialize(serialized);

            }
            catch (JsonSerializationException ex)
            {
                // When the JSON.NET failure wraps ValidSerializedClassNotFoundException, the call
                // returns default(T) instead of throwing; for a reference type that is null, so
                // callers must check for it.
                if (ex.InnerException is ValidSerializedClassNotFoundException)
                {
                    return default(T);
                }
                // Any other serialization error is rethrown with its original stack trace.
                throw;
            }


        }
    }
}
