/*
 * Pairs a device model with a serial and converts that pair to and from a versioned DTO. FromDTO
 * checks the DTO's version and hands it to a version-specific reader, while ToDTO always writes
 * the version 1 form. Equality and hashing compare the underlying Value of both the model and the
 * serial, not object references.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// デバイス情報を示すクラス
    /// </summary>
    public class DeviceIdentifier
    {
        private readonly DeviceModel deviceModel;
        /// <summary>
        /// デバイスモデル名
        /// </summary>
        public DeviceModel DeviceModel { get { return deviceModel; } }
        private readonly DeviceSerial deviceSerial;
        /// <summary>
        /// デバイスシリアル
        /// </summary>
        public DeviceSerial DeviceSerial { get { return deviceSerial; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model">デバイスモデル</param>
        /// <param name="serial">シリアル</param>
        public DeviceIdentifier(DeviceModel model, DeviceSerial serial)
        {
            deviceModel = model;
            deviceSerial = serial;
        }

        /// <summary>
        /// DTOからデバイス識別子オブジェクトを生成する
        /// </summary>
        /// <param name="dto">デバイス識別子DTO</param>
        /// <returns>デバイス識別子オブジェクト</returns>
        public static DeviceIdentifier FromDTO(IDeviceIdentifilerDTO dto)
        {
            // A missing DTO is reported as a read-data error rather than surfacing later as a
            // NullReferenceException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("Deserialize DeviceIdentifier", "DTO is null");
            }

            // Only version 1 is recognised, and any other version number falls through to the
            // unsupported-version exception.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new InvalidReadDataApplicationException("Deserialize DeviceIdentifier", "Unsupported DTO version");
        }

        /// <summary>
        /// デバイス識別子オブジェクトをDTOに変換する
        /// </summary>
        /// <returns>デバイス識別子DTO</returns>
        public IDeviceIdentifilerDTO ToDTO()
        {
            // Always produces a version 1 DTO, so a round trip through FromDTO takes the version 1
            // path.
            return new DeviceIdentifierDTO_V1(this.DeviceModel.ToDTO(), this.DeviceSerial.ToDTO());
        }

        private static DeviceIdentifier FromDTO_V1(IDeviceIdentifilerDTO dto)
        {
            // If a DTO reports version 1 but is a different concrete type, the cast yields null
            // and the same "DTO is null" error is thrown.
            DeviceIdentifierDTO_V1 d = dto as DeviceIdentifierDTO_V1;
            if (d == null)
            {
                throw new InvalidReadDataApplicationException("Deserialize DeviceIdentifier", "DTO is null");
            }

            return new DeviceIdentifier(DeviceModel.FromDTO(d.DeviceModel), DeviceSerial.FromDTO(d.DeviceSerial));
        }

        /// <summary>
        /// デバイス識別子が等しいか判定する
        /// </summary>
        /// <param name="model">デバイスモデル</param>
        /// <param name="serial">デバイスシリアル</param>
        /// <returns>等しいか（デバイスモデル、デバイスシリアルとも等しければtrue）</returns>
        public bool IsSame(DeviceModel model, DeviceSerial serial)
        {
            // Both arguments must be non-null because their Value is read directly.
            return this.DeviceModel.Value == model.Value &&
                this.DeviceSerial.Value == serial.Value;
        }

        public override bool Equals(object obj)
        {
            DeviceIdentifier id = obj as DeviceIdentifier;
            if (id == null)
            {
                return false;
            }

            // Two separate instances built from the same DTO compare equal here.
            return this.DeviceModel.Value == id.DeviceModel.Value &&
                this.DeviceSerial.Value == id.DeviceSerial.Value;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiply-add wrap instead of throwing in a checked build,
                // e.g. hashes 2 and 5 give 2*31+5 = 67.
                return HashOf(this.DeviceModel.Value) * 31 + HashOf(this.DeviceSerial.Value);
            }
        }

        private static int HashOf<T>(T value)
        {
            // A null Value hashes to 0 instead of throwing.
            return value == null ? 0 : value.GetHashCode();
        }
    }// end of DeviceIdentifier
}// end of namespace
