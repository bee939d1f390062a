using System;
using Ixvoto.Trace;
using Ixvoto.Trace.Providers;

namespace Ixvoto.BiosUpdater {

	/// <summary>
	/// Traces each message both to the application trace (Ixvoto.Trace.config) and to the event log
	/// </summary>
	internal static class MultiTracer {

		private static readonly EventLogTracer _eventLogTracer = new EventLogTracer(CommonSettings.LOG_NAME, CommonSettings.LOG_SOURCE);

		public static void Trace(TraceLevel level, String message) {
			Tracer.Trace(level, message);
			_eventLogTracer.Trace(level, message);
		}

		public static void Stop() {
			Tracer.Stop();
		}

	}

}
