using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents an association between a device alarm and an Alarm Notification receiver.
    /// </summary>
    public interface IAlarmClass
	{
		/// <summary>
		/// Gets the unique Identifier.
		/// </summary>
		/// <value>Is the unique Identifier.</value>
		int ID { get; }

		/// <summary>
		/// Gets or sets the AlarmClass name.
		/// </summary>
		/// <value>Is the AlarmClass name.</value>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the AlarmClass is enabled flag.
		/// </summary>
		/// <value>
		/// True if the AlarmClass is enabled.
		/// </value>
		bool Enabled { get; set; }

        /// <summary>
        /// Gets the AlarmClass is default alarm class.
        /// </summary>
        /// <value>True if the AlarmClass is default alarm class.</value>
        bool IsDefaultAlarmClass { get; }

		/// <summary>
		/// Gets the List of Responsivity Period that contain the responsivity rules for a device alarm
		/// </summary>
		IList<IResponsivityPeriod> ResponsivityPeriods { get; }

        /// <summary>
        /// Gets the List of the Action that contain the enumerated type for an action and a description for an action
        /// </summary>
        IList<IAlarmClassAction> Actions { get; }

		/// <summary>
		/// Gets the List of Receivers associated with an AlarmClass.
		/// </summary>
		IList<IReceiver> Receivers { get; }

        /// <summary>
        /// Gets the List of Digital Output associated with an AlarmClass.
        /// </summary>
        IList<IAlarmClassDigitalOutput> DigitalOutputs { get; }

		/// <summary>
		/// Gets the List of DevicesIds of the current AlarmClass.
		/// </summary>
		IList<int> DevicesIDsList { get; }
		
        /// <summary>
		/// Gets the List of Alarms associated with an AlarmClass.
		/// </summary>
        IList<ITriggeredAlarm> Alarms { get; }
    }
}
