/*
 * Keeps a many-to-many relation between sample IDs and target IDs in two mirrored dictionaries,
 * one keyed by target and one keyed by sample. Every add or remove updates both sides, so lookups
 * from either direction agree. Delete methods drop one ID with all its pairs by replaying single
 * removals. Serialization writes only the target-keyed table, one relation DTO per target. Reading
 * rebuilds the collection by calling AddRelation for each sample of each target, and only version
 * 1 DTOs are accepted.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class EvaluationRelationCollection
    {
        /// <summary>
        /// Target ID to the sample IDs related to it; the mirror of the sample-keyed table.
        /// </summary>
        private Dictionary<DataGUID, List<DataGUID>> _targetSampleRelationTable;
        /// <summary>
        /// Sample ID to the target IDs related to it; it must hold the same pairs as the
        /// target-keyed table.
        /// </summary>
        private Dictionary<DataGUID, List<DataGUID>> _sampleTargetRelationTable;

        public EvaluationRelationCollection()
        {
            _targetSampleRelationTable = new Dictionary<DataGUID, List<DataGUID>>();
            _sampleTargetRelationTable = new Dictionary<DataGUID, List<DataGUID>>();
        }

        public static EvaluationRelationCollection FromDTO(IEvaluationRelationCollectionDTO dto)
        {
            if (dto == null) { throw new ArgumentNullException(Resources.NoDTO); }
            if (dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Empty lists are created for both IDs before the duplicate check, so both keys stay in
        /// the tables even when the pair already exists and WelrevelLogicException is thrown.
        /// </summary>
        public void AddRelation(DataGUID sampleID, DataGUID targetID)
        {
            if (!_targetSampleRelationTable.ContainsKey(targetID))
            {
                _targetSampleRelationTable.Add(targetID, new List<DataGUID>());
            }
            if (!_sampleTargetRelationTable.ContainsKey(sampleID))
            {
                _sampleTargetRelationTable.Add(sampleID, new List<DataGUID>());
            }
            if (!IsExsistRelation(sampleID, targetID))
            {
                _sampleTargetRelationTable[sampleID].Add(targetID);
                _targetSampleRelationTable[targetID].Add(sampleID);
            }
            else { throw new WelrevelLogicException(Resources.ExsistID); }
        }

        /// <summary>
        /// Throws WelrevelLogicException when the pair is absent. The lists shrink, but both keys
        /// stay even when their lists become empty.
        /// </summary>
        public void RemoveRelation(DataGUID sampleID, DataGUID targetID)
        {
            if (IsExsistRelation(sampleID, targetID))
            {
                _sampleTargetRelationTable[sampleID].Remove(targetID);
                _targetSampleRelationTable[targetID].Remove(sampleID);
            }
            else { throw new WelrevelLogicException(Resources.NotExsistID); }
        }

        public void DeleteTarget(DataGUID targetID)
        {
            if (_targetSampleRelationTable.ContainsKey(targetID))
            {
                // GetRelationSampleIDs returns a copy, which matters because RemoveRelation
                // shrinks the live list during this loop. A foreach over the live list would throw
                // InvalidOperationException.
                var sampleIDs = GetRelationSampleIDs(targetID);
                foreach (var sampleID in sampleIDs)
                {
                    RemoveRelation(sampleID, targetID);
                }
                // Only the target key is dropped. Each former sample keeps its key, with this
                // target removed from its list, possibly leaving it empty.
                _targetSampleRelationTable.Remove(targetID);
            }
        }

        public void DeleteSample(DataGUID sampleID)
        {
            if (_sampleTargetRelationTable.ContainsKey(sampleID))
            {
                // The copy from GetRelationTargetIDs keeps the loop valid while RemoveRelation
                // edits the live list.
                var targetIDs = GetRelationTargetIDs(sampleID);
                foreach (var targetID in targetIDs)
                {
                    RemoveRelation(sampleID, targetID);
                }
                _sampleTargetRelationTable.Remove(sampleID);
            }
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the table. An unknown
        /// sample gives an empty list, not null.
        /// </summary>
        public List<DataGUID> GetRelationTargetIDs(DataGUID sampleID)
        {
            if (_sampleTargetRelationTable.ContainsKey(sampleID))
            {
                var relationTargetIDs = _sampleTargetRelationTable[sampleID];
                var result = new List<DataGUID>();
                for (int i = 0; i < relationTargetIDs.Count; i++)
                {
                    result.Add(relationTargetIDs[i]);
                }
                return result;
            }
            else { return new List<DataGUID>(); }
        }

        public List<DataGUID> GetRelationSampleIDs(DataGUID targetID)
        {
            if (_targetSampleRelationTable.ContainsKey(targetID))
            {
                var relationSampleIDs = _targetSampleRelationTable[targetID];
                var result = new List<DataGUID>();
                for (int i = 0; i < relationSampleIDs.Count; i++)
                {
                    result.Add(relationSampleIDs[i]);
                }
                return result;
            }
            else { return new List<DataGUID>(); }
        }

        /// <summary>
        /// True only when the pair appears in both directions.
        /// </summary>
        public bool IsExsistRelation(DataGUID sampleID, DataGUID targetID)
        {
            return _sampleTargetRelationTable.ContainsKey(sampleID)
                && _targetSampleRelationTable.ContainsKey(targetID)
                && _sampleTargetRelationTable[sampleID].Contains(targetID)
                && _targetSampleRelationTable[targetID].Contains(sampleID);
        }

        /// <summary>
        /// Targets whose lists are empty are still written, with no samples. A sample key with an
        /// empty list is not written at all.
        /// </summary>
        public IEvaluationRelationCollectionDTO ToDTO()
        {
            var targetSampleRelations = new List<ITargetSampleRelationDTO>();
            foreach (var t in _targetSampleRelationTable)
            {
                var samples = new List<IDataGUIDDTO>();
                foreach (var s in t.Value)
                {
                    samples.Add(s.ToDTO());
                }
                targetSampleRelations.Add(new TargetSampleRelationDTO_V1(t.Key.ToDTO(), samples));
            }
            return new EvaluationRelationCollectionDTO_V1(targetSampleRelations);
        }

        /// <summary>
        /// Always an empty relation list, so a template carries no sample–target pairs.
        /// </summary>
        public IEvaluationRelationCollectionDTO ToQCTemplateDTO()
        {
            return new EvaluationRelationCollectionDTO_V1(new List<ITargetSampleRelationDTO>());
        }

        /// <summary>
        /// Each target DTO becomes a one-entry dictionary, whose pairs are replayed through
        /// AddRelation. A sample listed twice under one target throws. A target with no samples is
        /// never added, so it drops out of the rebuilt tables.
        /// </summary>
        private static EvaluationRelationCollection FromDTO_V1(IEvaluationRelationCollectionDTO dto)
        {
            var d1 = dto as EvaluationRelationCollectionDTO_V1;
            if (!(dto is EvaluationRelationCollectionDTO_V1)) { throw new InvalidCastException(Resources.NoDTO); }
            var result = new EvaluationRelationCollection();
            foreach(var trDTO in d1.TargetSampleRelations)
            {
                var tr = FromDTO(trDTO);
                var target = tr.Keys.FirstOrDefault();
                foreach (var sampleID in tr[target])
                {
                    result.AddRelation(sampleID, target);
                }
            }
            return result;
        }

        public static  Dictionary<DataGUID, List<DataGUID>> FromDTO(ITargetSampleRelationDTO dto)
        {
            if (dto == null) { throw new ArgumentNullException(Resources.NoDTO); }
            if (dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }
        /// <summary>
        /// Builds a dictionary with exactly one key, the target, mapped to its converted sample IDs
        /// in DTO order.
        /// </summary>
        public static Dictionary<DataGUID, List<DataGUID>> FromDTO_V1(ITargetSampleRelationDTO dto)
        {
            var d1 = dto as TargetSampleRelationDTO_V1;
            if (d1 == null) { throw new InvalidCastException(Resources.NoDTO); }
            var result = new Dictionary<DataGUID, List<DataGUID>>();
            var samples = new List<DataGUID>();
            foreach (var s in d1.RelationSamples)
            {
                samples.Add(DataGUID.FromDTO(s));
            }
            result.Add(DataGUID.FromDTO(d1.Target), samples);
            return result;
        }
    }
}
