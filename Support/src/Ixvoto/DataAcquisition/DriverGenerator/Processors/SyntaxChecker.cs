namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Checks if a provided code string is valid.
    /// </summary>
    /// <param name="key">The code to check.</param>
    /// <returns>True if the string is a valid key code, false if it's a text string that has to be translated by the Renvora drivers.</returns>
    public delegate bool SyntaxChecker(string key);
}
