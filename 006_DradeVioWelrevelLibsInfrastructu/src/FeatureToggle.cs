/*
 * Holds named on/off switches in a private dictionary and round-trips them as JSON: FromFile
 * builds an instance from a file, Set, Contains and IsEnabled change and read entries, and
 * WriteToFile saves the whole set. Items is the same dictionary seen read-only, so later Set calls
 * show through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    [DataContract]
    public class FeatureToggle
    {
        /// <summary>
        /// Stored under the JSON name Values, which DataContractJsonSerializer writes as an array
        /// of Key/Value objects.
        /// </summary>
        [DataMember(Name = "Values")]
        private Dictionary<string, bool> _featureToggle;

        public FeatureToggle()
        {
            _featureToggle = new Dictionary<string, bool>();
        }

        public IReadOnlyDictionary<string, bool> Items
        {
            get { return _featureToggle; }
        }

        public static FeatureToggle FromFile(string path)
        {
            using (FileStream f = File.OpenRead(path))
            {
                var d = new DataContractJsonSerializer(typeof(FeatureToggle));
                var test = d.ReadObject(f) as FeatureToggle;
                // A JSON null document yields null here, and that case becomes
                // NotSupportedException.
                if (test == null)
                {
                    throw new NotSupportedException("無効な機能トグルファイルです");
                }

                return test;
            }
        }

        public void WriteToFile(string path)
        {
            using (FileStream f = File.Open(path, FileMode.Create))
            {
                var d = new DataContractJsonSerializer(typeof(FeatureToggle));
                d.WriteObject(f, this);
            }
        }

        public bool Contains(string key)
        {
            return _featureToggle.ContainsKey(key);
        }

        public void Set(string key, bool value)
        {
            _featureToggle[key] = value;
        }

        public bool IsEnabled(string key)
        {
            var result = false;

            // Absent keys read as false; Contains tells them apart from keys that were set to
            // false.
            if (_featureToggle.TryGetValue(key, out result))
            {
                return result;
            }

            return false;
        }
    }
}
