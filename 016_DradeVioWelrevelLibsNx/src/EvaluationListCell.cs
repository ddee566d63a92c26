/*
 * Holds one read-only cell of an evaluation list: a display value, its judgement, a color
 * assessment and an optional target display value, all fixed at construction. The shorter
 * constructors chain into the main one, filling a missing judgement with NotApplicable and a
 * missing color assessment with None.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class EvaluationListCell
    {
        public object DispString { get { return _dispString; } }
        object _dispString;

        public Judgement Judgement { get { return _evaluationResult; } }
        Judgement _evaluationResult;

        public ColorAssessmentEnum ColorAssess { get { return _colorAssess; } }
        ColorAssessmentEnum _colorAssess;

        public object TargetDispString { get { return _targetDispString; } }
        object _targetDispString;

        /// <summary>
        /// The result is included in the "DispString".
        /// </summary>
        public EvaluationListCell(object dispString, Judgement judgement, object targetDispString = null)
        {
            _dispString = dispString;
            _evaluationResult = judgement;
            _colorAssess = ColorAssessmentEnum.None;
            _targetDispString = targetDispString;
        }

        /// <summary>
        /// The result is included in the "DispString".
        /// </summary>
        public EvaluationListCell(object dispString, Judgement judgement, ColorAssessmentEnum colorAssess, object targetDispString = null)
        {
            _dispString = dispString;
            _evaluationResult = judgement;
            _colorAssess = colorAssess;
            _targetDispString = targetDispString;
        }

        /// <summary>
        /// Cell with only a judgement; DispString and TargetDispString stay null.
        /// </summary>
        public EvaluationListCell(Judgement judgement)
            : this(null, judgement)
        {
        }

        /// <summary>
        /// Display-only cell whose judgement is NotApplicable and color assessment None.
        /// </summary>
        public EvaluationListCell(object dispString)
            : this(dispString, Judgement.NotApplicable)
        {
        }
    }
}
