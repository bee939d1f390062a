using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// The detection of one driver's devices at some coordinates: the rules of its detection
    /// sequence are tried one after the other, each on the reply to its identification command.
    /// With an And sequence every rule must hold, with an Or sequence one is enough.
    /// </summary>
    public class DetectionRuleGroupsResult
    {
        private readonly Driver _driver;
        private readonly NetworkCoordinates _networkCoordinates;
        private readonly List<DetectionRule> _rules;
        private readonly List<DetectionAccess> _accesses = new List<DetectionAccess>();

        public DetectionRuleGroupsResult(Driver driver, NetworkCoordinates networkCoordinates, ListOfPortSettings listOfPortSettings)
        {
            _driver = driver;
            _networkCoordinates = networkCoordinates;
            _rules = driver.Anagraphics.DetectionSequence == null ? new List<DetectionRule>() : new List<DetectionRule>(driver.Anagraphics.DetectionSequence);
        }

        public Driver Driver
        {
            get { return _driver; }
        }

        private bool IsOrSequence
        {
            get { return _driver.Anagraphics.DetectionSequence != null && _driver.Anagraphics.DetectionSequence.SequenceType == DetectionSequenceType.Or; }
        }

        /// <summary>
        /// Plans the first rule.
        /// </summary>
        internal void Build(DetectionAccessCollection accesses, DeviceDetectionRequest request)
        {
            PlanNextRule(accesses, request, false);
        }

        /// <summary>
        /// Plans the next rule and puts its command on the bus if it isn't there already.
        /// </summary>
        internal void AddNextRule(DetectionAccessCollection accesses, DeviceDetectionRequest request)
        {
            PlanNextRule(accesses, request, true);
        }

        private void PlanNextRule(DetectionAccessCollection accesses, DeviceDetectionRequest request, bool register)
        {
            if (_accesses.Count >= _rules.Count)
            {
                return;
            }
            CommandCodec command = _rules[_accesses.Count].GenerateIdentificationCommand(_networkCoordinates);
            DetectionAccess access = accesses.Find(command);
            if (access == null)
            {
                FieldBusAccess fieldBusAccess = request.CreateFieldBusAccess(command, _driver, _driver.Anagraphics.OriginalFilename);
                access = new DetectionAccess(command, fieldBusAccess);
                accesses.Add(access);
                if (register)
                {
                    request.RegisterFieldBusAccess(fieldBusAccess);
                }
                else
                {
                    access.IsExecutionRequested = true;
                }
            }
            _accesses.Add(access);
        }

        /// <summary>
        /// NoLink when a planned command got no valid reply, NotEvaluated while a planned reply is
        /// awaited or another rule must be tried, otherwise whether the sequence holds.
        /// </summary>
        public DetectionRuleResultStatus Evaluate()
        {
            if (_rules.Count == 0)
            {
                return DetectionRuleResultStatus.NotSatisfied;
            }
            bool anySatisfied = false;
            bool allSatisfied = true;
            for (int index = 0; index < _accesses.Count; index++)
            {
                DetectionAccess access = _accesses[index];
                if (!access.IsOver)
                {
                    return DetectionRuleResultStatus.NotEvaluated;
                }
                if (access.DecodedReply == null)
                {
                    return DetectionRuleResultStatus.NoLink;
                }
                bool satisfied = _rules[index].IsSatisfied(access.DecodedReply, null);
                anySatisfied |= satisfied;
                allSatisfied &= satisfied;
            }
            bool moreRules = _accesses.Count < _rules.Count;
            if (IsOrSequence)
            {
                if (anySatisfied)
                {
                    return DetectionRuleResultStatus.Satisfied;
                }
                return moreRules ? DetectionRuleResultStatus.NotEvaluated : DetectionRuleResultStatus.NotSatisfied;
            }
            if (!allSatisfied)
            {
                return DetectionRuleResultStatus.NotSatisfied;
            }
            return moreRules ? DetectionRuleResultStatus.NotEvaluated : DetectionRuleResultStatus.Satisfied;
        }

        /// <summary>
        /// The identity codes of the rules that hold.
        /// </summary>
        public IdentityCodeCollection FoundIdentityCodes()
        {
            IdentityCodeCollection codes = new IdentityCodeCollection();
            for (int index = 0; index < _accesses.Count; index++)
            {
                byte[] reply = _accesses[index].DecodedReply;
                if (reply != null && _rules[index].IsSatisfied(reply, null))
                {
                    IdentityCode code = _rules[index].AsIdentityCode(reply, null);
                    if (code != null)
                    {
                        codes.Add(code);
                    }
                }
            }
            return codes;
        }
    }
}
