namespace DradeVio.Welrevel.Libs.Core.UV
{
    /// <summary>
    /// The last UV adjustment an instrument reports: <see cref="LastUvAdjustInfo"/>, or
    /// <see cref="NullLastUvAdjustInfo"/> when there is none.
    /// </summary>
    public interface ILastUvAdjustInfo
    {
    }
}
