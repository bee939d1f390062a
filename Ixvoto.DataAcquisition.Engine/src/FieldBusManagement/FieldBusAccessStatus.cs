/*
 * Tracks the reception stage of one field-bus exchange as a ValueStage, together with a retry
 * countdown. The stage is read as "ended or not", as "reply received", or as a ParsingState.
 * Advanced moves a Started exchange to Paused while retries remain, or to Stopped once none do.
 * Equality compares only the stage.
 */
using BinaryConversion;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    #region FieldBusAccessStatus

    public class FieldBusAccessStatus
    {
        #region Variables

        private ValueStage _instantaneousStatus;
        private uint _retryToGo;

        #endregion

        #region Constructors

        private FieldBusAccessStatus()
        {
            _instantaneousStatus = ValueStage.Failed;
        }

        /// <summary>
        /// The private constructor's Failed default is always overwritten here. Failed is not
        /// handled by any switch below and would throw there.
        /// </summary>
        internal FieldBusAccessStatus(ValueStage instantaneousStatus)
            : this()
        {
            _instantaneousStatus = instantaneousStatus;
        }

        #endregion

        /// <summary>
        /// Running, Stopped and Finished all count as ended, whether or not a reply came. Idle,
        /// Started and Paused still wait.
        /// </summary>
        public bool IsReceivingProcessEnded()
        {
            switch (_instantaneousStatus)
            {
                case ValueStage.Running:
                case ValueStage.Stopped:
                case ValueStage.Finished:
                    return true;
                case ValueStage.Idle:
                case ValueStage.Started:
                case ValueStage.Paused:
                    return false;
                default:
                    throw new ReceivingProcessUncodedStatusException();
            }
        }

        /// <summary>
        /// Only Running marks a matched reply. Finished, set when a send fails, and Stopped, set
        /// when retries run out, return false.
        /// </summary>
        public bool DidReceiveSomething()
        {
            return _instantaneousStatus == ValueStage.Running;
        }

        #region Internals

        /// <summary>
        /// Idle is not mapped here and throws, although IsReceivingProcessEnded accepts it.
        /// </summary>
        internal ParsingState Outcome
        {
            get
            {
                switch (_instantaneousStatus)
                {
                    case ValueStage.Started:
                        return ParsingState.Initial;
                    case ValueStage.Running:
                    case ValueStage.Stopped:
                    case ValueStage.Finished:
                        return ParsingState.Completed;
                    case ValueStage.Paused:
                        return ParsingState.Active;
                    default:
                        throw new ReceivingProcessUncodedStatusException();
                }
            }
        }

        /// <summary>
        /// This getter changes the state and returns the same instance. It does not decrement
        /// RetryToGo, so whoever calls it must count retries down for Stopped ever to be reached.
        /// Idle throws here.
        /// </summary>
        internal FieldBusAccessStatus Advanced
        {
            get
            {
                switch (_instantaneousStatus)
                {
                    case ValueStage.Started:
                        if (_retryToGo != 0)
                        {
                            _instantaneousStatus = ValueStage.Paused;
                        }
                        else
                        {
                            _instantaneousStatus = ValueStage.Stopped;
                        }
                        break;
                    case ValueStage.Running:
                    case ValueStage.Paused:
                    case ValueStage.Stopped:
                    case ValueStage.Finished:
                        break;
                    default:
                        throw new ReceivingProcessUncodedStatusException();
                }
                return this;
            }
        }

        internal ValueStage State
        {
            get
            {
                return _instantaneousStatus;
            }
            set
            {
                _instantaneousStatus = value;
            }
        }

        public uint RetryToGo
        {
            get
            {
                return _retryToGo;
            }
            set
            {
                _retryToGo = value;
            }
        }
        #endregion
        #region operators
        /// <summary>
        /// Both operands must be non-null, since State is read from each. Two statuses with
        /// different retry counts still compare equal.
        /// </summary>
        public static bool operator ==(FieldBusAccessStatus a, FieldBusAccessStatus b)
        {
            if (a.State == b.State)
                return true;
            return false;
        }

        public static bool operator !=(FieldBusAccessStatus a, FieldBusAccessStatus b)
        {
            if (a == b)
                return false;
            return true;
        }
        #endregion



    }
    #endregion
}
