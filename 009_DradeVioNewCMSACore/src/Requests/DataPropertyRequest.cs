/*
 * Wraps one ISkinData, stored without a null check, with an IsComplete flag that starts false
 * until the request's handler sets it.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class DataPropertyRequest : IWelrevelRequest
    {
        public DataPropertyRequest(ISkinData data)
        {
            RealSkinData = data;
            IsComplete = false;
        }

        public ISkinData RealSkinData { get; set; }

        public bool IsComplete { get; set; }
    }
}
