namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Numbers of the engine's log messages; the texts are looked up elsewhere.
    /// </summary>
    internal enum EngineLogMessages
    {
        _0106 = 106,
    }
}
