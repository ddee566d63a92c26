/*
 * Identifies one piece of measured data by a key of one of two kinds: a random Guid from Generate,
 * or bytes the instrument supplies, wrapped by FromInstrument. The private constructor checks that
 * the type, the Guid and the instrument key agree, and each factory and FromDTO pass through it.
 * ToDTO and FromDTO carry all three fields through a version 1 DTO. ToString, AsString and AsBytes
 * choose the Guid or the instrument key by Type, and the None type gives fixed empty output.
 */
using System;

using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// メジャーデータのユニークキーを生成するためのオブジェクト
    /// </summary>
    public class MeasuredDataUUID
    {
        /// <summary>
        /// Holds type None, an empty Guid and no instrument key, the one combination that passes
        /// the constructor check with the type set to None.
        /// </summary>
        public static readonly MeasuredDataUUID Invalid = new MeasuredDataUUID(MeasuredDataUuidType.None, Guid.Empty, null);

        /// <summary>
        /// インスタンスから与えられるIDを基に<see cref="MeasuredDataUUID"/>を生成します。
        /// このユニークキーはその時取得したデータのみを対象にユニークになっていることに注意してください。
        /// 別のデバイスから取得したデータや時間の異なるデータでもユニークキーが重複する可能性があります。
        /// </summary>
        /// <param name="idFromInstrument"></param>
        /// <returns></returns>
        public static MeasuredDataUUID FromInstrument(byte[] idFromInstrument)
        {
            // The Guid stays empty, so the key's bytes come only from the instrument wrapper.
            return new MeasuredDataUUID(MeasuredDataUuidType.KmInstrument, Guid.Empty, new KmInstrumentDataUuid(idFromInstrument));
        }

        /// <summary>
        /// <see cref="Guid"/>を使用して<see cref="MeasuredDataUUID"/>を作成します。
        /// </summary>
        /// <returns></returns>
        public static MeasuredDataUUID Generate()
        {
            return new MeasuredDataUUID(MeasuredDataUuidType.GUID, Guid.NewGuid(), null);
        }

        private MeasuredDataUUID(MeasuredDataUuidType type, Guid guid, KmInstrumentDataUuid kmUuid)
        {
            // A three-way XOR is true when an odd number of its terms hold. Each factory makes
            // exactly one term true, for example Generate with type GUID and a new non-empty Guid
            // gives false ^ true ^ false.
            WelrevelAssert.Assert(type == MeasuredDataUuidType.None ^ guid != Guid.Empty ^ kmUuid != null, "Argument check failed : MeasuredDataUUID (Create instance)");
            _type = type;
            _guid = guid;
            _kmUuid = kmUuid;
        }

        public MeasuredDataUuidType Type => _type;

        private MeasuredDataUuidType _type;
        private Guid _guid;
        private KmInstrumentDataUuid _kmUuid;

        /// <summary>
        /// False only for the None type, which is what Invalid carries.
        /// </summary>
        public bool IsValid => Type != MeasuredDataUuidType.None;

        /// <summary>
        /// Version1のDTOから<see cref="MeasuredDataUUID"/>を作成します。
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static MeasuredDataUUID FromDTO(IMeasuredDataUUIDDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("dto is null");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static MeasuredDataUUID FromDTO_V1(IMeasuredDataUUIDDTO dto)
        {
            var dtoV1 = dto as MeasuredDataUUIDDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException("Data is broken!");
            }
            // The values read back still go through the constructor check, so a DTO whose type,
            // Guid and instrument key disagree fails there.
            var kmUuid = KmInstrumentDataUuid.FromDTO(dtoV1.KmUuid);
            return new MeasuredDataUUID(dtoV1.Type, dtoV1.Guid, kmUuid);
        }

        /// <summary>
        /// このインスタンスのDTOを返します。
        /// </summary>
        /// <returns></returns>
        public IMeasuredDataUUIDDTO ToDTO()
        {
            // GUID and None keys have no instrument key, and they store null in the DTO.
            IKmInstrumentDataUuidDTO kmUuid = _kmUuid == null ? null : _kmUuid.ToDTO();
            return new MeasuredDataUUIDDTO_V1(Type, kmUuid, _guid);
        }

        /// <summary>
        /// ユニークキーをStringとして返します
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (Type == MeasuredDataUuidType.None)
            {
                return "None";
            }
            // Any type other than None or GUID reads the instrument key.
            var idStr = Type == MeasuredDataUuidType.GUID ? _guid.ToString() : _kmUuid.ToString();
            return $"Type = {Type.ToString()}, Id = {idStr}";
        }
        /// <summary>
        /// ユニークキーをStringとして返します
        /// </summary>
        public string AsString()
        {
            if (Type == MeasuredDataUuidType.None)
            {
                return string.Empty;
            }
            // Gives upper-case hex with no dashes, for example bytes 0x0A, 0xFF become "0AFF". For
            // GUID keys the bytes come in ToByteArray order, so this text differs from
            // Guid.ToString.
            return BitConverter.ToString(AsBytes()).Replace("-", string.Empty);
        }

        /// <summary>
        /// ユニークキーをバイト配列として返します
        /// </summary>
        /// <returns></returns>
        public byte[] AsBytes()
        {
            if (Type == MeasuredDataUuidType.None)
            {
                // None gives an empty array, and AsString gives an empty string for it.
                return new byte[] { };
            }

            return Type == MeasuredDataUuidType.GUID ? _guid.ToByteArray() : _kmUuid.AsBytes();
        }
    }
}
