namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Checks one value of a settings panel; errmsg gets the message when the value is not valid.
    /// </summary>
    /// <param name="obj">Value to check.</param>
    /// <param name="errmsg">Error message, empty when the value is valid.</param>
    public delegate void Validate(object obj, out string errmsg);
}
