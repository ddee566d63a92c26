/*
 * Describes a signal-color parameter file: its parameter collection, index name, observer,
 * illuminant, stored parameter count and an optional GUID. FromDTO reads version 1 or 2 and
 * rebuilds each parameter through SignalColorParameter.FromDTO. ToDTO always writes version 2. The
 * stored count is taken as given and is matched to the collection only when UpdateNumOfPoints is
 * called.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
    public class SignalColorFileInfo
    {
        /// <summary>
        /// Fixed at construction; the count in _numOfParameter is kept separately and is not
        /// derived from this collection.
        /// </summary>
        private readonly SignalColorParameterCollection _signalColorParameterCollection;
        private readonly string _indexName;
        private IlluminantEnum   _illuminantEnum;
        private ObserverEnum _observerEnum;
        private int _numOfParameter;
        /// <summary>
        /// Null when not supplied, as for every object read from a version-1 DTO.
        /// </summary>
        private string _guid;

        /// <summary>
        /// numOfParameter is stored as given and is not checked against the collection size.
        /// </summary>
        public SignalColorFileInfo(SignalColorParameterCollection signalColorParameter, string indexName, ObserverEnum observer, IlluminantEnum illuminant,  int numOfParameter,string guid=null)
        {
            _signalColorParameterCollection = signalColorParameter;
            _indexName = indexName;
            NumOfParameter = numOfParameter;
            ObserverEnum = observer;
            IlluminantEnum = illuminant;
            GUID = guid;
        }

        /// <summary>
        /// 解析対象彩度パラメーターコレクション
        /// </summary>
        public SignalColorParameterCollection SignalColorParameterCollection
        {
            get { return _signalColorParameterCollection; }
        }

        /// <summary>
        /// 指標名
        /// </summary>
        public string IndexName
        {
            get { return _indexName; }
        }
        /// <summary>
        /// 光源データ
        /// </summary>
        public IlluminantEnum IlluminantEnum
        {
            get { return _illuminantEnum; }
            set { _illuminantEnum = value; }
        }
        /// <summary>
        /// 視野データ
        /// </summary>
        public ObserverEnum ObserverEnum
        {
            get { return _observerEnum; }
            set { _observerEnum = value; }
        }

        /// <summary>
        /// 解析対象彩度パラメーター数
        /// </summary>
        public int NumOfParameter
        {
            get { return _numOfParameter; }
            private set { _numOfParameter = value; }
        }
        public string GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Dispatches by version; versions other than 1 and 2 throw NotImplementedException.
        /// </summary>
        public static SignalColorFileInfo FromDTO(ISignalColorFileInfoDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("Invalid DTO <null>", "");
            }
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }

        }
        private static SignalColorFileInfo FromDTO_V1(ISignalColorFileInfoDTO dto)
        {
            var dto_V1 = dto as SignalColorFileInfoDTO_V1;
            var parameterList = new List<SignalColorParameter>();

            if (dto_V1 == null)
            {
                throw new InvalidReadDataApplicationException("Invalid SignalColorFileInfoDTO_V1", "");
            }

            // Only a version-1 collection DTO is read; any other collection DTO, or null, leaves
            // the parameter list empty rather than throwing.
            var tempSignalColorParameterCollection = dto_V1.SignalColorParameterCollection as SignalColorParameterCollectionDTO_V1;
            if (tempSignalColorParameterCollection != null)
            {
                foreach (var tempData in tempSignalColorParameterCollection.SignalColorParameters)
                {
                    var temp = SignalColorParameter.FromDTO(tempData);
                    parameterList.Add(temp);
                }
            }

            // The DTO's FileName becomes IndexName, and no GUID is passed, so GUID stays null.
            return new SignalColorFileInfo(
                new SignalColorParameterCollection(parameterList),
                dto_V1.FileName,
                dto_V1.Observer,
                dto_V1.Illuminant,
                dto_V1.NumOfParameter);
        }

        private static SignalColorFileInfo FromDTO_V2(ISignalColorFileInfoDTO dto)
        {
            var dto_V2 = dto as SignalColorFileInfoDTO_V2;
            var parameterList = new List<SignalColorParameter>();

            if (dto_V2 == null)
            {
                throw new InvalidReadDataApplicationException("Invalid SignalColorFileInfoDTO_V2", "");
            }

            // Version 2 also reads its collection as the version-1 collection DTO, so the same
            // empty-list fallback applies.
            var tempSignalColorParameterCollection = dto_V2.SignalColorParameterCollection as SignalColorParameterCollectionDTO_V1;
            if (tempSignalColorParameterCollection != null)
            {
                foreach (var tempData in tempSignalColorParameterCollection.SignalColorParameters)
                {
                    var temp = SignalColorParameter.FromDTO(tempData);
                    parameterList.Add(temp);
                }
            }

            // Version 2 differs from version 1 only by passing Dbid, which becomes the GUID.
            return new SignalColorFileInfo(
                new SignalColorParameterCollection(parameterList),
                dto_V2.FileName,
                dto_V2.Observer,
                dto_V2.Illuminant,
                dto_V2.NumOfParameter,
                dto_V2.Dbid);
        }
        /// <summary>
        /// 解析対象彩度パラメーター数更新
        /// </summary>
        public void UpdateNumOfPoints()
        {
            // Resyncs the stored count with the collection: with 5 parameters in the collection,
            // NumOfParameter becomes 5 whatever value was read from the DTO.
            NumOfParameter = this.SignalColorParameterCollection.Parameters.Count;
        }
        public ISignalColorFileInfoDTO ToDTO()
        {
            // Always writes version 2, so GUID is carried even for objects first read from version
            // 1, where it is null unless set afterwards.
            return new SignalColorFileInfoDTO_V2(
                IndexName,
                NumOfParameter,
                this.ObserverEnum,
                this.IlluminantEnum,
                GUID,
                this.SignalColorParameterCollection.ToDTO());
        }

    }
}
