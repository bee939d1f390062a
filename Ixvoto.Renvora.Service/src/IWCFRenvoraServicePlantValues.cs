/*
 * Declares the WCF contract for reading plant values: current virtual resources, optionally
 * time-filtered, recent resource values as a queue or as an object array, and an alarm status
 * chosen by a filter object.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantValues
    {
        [OperationContract]
        Collection<VirtualResource4Service> GetRealTimeValues4Service();

        /// <summary>
        /// Queue is non-generic, so the serializer cannot infer what it holds. ServiceKnownType
        /// declares Dictionary&lt;int, CdmValue&gt; as a type that may appear inside it.
        /// </summary>
        [OperationContract]
        [ServiceKnownType(typeof(System.Collections.Generic.Dictionary<int, Ixvoto.BusinessObjects.CdmValue>))]
        Queue GetLastNResValues();

        [OperationContract]
        Object[] GetLastNResValuesArray();

        [OperationContract]
        Collection<VirtualResource4Service> GetRealTimeValuesTimeFiltered4Service(int alarmTimeFilter);

        [OperationContract]
        AlarmStatusDTO4Service ServiceAlarmStatus4Service(AlarmStatusFilterDTO4Service ASFilterDTO);

        [OperationContract]
        void KeepAlive();
    }
}
