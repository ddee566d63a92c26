/*
 * Defines event payload types that hand added targets or samples, relation IDs, deleted
 * evaluations, a sample with a new name, or an average-data builder from the code raising an event
 * to its handlers. Each constructor stores its arguments exactly as given, with no null checks and
 * no copying, and each read-only property returns that stored reference. Because the sequences are
 * kept as IEnumerable, a lazily evaluated query passed in is run again each time a handler
 * enumerates it, so handlers see the source's contents at read time. The types share no state with
 * one another.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Carries only the sequence of Target objects supplied by the raiser; the handler receives the
    /// same instance, so changes to a mutable collection passed in remain visible through
    /// AddedTargets.
    /// </summary>
    public class TargetAddedEvenArgs : EventArgs
    {
        private readonly IEnumerable<Target> _addedTargets;

        public TargetAddedEvenArgs(IEnumerable<Target> addedTargets)
        {
            _addedTargets = addedTargets;
        }

        public IEnumerable<Target> AddedTargets
        {
            get { return _addedTargets; }
        }
    }

    /// <summary>
    /// Carries only a sequence of samples; unlike RelationSampleAddedEvenArgs it has no target ID.
    /// </summary>
    public class AbsoluteSampleAddedEvenArgs : EventArgs
    {
        private readonly IEnumerable<Sample> _addedSamples;
        public AbsoluteSampleAddedEvenArgs(IEnumerable<Sample> addedSamples)
        {
            _addedSamples = addedSamples;
        }

        public IEnumerable<Sample> AddedSamples
        {
            get { return _addedSamples; }
        }
    }

    /// <summary>
    /// Pairs the added samples with one DataGUID that RelationTargetID returns unchanged.
    /// </summary>
    public class RelationSampleAddedEvenArgs : EventArgs
    {
        private readonly IEnumerable<Sample> _addedSamples;
        private readonly DataGUID _relationTargetID;

        public RelationSampleAddedEvenArgs(IEnumerable<Sample> addedSamples, DataGUID relationTargetID)
        {
            _addedSamples = addedSamples;
            _relationTargetID = relationTargetID;
        }

        public IEnumerable<Sample> AddedSamples
        {
            get { return _addedSamples; }
        }

        public DataGUID RelationTargetID
        {
            get { return _relationTargetID; }
        }
    }

    /// <summary>
    /// Carries two ID sequences and one target ID; the constructor parameter
    /// changedAbsoluteToSample is what ChangedAbsoluteToSampleIDs returns.
    /// </summary>
    public class RelationAddedEvenArgs : EventArgs
    {
        private readonly IEnumerable<DataGUID> _relationSampleIDs;
        private readonly IEnumerable<DataGUID> _changedAbsoluteToSampleIDs;
        private readonly DataGUID _relationTargetID;

        /// <summary>
        /// Arguments are stored in the order given with no check that the two sequences differ or
        /// are non-null.
        /// </summary>
        public RelationAddedEvenArgs(IEnumerable<DataGUID> relationSampleIDs, IEnumerable<DataGUID> changedAbsoluteToSample, DataGUID relationTargetID)
        {
            _relationSampleIDs = relationSampleIDs;
            _changedAbsoluteToSampleIDs = changedAbsoluteToSample;
            _relationTargetID = relationTargetID;
        }
        public IEnumerable<DataGUID> RelationSampleIDs
        {
            get { return _relationSampleIDs; }
        }
        public IEnumerable<DataGUID> ChangedAbsoluteToSampleIDs
        {
            get { return _changedAbsoluteToSampleIDs; }
        }
        public DataGUID RelationTargetID
        {
            get { return _relationTargetID; }
        }
    }

    /// <summary>
    /// Holds three separate evaluation sequences, so a handler can treat absolute evaluations,
    /// relation evaluations and sample-to-absolute evaluations differently.
    /// </summary>
    public class TargetDeletedEvenArgs : EventArgs
    {
        private readonly IEnumerable<Evaluation> _deletedAbsoluteEvaluations;
        private readonly IEnumerable<Evaluation> _deletedRelationEvaluations;
        private readonly IEnumerable<Evaluation> _sampleToAbsoluteEvaluations;

        public TargetDeletedEvenArgs(IEnumerable<Evaluation> deletedAbsoluteEvaluations, IEnumerable<Evaluation> deletedRelationEvaluations, IEnumerable<Evaluation> sampleToAbsoluteEvaluations)
        {
            _deletedAbsoluteEvaluations = deletedAbsoluteEvaluations;
            _deletedRelationEvaluations = deletedRelationEvaluations;
            _sampleToAbsoluteEvaluations = sampleToAbsoluteEvaluations;
        }

        public IEnumerable<Evaluation> DeletedAbsoluteEvaluations
        {
            get { return _deletedAbsoluteEvaluations; }
        }

        public IEnumerable<Evaluation> DeletedRelationEvaluations
        {
            get { return _deletedRelationEvaluations; }
        }

        public IEnumerable<Evaluation> SampleToAbsoluteEvaluations
        {
            get { return _sampleToAbsoluteEvaluations; }
        }
    }

    /// <summary>
    /// Same shape as TargetDeletedEvenArgs minus the sample-to-absolute sequence.
    /// </summary>
    public class SampleDeletedEvenArgs : EventArgs
    {
        private readonly IEnumerable<Evaluation> _deletedAbsoluteEvaluations;
        private readonly IEnumerable<Evaluation> _deletedRelationEvaluations;

        public SampleDeletedEvenArgs(IEnumerable<Evaluation> deletedAbsoluteEvaluations, IEnumerable<Evaluation> deletedRelationEvaluations)
        {
            _deletedAbsoluteEvaluations = deletedAbsoluteEvaluations;
            _deletedRelationEvaluations = deletedRelationEvaluations;
        }

        public IEnumerable<Evaluation> DeletedAbsoluteEvaluations
        {
            get { return _deletedAbsoluteEvaluations; }
        }
        public IEnumerable<Evaluation> DeletedRelationEvaluations
        {
            get { return _deletedRelationEvaluations; }
        }
    }

    /// <summary>
    /// Carries relation evaluations and sample-to-absolute evaluations but no absolute ones.
    /// </summary>
    public class RelationDeletedEventArgs : EventArgs
    {
        private readonly IEnumerable<Evaluation> _deletedRelationEvaluations;
        private readonly IEnumerable<Evaluation> _sampleToAbsoluteEvaluations;

        public RelationDeletedEventArgs(IEnumerable<Evaluation> deletedRelationEvaluations, IEnumerable<Evaluation> sampleToAbsoluteEvaluations)
        {
            _deletedRelationEvaluations = deletedRelationEvaluations;
            _sampleToAbsoluteEvaluations = sampleToAbsoluteEvaluations;
        }

        public IEnumerable<Evaluation> DeletedRelationEvaluations
        {
            get { return _deletedRelationEvaluations; }
        }

        public IEnumerable<Evaluation> SampleToAbsoluteEvaluations
        {
            get { return _sampleToAbsoluteEvaluations; }
        }
    }

    /// <summary>
    /// Wraps a single Sample rather than a sequence.
    /// </summary>
    public class DataCopiedEventArgs : EventArgs
    {
        private readonly Sample _copyData;

        public DataCopiedEventArgs(Sample copyData)
        {
            _copyData = copyData;
        }
        public Sample CopyData
        {
            get { return _copyData; }
        }
    }

    /// <summary>
    /// The new name travels as its own string beside the Sample, so handlers get it without reading
    /// it from the sample.
    /// </summary>
    public class DataNameChangedEventArgs : EventArgs
    {
        private readonly Sample _sample;
        private readonly string _name;

        public DataNameChangedEventArgs(Sample sample, string name)
        {
            _sample = sample;
            _name = name;
        }

        public Sample Sample
        {
            get { return _sample; }
        }

        public string Name
        {
            get { return _name; }
        }
    }

    /// <summary>
    /// Passes the TargetAverageDataBuilder nested in DataBuilder together with a
    /// GroupTraitCollection; both are references, so a handler working on them acts on the raiser's
    /// objects.
    /// </summary>
    public class TargetAveragedDataCreatedEventArgs : EventArgs
    {
        private readonly DataBuilder.TargetAverageDataBuilder _builder;
        private readonly GroupTraitCollection _groupTraitCollection;
        public TargetAveragedDataCreatedEventArgs(DataBuilder.TargetAverageDataBuilder builder, GroupTraitCollection collection)
        {
            _builder = builder;
            _groupTraitCollection = collection;
        }
        public DataBuilder.TargetAverageDataBuilder Builder
        {
            get { return _builder; }
        }

        public GroupTraitCollection GroupTraitCollection
        {
            get { return _groupTraitCollection; }
        }
    }

    /// <summary>
    /// Passes the SampleAverageDataBuilder nested in DataBuilder with the DataGUID of the related
    /// target.
    /// </summary>
    public class SampleAveragedDataCreatedEventArgs : EventArgs
    {
        private readonly DataBuilder.SampleAverageDataBuilder _builder;
        private readonly DataGUID _relatedTargetID;
        public SampleAveragedDataCreatedEventArgs(DataBuilder.SampleAverageDataBuilder builder, DataGUID relatedTargetID)
        {
            _builder = builder;
            _relatedTargetID = relatedTargetID;
        }
        public DataBuilder.SampleAverageDataBuilder Builder
        {
            get { return _builder; }
        }

        public DataGUID RelatedTargetID
        {
            get { return _relatedTargetID; }
        }
    }
}
