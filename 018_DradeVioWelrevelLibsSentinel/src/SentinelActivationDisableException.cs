/*
 * Turns an ActivationDisableReason into a fixed English message held in errorMessage, so callers
 * can report why activation was refused; the message is set only in the constructor and is not
 * passed to the base exception.
 */
using System;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelActivationDisableException : SentinelEmsException
    {
        public string errorMessage { get; set; }

        /// <summary>
        /// Picks the message by matching reason against five named cases.
        /// </summary>
        public SentinelActivationDisableException(ActivationDisableReason reason)
        {
            switch (reason)
            {
                case ActivationDisableReason.ALIGINMENT:
                    this.errorMessage = "Disabled Activation by not enough Aligment";
                    break;
                case ActivationDisableReason.ONLYUPDATELICENSE:
                    this.errorMessage = "Disabled Activation by exist only update license";
                    break;
                case ActivationDisableReason.DOWNGRADE:
                    this.errorMessage = "Disabled Activation by Down Gradtion";
                    break;
                case ActivationDisableReason.DUPLICATION:
                    this.errorMessage = "Disabled Activation by Duplication SMP Key";
                    break;
                case ActivationDisableReason.DOUBLEFREESMP:
                    this.errorMessage = "Disabled Activation by Double Free Key";
                    break;
                // Any other value, including an undefined enum value cast from an integer, gets
                // the generic message.
                default:
                    this.errorMessage = "Disabled Activation by other";
                    break;
            }
        }
    }
}
