/*
 * Wraps the identifier of instrument measurement data as exactly 16 bytes and rejects null or any
 * other length at construction. The value can be read back as a hyphenated hex string, as a byte
 * copy, or as a version 1 DTO. FromDTO returns null for a null DTO, rebuilds the value from a V1
 * DTO, and throws NotImplementedException for any other version.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 測定器の測定データのUUIDに利用します
    /// </summary>
    public class KmInstrumentDataUuid
    {
        private byte[] _value;

        /// <summary>
        /// For Instrument
        /// </summary>
        /// <param name="uuid"></param>
        public KmInstrumentDataUuid(byte[] uuid)
        {
            if (!IsValidKmInstrumentUUID(uuid))
            {
                throw new WelrevelRuntimeException("The argument [uuid] is invalid");
            }

            // The caller's array is stored without copying, so later changes made through that
            // array show in this value.
            _value = uuid;
        }

        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <returns></returns>
        public string AsString()
        {
            // BitConverter.ToString writes each byte as two hex digits joined by hyphens, so
            // {0x0A, 0xFF} becomes "0A-FF" and 16 bytes give a 47-character string.
            return BitConverter.ToString(_value);
        }

        /// <summary>
        /// バイト型配列に変換する
        /// </summary>
        /// <returns></returns>
        public byte[] AsBytes()
        {
            // A copy is returned so callers cannot modify the stored bytes through the result.
            var ret = new byte[_value.Length];
            Array.Copy(_value, ret, _value.Length);
            return ret;
        }

        private static bool IsValidKmInstrumentUUID(byte[] uuid)
        {
            if(uuid == null)
            {
                return false;
            }

            if(uuid.Length != 16)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DTOから復元
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static KmInstrumentDataUuid FromDTO(IKmInstrumentDataUuidDTO dto)
        {
            if (dto == null)
                return null;

            if (1 == dto.Version)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        private static KmInstrumentDataUuid FromDTO_V1(IKmInstrumentDataUuidDTO dto)
        {
            var tmpDto = dto as KmInstrumentDataUuidDTO_V1;
            if (!(dto is KmInstrumentDataUuidDTO_V1))
            {
                // A DTO that reports Version 1 but is another type throws here instead of
                // returning a default value. The constructor call below checks the length of Value
                // again.
                throw new InvalidReadDataApplicationException("The argument [IKmGpu3UUIDDTO_V1] is invalid", "");
            }

            return new KmInstrumentDataUuid(tmpDto.Value);
        }

        /// <summary>
        /// DTOに変換
        /// </summary>
        /// <returns></returns>
        public IKmInstrumentDataUuidDTO ToDTO()
        {
            // The internal array itself is handed to the DTO.
            return new KmInstrumentDataUuidDTO_V1(this._value);
        }
    }
}
