/*
 * Keeps the list of registered instrument settings tied to one file path, loading it from JSON
 * through versioned DTOs and writing it back with a rollback checkpoint. Load deserializes the
 * file when it exists, and FromDTO dispatches on the collection version before converting each
 * item. The constructor and every Save refresh a checkpoint DTO of the current list, and Rollback
 * rebuilds the list from that checkpoint. Update only swaps the list in memory, so changes reach
 * disk only through a later Save.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.DTO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public class InstrumentCommunicationSettingCollection
    {
        #region Constructor

        /// <summary>
        /// Resolved once, when the type is first used; an empty or null filePath passed to the
        /// constructor, Load or IsExistFile falls back to it.
        /// </summary>
        private static readonly string _defaultFilePath = WelrevelConfigFilepath.GetQcAppFilepath(WelrevelFilename.InstrumentSettingFilename, false);

        public InstrumentCommunicationSettingCollection(IEnumerable<InstrumentCommunicationSetting> communications, string filePath = "")
        {
            this.CommunicationSettingList = communications;
            _filePath = string.IsNullOrEmpty(filePath) ? _defaultFilePath : filePath;
            // The checkpoint is taken from the list as passed in, so a failing first Save restores
            // this starting list.
            CreateCheckpoint();
        }
        #endregion

        #region Properties

        /// <summary>
        /// 通信設定
        /// </summary>
        public IEnumerable<InstrumentCommunicationSetting> CommunicationSettingList { get; private set; }
        #endregion Properties

        #region FUNCTION

        public static InstrumentCommunicationSettingCollection Load(string filePath = "")
        {
            string fp = string.IsNullOrEmpty(filePath) ? _defaultFilePath : filePath;
            // A missing file is not an error: an empty collection bound to the same path is
            // returned, and nothing is written until Save.
            if (File.Exists(fp))
            {
                var deserializer = new JsonSerializer<IInstrumentCommunicationSettingCollectionDTO>();
                var reader = new WelrevelDataFileReader();
                string sta = reader.Read(fp, false, false);
                // If deserialization yields null, FromDTO throws
                // InvalidReadDataApplicationException.
                var dto = deserializer.Deserialize(sta);

                return FromDTO(dto, fp);
            }

            return new InstrumentCommunicationSettingCollection(new List<InstrumentCommunicationSetting>(), fp);
        }

        public static bool IsExistFile(string filePath = "")
        {
            string fp = string.IsNullOrEmpty(filePath) ? _defaultFilePath : filePath;
            return File.Exists(fp);
        }

        /// <summary>
        /// DTOからの逆変換
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static InstrumentCommunicationSettingCollection FromDTO(IInstrumentCommunicationSettingCollectionDTO dto, string filePath)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("", "");
            }

            // Only collection version 1 is read; any other version throws NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, filePath);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// DTO作成
        /// </summary>
        /// <returns></returns>
        public IInstrumentCommunicationSettingCollectionDTO ToDTO()
        {
            // Each item goes through its own ToDTO, so the items are stored in the version-2 item
            // shape inside the version-1 collection DTO.
            return new InstrumentCommunicationSettingCollectionDTO_V1(
                this.CommunicationSettingList.Select(x => x.ToDTO()));
        }

        /// <summary>
        /// 新しい設定で通信設定を更新する
        /// </summary>
        /// <param name="newsettings"></param>
        public void Update(IEnumerable<InstrumentCommunicationSetting> newsettings)
        {
            // Only replaces the reference and leaves the checkpoint as it was, so a failing Save
            // rolls back to the list from the last construction or Save.
            this.CommunicationSettingList = newsettings;
        }

        public void Save()
        {
            // Only WelrevelRuntimeException causes a rollback. Any other exception leaves the new
            // list in place.
            try
            {
                var serializer = new JsonSerializer<IInstrumentCommunicationSettingCollectionDTO>();
                var dto = ToDTO();
                string sta = serializer.Serialize(dto);
                var writer = new WelrevelDataFileWriter();
                // After a successful write, the finally block makes the list just saved the new
                // checkpoint.
                writer.Write(_filePath, sta, false);

            }
            catch (WelrevelRuntimeException)
            {
                // ロールバック
                Rollback();
                // Rethrown after the list is restored, so callers still see the failure; the
                // finally block then takes a checkpoint of the restored list, which leaves the
                // checkpoint unchanged.
                throw;
            }
            finally
            {
                // ロールバックポイント作成
                CreateCheckpoint();
            }
        }


        private static InstrumentCommunicationSettingCollection FromDTO_V1(IInstrumentCommunicationSettingCollectionDTO dto, string filePath)
        {
            var f = dto as InstrumentCommunicationSettingCollectionDTO_V1;
            if (f != null)
            {
                // The items are converted once, when the file is loaded, so a bad item record
                // throws during Load and later changes to the items are kept.
                return new InstrumentCommunicationSettingCollection(
                    f.InstrumentCommunicationSettingList.Select(i => InstrumentCommunicationSetting.FromDTO(i)).ToList(), filePath);
            }
            else
            {
                throw new InvalidReadDataApplicationException("", "");
            }
        }

        private void Rollback()
        {
            // Builds fresh item objects from the checkpoint DTO, so item objects held from before
            // the rollback are no longer in the list.
            this.CommunicationSettingList = FromDTO(_checkpoint, _filePath).CommunicationSettingList;
        }

        private void CreateCheckpoint()
        {
            // Called from the constructor and after every Save attempt; it is the only place
            // _checkpoint is assigned.
            this._checkpoint = ToDTO();
        }

        private string _filePath;
        private IInstrumentCommunicationSettingCollectionDTO _checkpoint;
        #endregion FUNCTION

    }
}
