/*
 * Holds a list of instrument entries that UI bindings can observe, and converts the whole list to
 * and from its versioned DTO form by delegating each entry to InstrumentItem's own conversion.
 * Reading checks for null, then version 1, then the concrete V1 class. Writing always produces a
 * V1 DTO, so a write followed by a read gives back the same names in the same order.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Threading;

namespace DradeVio.Welrevel.Libs.Core
{
    [ExcludeFromCodeCoverage]
    public class InstrumentCollection : BindableBase
    {
        private ObservableCollection<InstrumentItem> _items;
        public InstrumentCollection(IEnumerable<InstrumentItem> arg)
        {
            // The constructor copies the given sequence into a new observable collection, so later
            // changes to the argument are not reflected. A null argument makes
            // ObservableCollection throw ArgumentNullException.
            _items = new ObservableCollection<InstrumentItem>(arg);
        }

        public ObservableCollection<InstrumentItem> Items
        {
            get { return _items; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Indexerでアイテムを取得する
        /// </summary>
        public InstrumentItem this[int index]
        {
            get { return _items[index]; }
        }

        #region DTO Convert

        /// <summary>
        /// DTO readモデルをインスタンス化して返す。
        /// </summary>
        /// <exception cref="DradeVio.Welrevel.Libs.Infrastructure.InvalidReadDataApplicationException">Thorow exception if dto is null.</exception>
        public static InstrumentCollection FromDTO(IInstrumentCollectionDTO dto)
        {

            // 引数チェック
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.E001, "");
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

        public bool Contains(string instrumentName)
        {
            // Matches by exact, case-sensitive string equality on InstrumentName. Duplicates are
            // not prevented, so this only reports whether at least one entry has the name.
            return _items.Where(i => i.InstrumentName == instrumentName).Any();
        }

        /// <summary>
        /// DTOをInstrumentCollectionクラスに変換する(version1)
        /// </summary>
        /// <exception cref="DradeVio.Welrevel.Libs.Infrastructure.InvalidReadDataApplicationException"></exception>
        private static InstrumentCollection FromDTO_V1(IInstrumentCollectionDTO dto)
        {

            // インスタンス化
            InstrumentCollectionDTO_V1 idto = dto as InstrumentCollectionDTO_V1;
            // A DTO that claims version 1 but is of another class is rejected with Error001 rather
            // than converted.
            if (!(dto is InstrumentCollectionDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.Error001, "");
            }

            List<InstrumentItem> items = new List<InstrumentItem>();
            // Items are converted in DTO order. A null entry makes InstrumentItem.FromDTO throw,
            // which aborts the whole read.
            foreach (var i in idto.Items)
            {
                items.Add(InstrumentItem.FromDTO(i));
            }
            return new InstrumentCollection(items);
        }
        /// <summary>
        /// Dtoを生成する
        /// </summary>
        public IInstrumentCollectionDTO ToDTO()
        {
            List<IInstrumentItemDTO> items = new List<IInstrumentItemDTO>();
            foreach (var i in _items)
            {
                items.Add(i.ToDTO());
            }
            return new InstrumentCollectionDTO_V1(items);
        }

        #endregion
    }
}
