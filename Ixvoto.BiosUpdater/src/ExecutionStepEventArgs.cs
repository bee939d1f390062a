using System;

namespace Ixvoto.BiosUpdater {
	
	/// <summary>
	/// Event args passed to update the UI
	/// </summary>
	public class ExecutionStepEventArgs : EventArgs  {
		
		public readonly String Activity;
		public readonly String Detail;
		public readonly Int32 ProgressValue;
		public readonly Int32 ProgressMax;
		public readonly StepInfos Step;
		
		//========================================================================
		// Args creation
		//========================================================================
		
		/// <summary>
		/// Set progress bar texts
		/// </summary>
		/// <param name="activity">Activity text</param>
		/// <param name="detail">Detail text</param>
		public ExecutionStepEventArgs(String activity, String detail)  {
			Activity = activity;
			Detail = detail;
			// ProgressValue and ProgressMax stay 0 here, and the flags do not ask the handler to
			// read them.
			Step = StepInfos.UpdateActivity | StepInfos.UpdateDetail;
		}
		
		/// <summary>
		/// Set progress bar texts and extremes
		/// </summary>
		/// <param name="activity">Activity text</param>
		/// <param name="detail">Detail text</param>
		/// <param name="progressValue">Progress value</param>
		/// <param name="progressMax">Progress maximum</param>
		/// <param name="step">Step info</param>
		public ExecutionStepEventArgs(String activity, String detail, Int32 progressValue, Int32 progressMax, StepInfos step)  {
			Activity = activity;
			Detail = detail;
			ProgressValue = progressValue;
			ProgressMax = progressMax;
			// The caller picks the flags, so text and progress fields may be set but ignored if
			// their flag is missing.
			Step = step;
		}
		
		/// <summary>
		/// Set progress bar value and max value
		/// </summary>
		/// <param name="progressValue">Progress value</param>
		/// <param name="progressMax">Progress maximum</param>
		public ExecutionStepEventArgs(Int32 progressValue, Int32 progressMax)  {
			ProgressValue = progressValue;
			ProgressMax = progressMax;
			// Activity and Detail stay null; only the progress flags are set.
			Step = StepInfos.UpdateProgress | StepInfos.SetProgressMax;
		}
		
		/// <summary>
		/// Set progress bar value
		/// </summary>
		/// <param name="progressValue">Progress value</param>
		public ExecutionStepEventArgs(Int32 progressValue)  {
			ProgressValue = progressValue;
			// ProgressMax stays 0 and SetProgressMax is not flagged, so the previous maximum
			// should be kept.
			Step = StepInfos.UpdateProgress;
		}
		
	}
	
}
