namespace Ixvoto.DataAcquisition.Engine.Requests
{
    using System;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.Engine.Drivers;

	/// <summary>
	/// The "program processing" core of an EProgramRequest-derived request.
	/// This object cannot be instantiated and should be specialized by a (non-generic) EProgramRequest-derived request.
	/// 
	/// This class provides a "light" way to execute a program as the first part of a request.
	/// In such case, the (already built) program has its own internal workspace,
	///  whatever the meaning and the content of this program (it may be any program, not only Askable-Settable-related programs).
	///  
	/// This logic consists of:
	/// - instantiate a core;
	/// - start it;
	/// - get the resulting status and workspace when needed.
	/// 
	/// Use the #EProgramRequest#, which is based on this logic, if the nominal report process is to be executed as the first part of the request.
	/// Use this when you only need to execute one or two programs as such.
	/// 
	/// Note that this class and the #EProgramRequest#, which is based on it has been placed in DataAcquisition.Engine
	/// in those days when it was not really an engine thing.
	/// As suggested by its name smile, it really is not an engine thing at all.
	/// It may be moved to another library to point this.
	/// </summary>
	public abstract class EProgramRequestCore : DamRequest
	{
        #region FIELDS
        
        /// <summary>
        /// The program runner, which logically owns and executes the program and provides its result value and workspace.
        /// </summary>
        private Drivers.AsyncProgramRunner _runner;

        /// <summary>
        /// Has this core finished its work?
        /// </summary>
        private bool _isComplete;

        /// <summary>
        /// Has the program of this core run successfully?
        /// </summary>
        private bool _isSuccessful;

        /// <summary>
        /// The workspace that is a member of the associated program.
        /// </summary>
        private EWorkspace _workspace;

        #endregion
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentDevice">the Device this request is bound to</param>
        /// <param name="program">the program executed by the driver</param>
        public EProgramRequestCore(Device parentDevice, EProgram program)
            : base(parentDevice.ParentInterface)
        {
            // The program runs on the device's workspace; the one kept in the result pair comes
            // from the runner.
            _runner = new AsyncProgramRunner(program, parentDevice.Workspace);
            // The handler stores the outcome only; FinalizeAndGetReply reads it on a later call.
            _runner.ExecutionComplete += delegate(Object runner, EventArgs<Pair<bool, EWorkspace>> executionResultPair)
            {
                _isComplete = true;
                _isSuccessful = executionResultPair.Value.FirstItem;
                _workspace = executionResultPair.Value.SecondItem;
            };
		}

        #endregion
		#region ABSTRACT METHOD SURCHARGES

        protected override void CustomizedStartProcessing()
		{
            _runner.StartRun();
		}

        protected override DamReply FinalizeAndGetReply()
        {
            // A null reply means the program is still running and the request is not finished yet.
            if (!_isComplete)
				return null;
			
            return SpecializedFinalize();
        }

        /// <summary>
        /// Called only once the program has completed, so IsSuccessful and Workspace are set.
        /// </summary>
        protected abstract DamReply SpecializedFinalize();

        protected override void CustomizedKill()
        {
            // Killing the runner stops the program; the completion handler may then never run.
            _runner.Kill();
        }

        #endregion // ABSTRACT METHOD OVERRIDES
        #region ACCESSOR METHODS

        protected bool IsComplete
        {
            get { return _isComplete; }
            private set { _isComplete = value; }
        }

        protected bool IsSuccessful
        {
            get { return _isSuccessful; }
            private set { _isSuccessful = value; }
        }

        protected EWorkspace Workspace
        {
            get { return _workspace; }
            private set { _workspace = value; }
        }
        #endregion //ACCESSOR METHODS
	}
}
