namespace Mivemex
{
    /// <summary>
    /// The codes the program ends with when the error dialog shuts it down.
    /// </summary>
    public enum ApplicationExitCodes
    {
        Error = 1,
        Restart = 2
    }
}
