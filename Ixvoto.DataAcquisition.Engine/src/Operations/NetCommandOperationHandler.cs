/*
 * Runs a network command by setting its arguments as workspace variables and then walking the
 * command's write operations for the driver's auto-acquisition body. For each write whose
 * condition holds, it runs the value program and reads the resulting variable, collecting
 * coordinate/value pairs. All pairs go out in one WriteDataValuesRequest at user-request priority.
 * The outcome of the writes arrives later through OperationComplete.
 */
using System;
using System.Collections.Generic;
using BinaryConversion;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace Ixvoto.DataAcquisition.Engine.Operations
{
    /// <summary>
    /// Runs a network command: with the arguments set as workspace variables, each write operation
    /// whose access condition holds builds its value with its program and writes it to the device.
    /// </summary>
    public class NetCommandOperationHandler : OperationHandler, INetCommandOperationHandler
    {
        private readonly NetworkCommandDataModel _command;

        public event EventHandler<NetworkCommandExecutionEventArgs> OperationComplete;

        public NetCommandOperationHandler(int operationId, Device device, NetworkCommandDataModel command)
            : base(operationId, device)
        {
            _command = command;
        }

        /// <summary>
        /// False when a value can't be built; OperationComplete tells how the writes went.
        /// </summary>
        public bool Execute(ICommandArgumentCollection args)
        {
            EWorkspace workspace = OperationManager.Workspace;
            CommandArgumentCollection arguments = args as CommandArgumentCollection;
            if (arguments != null)
            {
                // Arguments stay in the shared workspace after Execute returns, including when it
                // returns false.
                foreach (KeyValuePair<string, DataValue> item in arguments.Values)
                {
                    workspace.SetVariable(item.Key, item.Value);
                }
            }
            List<Pair<AccessCoordinates, DataValue>> pairs = new List<Pair<AccessCoordinates, DataValue>>();
            foreach (WriteSpecification write in _command.WriteOperations(OperationManager.DriverDefinition.AutoAcquisitionBody))
            {
                // Any result other than true skips this write without failing the command.
                if (write.AccessCondition != null && write.AccessCondition.SolveAsBoolean(workspace) != true)
                {
                    continue;
                }
                if (write.ValueBuildingProgram == null || !write.ValueBuildingProgram.Run(workspace, AllowFieldAccess.Yes))
                {
                    // Returning here sends no request, so no write happens and OperationComplete
                    // is not raised.
                    return false;
                }
                // Reads back the variable named by this string-table entry after the program has
                // run.
                DataValue value = workspace.GetVariable(StringTable.GetString(2941));
                if (value == null || write.ValueAccessCoordinates == null)
                {
                    return false;
                }
                pairs.Add(new Pair<AccessCoordinates, DataValue>(write.ValueAccessCoordinates, value));
            }
            // If every write was skipped, the request is still forwarded, with an empty list.
            WriteDataValuesRequest request = new WriteDataValuesRequest(OperationManager, pairs, PriorityQueueLevel.UserRequest);
            request.WriteComplete += delegate(object sender, EventArgs<bool[]> e)
            {
                // A null result array, or any true entry in it, is reported as an error.
                bool hasErrors = e.Value == null || Array.IndexOf(e.Value, true) >= 0;
                if (OperationComplete != null)
                {
                    OperationComplete(this, new NetworkCommandExecutionEventArgs(OperationID, hasErrors));
                }
            };
            // The request runs on the interface's requests thread, so this returns before any
            // write completes.
            OperationManager.ForwardDamRequest(request);
            return true;
        }
    }
}
