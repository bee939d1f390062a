/*
 * Models one alarm occurrence on a virtual instrument and derives its status for a reporting
 * window. The constructor fills in the begin data and marks the end and acknowledgement data as
 * absent, using -1 ids and DateTime.MinValue stamps; callers fill these in through the setters.
 * ComputeStatusForInterval first asks IsValidForInterval whether the alarm touches the window. It
 * then picks Normal, Active or Acknowledged from the end and ack stamps, or NullStatus when the
 * alarm falls outside the window. The result is stored in the object, so AlarmStatus holds the
 * outcome of the last call unless the setter is used.
 */
using System;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Common {
    public class Alarm {
        private Int32 virtualInstrId;
        private Int32 alarmCode;
        private String virtualInstName;
        private String alarmName;
        private Int32 beginFlashAlarmId;
        private Int32 beginAlarmClassId;
        private DateTime beginTimeStamp;
        private Int32 endFlashAlarmId;
        private Int32 endAlarmClassId;
        private DateTime endTimeStamp;
        private Int32 confirmationId;
        private DateTime ackTimeStamp;


        private AlarmsStatus alarmStatus;
        /// <summary>
        /// Placeholder held by both names until the setters assign the real instrument and alarm
        /// names.
        /// </summary>
        private String UNINITIALIZED_NAME = " ** ";

        //---------------------------- CONSTRUCTOR------------------------------------------------

        public Alarm(Int32 beginAlmId, Int32 instId, Int32 almCode,
            Int32 beginClsId, DateTime beginDate) {
            this.virtualInstrId = instId;
            this.alarmCode = almCode;

            this.beginFlashAlarmId = beginAlmId;
            this.beginAlarmClassId = beginClsId;
            this.beginTimeStamp = beginDate;

            // A -1 id or a DateTime.MinValue stamp means the alarm has not ended or been confirmed
            // yet; both methods below treat a MinValue stamp as absent.
            this.endFlashAlarmId = -1;
            this.endAlarmClassId = -1;
            this.endTimeStamp = DateTime.MinValue;

            this.confirmationId = -1;
            this.ackTimeStamp = DateTime.MinValue;

            // Stays NullStatus until ComputeStatusForInterval runs or the setter is used.
            this.alarmStatus = AlarmsStatus.NullStatus;

            this.virtualInstName = this.UNINITIALIZED_NAME;
            this.alarmName = this.UNINITIALIZED_NAME;
        }
        //-----------------------------------------------------------------------------------------

        public Int32 VirtualInstrId {
            get { return virtualInstrId; }
            set { this.virtualInstrId = value; }
        }

        public Int32 AlarmCode {
            get { return alarmCode; }
            set { this.alarmCode = value; }
        }

        public String VirtualInstName {
            get { return virtualInstName; }
            set { this.virtualInstName = value; }
        }

        public String AlarmName {
            get { return alarmName; }
            set { this.alarmName = value; }
        }

        public Int32 BeginFlashAlarmId {
            get { return beginFlashAlarmId; }
            set { this.beginFlashAlarmId = value; }
        }

        public Int32 BeginAlarmClassId {
            get { return beginAlarmClassId; }
            set { this.beginAlarmClassId = value; }
        }

        public DateTime BeginTimeStamp {
            get { return beginTimeStamp; }
            set { this.beginTimeStamp = value; }
        }

        public Int32 EndFlashAlarmId {
            get { return endFlashAlarmId; }
            set { this.endFlashAlarmId = value; }
        }

        public Int32 EndAlarmClassId {
            get { return endAlarmClassId; }
            set { this.endAlarmClassId = value; }
        }

        public DateTime EndTimeStamp {
            get { return endTimeStamp; }
            set { this.endTimeStamp = value; }
        }

        public Int32 ConfirmationId {
            get { return confirmationId; }
            set { this.confirmationId = value; }
        }

        public DateTime AckTimeStamp {
            get { return ackTimeStamp; }
            set { this.ackTimeStamp = value; }
        }

        public AlarmsStatus AlarmStatus {
            get { return alarmStatus; }
            set { this.alarmStatus = value; }
        }


        //------------------------------ PUBLIC --------------------------------------------------
        public void ComputeStatusForInterval(DateTime minDate, DateTime maxDate) {
            // Worked case for the window 10:00–11:00: begin 10:15, ack 10:30 and end 11:30 passes
            // the interval test. The end is not before 11:00 but the ack is, so the result is
            // Acknowledged. An end exactly at 11:00 fails the strict < test, so it does not give
            // Normal.
            if (this.IsValidForInterval(minDate, maxDate)) {
                //When we have an endstatus aand is <= of maxDate
                if (this.endTimeStamp < maxDate && this.endTimeStamp != DateTime.MinValue)
                    this.alarmStatus = AlarmsStatus.Normal;
                else {
                    //When there is no ack or the ack is >= of maxDate
                    if (this.ackTimeStamp == DateTime.MinValue || this.ackTimeStamp >= maxDate)
                        this.alarmStatus = AlarmsStatus.Active;
                    else this.alarmStatus = AlarmsStatus.Acknowledged;
                }
            } else {
                // An alarm that does not overlap the window gets NullStatus, which replaces any
                // status computed for an earlier window.
                this.alarmStatus = AlarmsStatus.NullStatus;
            }
        }



        /// <summary>
        /// If all the following conditions are false, alarm is not valid for this interval:<br></br>
        /// TimestampEnd < minTimestamp OR TimestampEnd > maxTimestamp &&<br></br>
        /// TimestampStart < minTimestamp OR TimestampStart > maxTimestamp &&<br></br>
        /// TimestampStart <= minTimestamp AND TimestampEnd = NULL &&<br></br>
        /// TimestampEnd > maxTimestamp AND TimestampStart < minTimestamp <br></br>
        /// </summary>
        public bool IsValidForInterval(DateTime minDate, DateTime maxDate) {
            // The checks form an overlap test. An alarm counts when either stamp falls inside
            // [minDate, maxDate] inclusive, when it began at or before minDate and has no end, or
            // when it spans the whole window. For 10:00–11:00, begin 09:00 with no end passes the
            // second check, and begin 09:00 with end 12:00 passes the third. Begin 09:00 with end
            // 09:30 fails all three.
            bool returnValue = false;

            //caso 3
            if ((this.endTimeStamp >= minDate && this.endTimeStamp <= maxDate) ||
                (this.beginTimeStamp >= minDate && this.beginTimeStamp <= maxDate))
                returnValue = true;
            else {
                //caso 4
                if (this.beginTimeStamp <= minDate && this.endTimeStamp == DateTime.MinValue)
                    returnValue = true;
                else {
                    //caso 5
                    if (this.endTimeStamp >= maxDate && this.beginTimeStamp <= minDate)
                        returnValue = true;
                }
            }

            return returnValue;
        }//isValidForInterval

        //------------------------------------------------------------------------------------------
    }
}
