/*
 * Runs a DriverCompiler on a background thread, one job at a time, and re-raises the compiler's
 * progress and completion events with this object as the sender. Run, RunAll and LoadDictionary
 * each select the compiler method to call, and Configure starts the thread. Configure refuses to
 * start a new job while _th is set. Callers poll IsRunning or handle CompilingTerminated, then
 * read LastResult.
 */
using System;
using System.Linq;
using System.Threading;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;

namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
  public class CompilerThread
  {
    public event EventHandler CompilingTerminated;
    public event EventHandler PercentageUpdate;
    private Thread _th;
    private DriverCompiler _result;

    public CompilerThread() { }

    public bool Run(CompilerConfiguration configuration) { return this.Configure(this.ThreadMethod, configuration); }
    public bool RunAll(CompilerConfiguration configuration) { return this.Configure(this.ThreadMethodAll, configuration); }
    public bool LoadDictionary(CompilerConfiguration configuration) { return this.Configure(this.ThreadMethodDictionary, configuration); }

    public bool IsRunning { get { return _th != null; } }
    public DriverCompiler LastResult { get { return _result; } }

    /// <summary>
    /// Returns false, without touching the current compiler, when a job is already running.
    /// Otherwise it replaces LastResult with a new compiler before the thread starts, so the
    /// previous result is no longer reachable.
    /// </summary>
    private bool Configure(CompilerThreadFunction method, CompilerConfiguration configuration)
    {
      if (_th != null) return false;
      _result = new DriverCompiler();
      _result.CompilingTerminated += this.OnCompilerCompilingTerminated;
      _result.PercentageUpdate += this.OnCompilerPercentageUpdate;
      // The wrapper carries the configuration to the worker because Thread.Start is called here
      // without an argument.
      CompilerParametrizedThread task = new CompilerParametrizedThread(method, configuration);
      _th = new Thread(task.ThreadFunction);
      _th.IsBackground = true;// in this way exit from application doesn't need CPU task termination
      _th.Start();
      return true;
    }

    /// <summary>
    /// These handlers run on whatever thread the compiler raises its events from, so GUI
    /// subscribers must marshal to their own thread themselves.
    /// </summary>
    private void OnCompilerPercentageUpdate(object sender, EventArgs e) { this.FirePercentageUpdate(); }
    private void OnCompilerCompilingTerminated(object sender, EventArgs e) { this.FireCompilingTerminated(); }

    private void FireCompilingTerminated() { if (this.CompilingTerminated != null) this.CompilingTerminated(this, new EventArgs()); }
    private void FirePercentageUpdate() { if (this.PercentageUpdate != null) this.PercentageUpdate(this, new EventArgs()); }

    /// <summary>
    /// _th is cleared after the compiler returns, so IsRunning goes false only after
    /// CompilingTerminated has been raised by the compiler; an exception from the compiler is caught
    /// on the worker thread and the reset still happens.
    /// </summary>
    private void ThreadMethod(CompilerConfiguration c) { try { _result.Run(c); } catch (Exception) { } finally { _th = null; } }
    /// <summary>
    /// Uses the same catch-all and reset pattern as ThreadMethod, only calling a different compiler
    /// method.
    /// </summary>
    private void ThreadMethodAll(CompilerConfiguration c) { try { _result.RunAll(c); } catch (Exception) { } finally { _th = null; } }
    private void ThreadMethodDictionary(CompilerConfiguration c) { try { _result.CompileDictionary(c); } catch (Exception) { } finally { _th = null; } }
  }
}
