/*
 * Declares a filter that is configured once by SetCondition and then applied to each target by
 * Execute.
 */
using System;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    public interface IFilter
    {
        IFilter SetCondition(Object filteringCondition);

        Boolean Execute(Object target);
    }
}
