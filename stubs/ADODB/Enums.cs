// ADODB stand-in (see ADODB.csproj): the enumerations the callers name, numbered as ADO numbers them.
namespace ADODB
{
    public enum DataTypeEnum
    {
        adInteger = 3,
        adNumeric = 131,
        adVarChar = 200
    }

    public enum ParameterDirectionEnum
    {
        adParamUnknown = 0,
        adParamInput = 1,
        adParamOutput = 2,
        adParamInputOutput = 3,
        adParamReturnValue = 4
    }

    public enum CursorTypeEnum
    {
        adOpenForwardOnly = 0,
        adOpenKeyset = 1,
        adOpenDynamic = 2,
        adOpenStatic = 3
    }

    public enum LockTypeEnum
    {
        adLockReadOnly = 1,
        adLockPessimistic = 2,
        adLockOptimistic = 3
    }
}
