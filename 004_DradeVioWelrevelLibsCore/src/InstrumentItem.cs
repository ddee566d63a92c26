/*
 * Represents one instrument, identified only by its name, and converts it to and from a version 1
 * DTO. FromDTO rejects null, dispatches on the DTO's Version, and the V1 path insists on the
 * concrete InstrumentItemDTO_V1 class. ToDTO always emits that class, so items written here read
 * back unchanged.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Threading;

namespace DradeVio.Welrevel.Libs.Core
{
    [ExcludeFromCodeCoverage]
    public class InstrumentItem
    {

        public InstrumentItem(string instrumentName)
        {

            _instrumentName = instrumentName;
        }

        /// <summary>
        /// キー
        /// </summary>
        public string Key
        {
            // Key is the instrument name itself, so two items with the same name share a key.
            get
            {
                return InstrumentName;
            }
        }

        private readonly string _instrumentName;
        /// <summary>
        /// Instrument name
        /// </summary>
        public string InstrumentName
        {
            get
            {
                return _instrumentName;
            }
        }


        #region DTO Convert

        /// <summary>
        /// DTOをInstrumentItemクラスに変換する。(Versionによって条件分岐)
        /// </summary>
        /// <exception cref="DradeVio.Welrevel.Libs.Infrastructure.InvalidReadDataApplicationException">Thorow exception if dto is null.</exception>
        public static InstrumentItem FromDTO(IInstrumentItemDTO dto)
        {

            // 引数チェック
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.E001, "");
            }

            // Only version 1 is readable. Any other number throws NotImplementedException instead
            // of guessing at a layout.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                // 当クラスは既に公開されているため、安易にクラス変更が行なえない。互換性は可能であればサポートするべき。
                // 明示的なバージョンチェックを行なう。
                throw new NotImplementedException();
            }
        }
        /// <summary>
        /// DTOをInstrumentItemクラスに変換する(version1)
        /// </summary>
        /// <exception cref="DradeVio.Welrevel.Libs.Infrastructure.InvalidReadDataApplicationException"></exception>
        private static InstrumentItem FromDTO_V1(IInstrumentItemDTO dto)
        {

            // インスタンス化
            InstrumentItemDTO_V1 idto = dto as InstrumentItemDTO_V1;
            // The type check guards the cast above. Without it, a version-1 DTO of another class
            // would leave idto null and fail with a NullReferenceException on the next line.
            if (!(dto is InstrumentItemDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.Error001, "");
            }
            // The name is taken as is; a null name is not rejected.
            return new InstrumentItem(idto.InstrumentName);
        }
        /// <summary>
        /// Dtoを生成する
        /// </summary>
        public IInstrumentItemDTO ToDTO()
        {
            return new InstrumentItemDTO_V1(InstrumentName);
        }

        #endregion
    }
}
