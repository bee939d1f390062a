/*
 * Runs a program against a workspace on a dedicated thread and reports the outcome through
 * ExecutionComplete as a pair of completion flag and workspace. A runner starts at most once:
 * after StartRun sets the running flag, later calls return false. Kill aborts the thread and
 * reports false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	public class AsyncProgramRunner
	{
		EventHandler<EventArgs<Pair<bool, EWorkspace>>> _handler;
		EProgram _program;
		EWorkspace _workspace;
		Thread _thread;
		bool _running = false;

		public AsyncProgramRunner(EProgram program, EWorkspace workspace)
		{
			_program = program;
			_workspace = workspace;
		}

		public bool StartRun()
		{
			if (!_running)
			{
				_running = true;
				_thread = new Thread(new ThreadStart(this.Run));
				_thread.Start();
				return true;
			}
			return false;
		}

		public void Kill()
		{
			// Requires a prior StartRun, since the thread is created there.
			_thread.Abort();
			RaiseRun(false);
		}

		private void Run()
		{
			// With no program there is nothing to run, so the run counts as complete.
			bool complete = true;
			if (_program != null)
			{
				complete = _program.Run(_workspace, AllowFieldAccess.Yes);
			}
			RaiseRun(complete);
		}

		private void RaiseRun(bool complete)
		{
			if (_handler != null)
			{
				_handler(this, new EventArgs<Pair<bool, EWorkspace>>(new Pair<bool, EWorkspace>(complete, _workspace)));
			}
		}

		public event EventHandler<EventArgs<Pair<bool, EWorkspace>>> ExecutionComplete
		{
			// Both accessors lock on the instance, so adding and removing handlers from different
			// threads do not interleave.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_handler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_handler -= value;
			}
		}

	}
}
