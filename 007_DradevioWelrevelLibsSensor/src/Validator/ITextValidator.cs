/*
 * Validates text against a pattern. ErrorMessage returns a validator for chaining, and one
 * Validate overload also returns a message.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Validator
{
    public interface ITextValidator
    {
        string TextPattern { get; }

        ITextValidator ErrorMessage(string message);

        bool Validate(string text);

        bool Validate(string text, out string errorMessage);
    }
}
