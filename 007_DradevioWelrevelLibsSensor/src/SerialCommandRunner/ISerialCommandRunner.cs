/*
 * Runs serial commands, with an optional timeout in milliseconds. ExecuteNoCommandSequenceStart
 * takes a receiver command, a success action, an error action and a timeout, and
 * ExecuteNoCommandSequenceEnd is its paired end call.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner
{
    public interface ISerialCommandRunner
    {
        void Execute(ISerialCommand serialCommand);

        void Execute(ISerialCommand serialCommand, int timeout_msec);

        void ExecuteNoCommandSequenceStart(ISerialCommand noCommandReceiver, Action noCommandReceived, Action<WelrevelRuntimeException> noCommandReceivedError, int timeout);

        void ExecuteNoCommandSequenceEnd();
    }
}
