/*
 * Lists eight diagnostic keys. Members are numbered from zero in declaration order, so inserting
 * one shifts the values of the members after it.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator
{
    /// <summary>
    /// Diagnostics whose text <see cref="Strings.GetValue"/> returns.
    /// </summary>
    public enum StringResource
    {
        CRAndParameterCodeFormattingError,
        DictionaryKeysOutOfSynch,
        ExpressionParsingError,
        InvalidContributorValue,
        ItemCantBeBlank,
        MapEndOfParameterSection,
        ProtocolNotHandledForWrongContributorReport,
        TypeCodeDoesNotExist
    }
}
