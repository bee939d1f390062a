/*
 * Outcome of a business function request: zero is success, and each refusal reason is a separate
 * bit.
 */
using System;

namespace Ixvoto.Enums
{
    [Flags]
    public enum BusinessFunctionAccessingResult
    {
        Succeded = 0x000,
        FailedByConcurrency = 0x001,
        FailedByPermissions = 0x002,
        FailedByBusinessFunctionDisabled = 0x004
    }
}
