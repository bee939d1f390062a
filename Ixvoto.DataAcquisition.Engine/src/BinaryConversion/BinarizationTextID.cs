namespace BinaryConversion
{
    /// <summary>
    /// Numbers of the binarization's texts in the engine's text table.
    /// </summary>
    internal enum BinarizationTextID
    {
        BinarizeUnknownTypeIdentification = 1,
        BinarizeAWrongValueWasUnserializedAsBoolean = 2,
    }
}
