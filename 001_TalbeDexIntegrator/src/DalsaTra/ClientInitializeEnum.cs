/*
 * Maps the numeric return codes of client initialization to integrator outcomes. Each member's
 * value is the returned code, and its Result attribute pairs an IntegratorResultEnum with an
 * OperationStatusEnum. Code 0 is the only success; every other listed code is an Error. The values
 * jump from 3 to 6, so a returned 4 or 5 casts to an unnamed value with no Result attribute.
 */
using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.Integrator.DalsaTra
{
    public enum ClientInitializeEnum
    {
        [Result(IntegratorResultEnum.ResultOperationSuccessful, OperationStatusEnum.Success)]
        InitializationSuccess = 0,

        [Result(IntegratorResultEnum.ResultInvalidIP, OperationStatusEnum.Error)]
        InvalidIP = 1,

        [Result(IntegratorResultEnum.ResultInvalidStoreCode, OperationStatusEnum.Error)]
        InvalidStoreCode = 2,

        [Result(IntegratorResultEnum.ResultInvalidTerminalCode, OperationStatusEnum.Error)]
        InvalidTerminalCode = 3,

        [Result(IntegratorResultEnum.ResultTCPIPError, OperationStatusEnum.Error)]
        TCPIPError = 6,

        [Result(IntegratorResultEnum.ResultMemoryError, OperationStatusEnum.Error)]
        MemoryError = 7,

        [Result(IntegratorResultEnum.ResultClientError, OperationStatusEnum.Error)]
        CliSiTefError = 8,

        [Result(IntegratorResultEnum.ResultIntegratorServerConfigError, OperationStatusEnum.Error)]
        SiTefServerConfigError = 9,

        [Result(IntegratorResultEnum.ResultFileAccessError, OperationStatusEnum.Error)]
        CliSiTefFolderError = 10,

        [Result(IntegratorResultEnum.ResultInvalidData, OperationStatusEnum.Error)]
        AutomationDataError = 11,

        [Result(IntegratorResultEnum.ResultSafeModeError, OperationStatusEnum.Error)]
        SafeModeError = 12,
            
        [Result(IntegratorResultEnum.ResultInvalidDllPath, OperationStatusEnum.Error)]
        InvalidDllPath = 13
    }
}
