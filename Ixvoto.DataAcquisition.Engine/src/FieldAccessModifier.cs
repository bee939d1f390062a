/*
 * Bundles optional adjustments for one field bus access: a codec to cascade, a codec whose timeout
 * follows the access, a routing protocol and serial port settings. ApplyModifier applies them to
 * an access and its codec in that order.
 */
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;

namespace Ixvoto.DataAcquisition.Engine
{
	public class FieldAccessModifier
	{
		CommandCodec _modifier;
		SerialPortSettings _psettings;
		RoutingProtocol _protocol;
		SMICodec _affectedByTimeout;

		public FieldAccessModifier() { }
		/// <summary>
		/// The two codec steps run only when their properties are set. RoutingProtocol and
		/// PortSettings are assigned even when null, replacing whatever fba held. The method always
		/// returns true.
		/// </summary>
		public bool ApplyModifier(FieldBusAccess fba, CommandCodec codec)
		{
			// first add the codec to cascade
			if(CodecModifier != null)
				codec.AddCascadedCodec(CodecModifier);
			// then adjust the timeout
			if (CodecAffectedByTimeout != null)
				CodecAffectedByTimeout.ChangeTimeout(fba.TimeOut.Duration);
			// then add the routing protocol
			fba.RoutingProtocol = RoutingProtocol;
			// then setup the communication parameters
			fba.SerialSettings = PortSettings;
			return true;
		}
		public CommandCodec CodecModifier
		{
			get { return _modifier; }
			set { _modifier = value; }
		}
		public SerialPortSettings PortSettings
		{
			get { return _psettings; }
			set { _psettings = value; }
		}
		public RoutingProtocol RoutingProtocol
		{
			get { return _protocol; }
			set { _protocol = value; }
		}
		public SMICodec CodecAffectedByTimeout
		{
			get { return _affectedByTimeout; }
			set { _affectedByTimeout = value; }
		}
	}
}
