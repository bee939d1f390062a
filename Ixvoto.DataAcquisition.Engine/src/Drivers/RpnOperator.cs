/*
 * Groups reverse Polish operators under one abstract type with no members of its own and with its
 * own archive type id; the XmlInclude list lets XmlSerializer recognise each listed operator
 * subclass where an RpnOperator or RpnItem is declared.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [XmlInclude(typeof(RpnOperatorArithmetic))]
    [XmlInclude(typeof(RpnOperatorLessThan))]
    [XmlInclude(typeof(RpnOperatorEquals))]
    [XmlInclude(typeof(RpnOperatorLookUpCore))]
    [XmlInclude(typeof(RpnOperatorGreaterThan))]
    [XmlInclude(typeof(RpnOperatorOr))]
    [XmlInclude(typeof(RpnOperatorAnd))]
    [XmlInclude(typeof(RpnOperatorXor))]
    [XmlInclude(typeof(RpnOperatorNot))]
    [XmlInclude(typeof(RpnOperatorNegate))]
    [XmlInclude(typeof(RpnOperatorDeviceWorkspaceImage))]
    [XmlInclude(typeof(RpnOperatorAccessCoordinates))]
    [XmlInclude(typeof(RpnOperatorCreateValue))]
    [XmlInclude(typeof(RpnOperatorFormat))]
    [XmlInclude(typeof(RpnOperatorEWCM900Table))]
    [ArchiveType((uint)0x3B60u)]
    public abstract class RpnOperator : RpnItem
    {
    }
}
