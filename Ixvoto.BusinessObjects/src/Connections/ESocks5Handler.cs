/*
 * Performs the client side of a SOCKS5 handshake over a socket that the caller supplies, and
 * builds the byte layouts for SOCKS5 requests and UDP datagram headers. Both public
 * ConnectToSocksXProxy overloads wrap the destination, either an IP address or a domain name, in
 * an IPEndPointShapeshifter and hand it to ConnectToSocks5Proxy. That method connects to the
 * proxy, offers two authentication methods, runs the username/password subnegotiation when the
 * proxy picks it, and then sends the connect request. Each builder assembles its bytes in a
 * ChainOfArrays and flattens them with MergeAll. FillDestinationRequestFields supplies the address
 * and port tail that the connect request and the UDP header share.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using Ixvoto.Trace;
using System.Threading;
using System.Net.Sockets;
using Ixvoto.Constants;
using Ixvoto.Common;

namespace Ixvoto.BusinessObjects.Connections
{
    /// <summary>
    /// The proxy endpoint and the credentials are held by the base class and read here through
    /// ProxyEP, Username and Password.
    /// </summary>
    public class ESocks5Handler : ESocksHandler
    {
        private const string THIS_SOURCE_OBJECT_AND_METHOD = "Socks5Handler.ConnectToSocksXProxyAshyncronous()";

        private EAsynchronousConnectionContext _stateObject;

        private EventWaitHandle _connectDone = new EventWaitHandle(false, EventResetMode.AutoReset);
        private EventWaitHandle _sendDone = new EventWaitHandle(false, EventResetMode.AutoReset);
        private EventWaitHandle _receiveDone = new EventWaitHandle(false, EventResetMode.AutoReset);
        private int _bytesRead = 0;

        public ESocks5Handler(IPEndPoint proxyEP, string username, string password)
            : base(proxyEP, username, password)
        {
        }  

        /// <summary>
        /// Scope tag attached to every trace entry this handler writes.
        /// </summary>
        protected override string[] TagSocksHandler
        {
            get { return new[] { "Socks5Handler" }; }
        }
        /// <summary>
        /// Wraps the address and port so that the IP overload and the domain overload share one
        /// handshake path.
        /// </summary>
        public override bool ConnectToSocksXProxy(Socket socket, IPEndPoint destinationEP)
        {
            return ConnectToSocks5Proxy(socket, new IPEndPointShapeshifter(destinationEP.Address, destinationEP.Port));
        }
        /// <summary>
        /// The domain string is passed on as given, and no name lookup happens in this class.
        /// </summary>
        public override bool ConnectToSocksXProxy(Socket socket, String destinationDomain, Int32 destinationport)
        {
            return ConnectToSocks5Proxy(socket, new IPEndPointShapeshifter(destinationDomain, destinationport));
        }

        /// <summary>
        /// Runs the handshake with blocking receives, one step at a time, because the proxy expects
        /// these messages in this order on the same connection. It returns true only when the
        /// status byte of the connect reply is zero. Failed connects, sends and replies, and any
        /// exception, are traced and reported as false rather than thrown.
        /// </summary>
        private bool ConnectToSocks5Proxy(Socket socket, IPEndPointShapeshifter destination)
        {
            try
            {
                // The password is replaced by asterisks in the traced arguments.
                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "ConnectToSocks5Proxy", new object[] { ProxyEP, destination, Username, "********" }, "  Connecting to Proxy...");
                
                //Connects to Socks5
                if (!Socketeer.ManagedAsyncConnect(socket, ProxyEP))
                {
                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "  Can't connect to proxy");
                    return false;
                }
                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "  Connected to Proxy");


                //Prepare to send the initial greeting to Socks5 and await response. Get the list of Authentication Methods
                byte[] aBufferListAuthenticationMethodsRequest = PrepareListAuthenticationRequestSocks5();
                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Sending the authentication negotiation request ...");

                //Sends the list of authentication negotiation
                if (!Socketeer.ManagedAsyncSend(socket, aBufferListAuthenticationMethodsRequest))
                {
                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "  Can't send initial request");
                    return false;
                }

                //A connection reponse is two bytes
                int byteCountInitialGreeting = 0x02;


                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "  Receiving response ...");

                //Receive Connection RESPONSE  
                Byte[] aBufferConnectionResponse = new Byte[0x200];
                // The receive is capped at two bytes so the greeting reply is read apart from any
                // later data. The 512-byte buffer is reused for every reply in the handshake.
                int byteCountConnectionResponse = socket.Receive(aBufferConnectionResponse, byteCountInitialGreeting, SocketFlags.None);

                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, string.Format("byteCountInitialGreeting: {0}", byteCountConnectionResponse));

                // A short read, such as 1 byte, or 0 bytes from a closed connection, fails the
                // handshake here.
                if (byteCountConnectionResponse != byteCountInitialGreeting)
                {
                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "  Bad response received from proxy server (Received bytes != 2 ) ...");
                    return false;
                }


                //  NONE OF THE AUTHENTICATION METHODS ARE ACCEPTED BY THE SOCKS5 SERVER
                //  TERMINATING CONNECTION
                if (aBufferConnectionResponse[1] == 0xFF)
                {
                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "None of the authentication method was accepted by proxy server ... socket CLOSED");
                    return false;
                }

                //  IF NO AUTHENTICATION METHOD IS REQUIRED BY SOCKS5 SERVER
                //  JUST TEST THE CONNECT SEQUENCE
                if (aBufferConnectionResponse[0x01] == 0x00)
                {
                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "No Authentication method is required");
                }

                //Receives the Username/Password Authentication method acceptance
                else if (aBufferConnectionResponse[0x01] == 0x02)
                {
                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Authentication method was accepted by proxy server");


                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Starting Username/Password Authentication protocol ...");

                    // The greeting buffer variable is reused to hold the credential request.
                    aBufferListAuthenticationMethodsRequest = PrepareUsernamePasswordAuthenticationRequestSocks5(Username, Password);

                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Sending Username/Password request ...");

                    Socketeer.ManagedAsyncSend(socket, aBufferListAuthenticationMethodsRequest);



                    // The subnegotiation reply is also two bytes: a version byte and then a status
                    // byte, where status 0 means the credentials were accepted.
                    byteCountConnectionResponse = socket.Receive(aBufferConnectionResponse, byteCountInitialGreeting, SocketFlags.None);
                    if (byteCountConnectionResponse != byteCountInitialGreeting)
                    {
                        Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Bad response received from proxy server");
                        return false;
                    }
                    //Received 0x00 = ok.
                    if (aBufferConnectionResponse[0x01] != 0x00)
                    {
                        Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Bad Username/Password. Socket CLOSED");
                        return false;
                    }

                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Success authentication request");
                }


                //Preparing Connection request for Socks5 Proxy.
                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Preparing Connect request ...");
                //Just for Connect
                byte[] aBufferConnectSocks5 = PrepareConnectRequest(Username, socket, destination);
                // A chosen method other than 0x00, 0x02 or 0xFF also reaches this point, with no
                // authentication step.
                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "  Sending Connect request to Socks5...");

                //We are ready to send the Connect request
                Socketeer.ManagedAsyncSend(socket, aBufferConnectSocks5);


                //Receiving the Connect response from Socks5 
                int byteCountConnect = socket.Receive(aBufferConnectionResponse);

                //Received 0x00 = ok.
                if (byteCountConnect < 0x02 || aBufferConnectionResponse[0x01] != 0x00)
                {
                    // The second byte of the reply is the status, and its value is traced so that
                    // a refusal code can be read from the log.
                    Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, string.Format("Server response failed!! : {0}", aBufferConnectionResponse[0x01]));
                    return false;
                }

                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Connected with SUCCESS to Socks5, returning desired socket!");

                // The bound address fields that follow the status in the reply are not parsed.
                return true;
            }
            catch (Exception ex)
            {
                // Socket exceptions, such as a reset during Receive, land here and become false.
                Tracer.Trace(TraceLevel.Info.Scope(TagSocksHandler), this, "Error", ex);

                return false;
            }
        }



        public byte[] PrepareSocks5UDPDatagrams(IPEndPointShapeshifter destination, Byte[] data, UInt16 fragmentNumber)
        {
            var uDPDatagram = new ChainOfArrays<Byte>();

            uDPDatagram.Add((Byte)0x00);
            uDPDatagram.Add((Byte)0x00);
            uDPDatagram.Add((Byte)fragmentNumber);
            uDPDatagram.Add(FillDestinationRequestFields(destination));
            uDPDatagram.Add(data);

            return uDPDatagram.MergeAll();
        }
        /// <summary>
        /// The greeting comes out as 05 02 00 02: version, method count, then the two method IDs.
        /// The proxy answers with the method it chose.
        /// </summary>
        private byte[] PrepareListAuthenticationRequestSocks5()
        {
            var uDPDatagram = new ChainOfArrays<Byte>();

            // Version number 5
            uDPDatagram.Add((Byte)0x05);

            // Number of authentication methods supported, 2 in this case: username/password and no authentication
            uDPDatagram.Add((Byte)0x02);

            // No authentication method ID
            uDPDatagram.Add((Byte)0x00);

            // Username password authentication method ID
            uDPDatagram.Add((Byte)0x02);

            return uDPDatagram.MergeAll();
        }
        /// <summary>
        /// Each length byte comes from the string's character count, while the bytes come from
        /// Encoding.Default, and counts above 255 wrap in the cast. For example, "user" and "pw"
        /// give 01 04 75 73 65 72 02 70 77.
        /// </summary>
        private byte[] PrepareUsernamePasswordAuthenticationRequestSocks5(String username, String password)
        {
            var uDPDatagram = new ChainOfArrays<Byte>();

            // This field contain the current version of the subnegotiation , which is X'01'
            uDPDatagram.Add((Byte)0x01);

            // Write Username
            uDPDatagram.Add((Byte)username.Length);
            uDPDatagram.Add(Encoding.Default.GetBytes(username));

            // Write password
            uDPDatagram.Add((Byte)password.Length);
            uDPDatagram.Add(Encoding.Default.GetBytes(password));

            return uDPDatagram.MergeAll();
        }
        protected byte[] PrepareConnectRequest(String userName, Socket socket, IPEndPointShapeshifter destination)
        {
            var uDPDatagram = new ChainOfArrays<Byte>();

            uDPDatagram.Add((Byte)0x05);

            switch (socket.ProtocolType)
            {
                case ProtocolType.Udp:
                    uDPDatagram.Add((Byte)0x03);
                    break;
                default:
                    uDPDatagram.Add((Byte)0x01);
                    break;
            }

            uDPDatagram.Add((Byte)0x00);
            uDPDatagram.Add(FillDestinationRequestFields(destination));

            return uDPDatagram.MergeAll();
        }
        /// <summary>
        /// Writes the address type and the address, then the port. IPv4 gives type 0x01 and 4
        /// bytes, IPv6 gives type 0x04 and 16 bytes, and a domain gives type 0x03, a length byte
        /// and the encoded name.
        /// </summary>
        private byte[] FillDestinationRequestFields(IPEndPointShapeshifter destination)
        {
            var uDPDatagram = new ChainOfArrays<Byte>();

            if (!destination.IsDomain)
            {
                var ip = destination.Address;

                switch (ip.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        uDPDatagram.Add((Byte)0x01);
                        uDPDatagram.Add(ip.GetAddressBytes());
                        break;
                    case AddressFamily.InterNetworkV6:
                        uDPDatagram.Add((Byte)0x04);
                        uDPDatagram.Add(ip.GetAddressBytes());
                        break;
                }
            }
            else
            {
                var domain = destination.Domain;

                uDPDatagram.Add((Byte)0x03);
                // Convert.ToByte throws OverflowException for names longer than 255 characters,
                // and the catch in ConnectToSocks5Proxy turns that into false.
                uDPDatagram.Add(Convert.ToByte(domain.Length));
                uDPDatagram.Add(Encoding.Default.GetBytes(domain));
            }

            // On a little-endian host, BitConverter gives 38 04 for port 1080 (0x0438). The
            // reverse makes it 04 38, with the high byte first.
            Byte[] port = BitConverter.GetBytes((ushort)destination.Port);
            Array.Reverse(port);
            uDPDatagram.Add(port);

            return uDPDatagram.MergeAll();
        }
    }
}
