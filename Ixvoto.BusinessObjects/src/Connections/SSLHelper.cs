/*
 * Switches a socket into a platform secure-socket mode through socket options and IOControl calls,
 * and registers the managed ValidateCert method as the native certificate-validation callback. The
 * constructor turns the delegate into a function pointer and copies the host name into unmanaged
 * memory. It then passes both together in one 8-byte buffer. ValidateCert reads pvArg as a
 * null-terminated host name and compares it with the certificate subject. A flag can defer the
 * handshake so that DoHandshake starts it later. Dispose or the finalizer frees the host string,
 * and the static Trace overloads append diagnostics to debug.txt in the application folder.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using System.Security.Cryptography;
using System.Diagnostics;
using Ixvoto.Common;

namespace Ixvoto.BusinessObjects.Connections
{
    public class SSLHelper : IDisposable
    {
        /// <summary>
        /// Signature of the native callback. ValidateCert matches it and returns one of the
        /// SSL_ERR_ codes.
        /// </summary>
        public delegate int SSLVALIDATECERTFUNC(uint dwType, IntPtr pvArg, uint dwChainLen, IntPtr pCertChain, uint dwFlags);

        const UInt16 SO_SECURE = 0x2001;
        const UInt16 SO_SEC_SSL = 0x2004;
        const int _SO_SSL_FLAGS = 2;
        const int _SO_SSL_VALIDATE_CERT_HOOK = 8;
        const int SO_SSL_FAMILY = 0x730000;
        const Int64 _SO_SSL = 0x10730000;
        const uint IOC_IN = 0x80000000;
        /// <summary>
        /// These codes are combined with OR into an Int64. The constructor narrows them to int
        /// inside unchecked when it calls IOControl.
        /// </summary>
        const Int64 SO_SSL_SET_VALIDATE_CERT_HOOK = (IOC_IN | (SO_SSL_FAMILY << 16) | _SO_SSL_VALIDATE_CERT_HOOK | _SO_SSL);
        const Int64 SO_SSL_SET_FLAGS = IOC_IN | (SO_SSL_FAMILY << 16) | _SO_SSL_FLAGS | _SO_SSL;
        const int SSL_CERT_X59 = 0x00000001;
        const int SSL_ERR_OKAY = 0;
        const int SSL_ERR_FAILED = 2;
        const int SSL_ERR_BAD_LEN = 3;
        const int SSL_ERR_BAD_TYPE = 4;
        const int SSL_ERR_BAD_DATA = 5;
        const int SSL_ERR_NO_CERT = 6;
        const int SSL_ERR_BAD_SIG = 7;
        const int SSL_ERR_CERT_EXPIRED = 8;
        const int SSL_ERR_CERT_REVOKED = 9;
        const int SSL_ERR_CERT_UNKNOWN = 10;
        const int SSL_ERR_SIGNATURE = 11;
        const int SSL_CERT_FLAG_ISSUER_UNKNOWN = 1;
        const int SSL_FLAG_DEFER_HANDSHAKE = 8;
        const int _SO_SSL_PERFORM_HANDSHAKE = 13;
        const long SO_SSL_PERFORM_HANDSHAKE = SO_SSL_FAMILY<<16 | _SO_SSL_PERFORM_HANDSHAKE | _SO_SSL;

        /// <summary>
        /// Unmanaged, null-terminated copy of the host name, reset to IntPtr.Zero once it is
        /// released.
        /// </summary>
        private IntPtr _ptrHost;
        private IntPtr _hookFunc;
        private bool _deferHandshake;
        /// <summary>
        /// Held in a field so that the delegate is not garbage-collected while native code keeps
        /// the pointer made from it.
        /// </summary>
        private SSLVALIDATECERTFUNC _hookTheDelegate;

        /// <summary>
        /// The socket is switched to secure mode before the hook and the optional defer flag are
        /// set through IOControl.
        /// </summary>
        public SSLHelper(Socket socket, string host, bool deferHandshake)
        {
            _deferHandshake = deferHandshake;

            Trace("Setting socket option");
            Trace(socket);
            socket.SetSocketOption(SocketOptionLevel.Socket, (SocketOptionName)SO_SECURE, SO_SEC_SSL);

            //  Certificate validation hook
            _hookTheDelegate = new SSLVALIDATECERTFUNC(ValidateCert);

            _hookFunc = Marshal.GetFunctionPointerForDelegate(_hookTheDelegate);
            Trace(_hookFunc);
            // Allocates one byte per character plus one for the terminating zero, which is exactly
            // what WriteASCIIString writes.
            _ptrHost = Marshal.AllocHGlobal(host.Length + 1);
            WriteASCIIString(_ptrHost, host);

            //  We need to pass the pointer to this call back function.
            int iResult;
            // Bytes 0-3 hold the callback pointer and bytes 4-7 hold the host pointer, each as a
            // 32-bit value taken from ToInt32.
            byte[] ptrbytes = new byte[8];
            byte[] hfunc = BitConverter.GetBytes(_hookFunc.ToInt32());
            byte[] ptrHost = BitConverter.GetBytes(_ptrHost.ToInt32());
            Array.Copy(hfunc, ptrbytes, hfunc.Length);
            Array.Copy(ptrHost, 0, ptrbytes, hfunc.Length, ptrHost.Length);
            Trace("Io Control, Certificate validation");
            iResult = socket.IOControl(unchecked((int)SO_SSL_SET_VALIDATE_CERT_HOOK), ptrbytes, null);
            Trace("SO_SSL_SET_VALIDATE_CERT_HOOK:" + iResult.ToString());

            //  We want to defer the handshake and delay it until there's actual data to send

            if (_deferHandshake)
            {
                Trace("Deferring handshake");
                iResult = socket.IOControl(unchecked((int)SO_SSL_SET_FLAGS), BitConverter.GetBytes(SSL_FLAG_DEFER_HANDSHAKE), null);
                Trace("SSL_FLAG_DEFER_HANDSHAKE:" + iResult.ToString());
            }
        }

        /// <summary>
        /// Encoding.ASCII turns non-ASCII characters into '?', so the byte count still equals
        /// s.Length and fits the allocation.
        /// </summary>
        private static void WriteASCIIString(IntPtr basePtr, string s)
        {
            byte[] asciiBytes = Encoding.ASCII.GetBytes(s);

            for (int i = 0; i < asciiBytes.Length; i++)
                Marshal.WriteByte(basePtr, i, asciiBytes[i]);

            Marshal.WriteByte(basePtr, asciiBytes.Length, 0);
        }

        // Dispose pattern guarantees host pointer release
        ~SSLHelper()
        {
            ReleaseHostPointer();
        }

        /// <summary>
        /// Suppressing finalization stops the finalizer from running a second release, and
        /// ReleaseHostPointer also guards with its zero check.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            ReleaseHostPointer();
        }

        private void ReleaseHostPointer()
        {
            if (_ptrHost != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ptrHost);

                _ptrHost = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Passes the host pointer, as a 32-bit value, with the perform-handshake control code. It
        /// depends on _ptrHost not having been released by Dispose.
        /// </summary>
        public void DoHandshake(Socket socket)
        {
            Trace("Do Handshake");
            Trace(socket);
            Trace(Marshal.GetFunctionPointerForDelegate(_hookTheDelegate));

            try
            {
                // Failure here is traced and then rethrown to the caller.
                int iResult = socket.IOControl((int)SO_SSL_PERFORM_HANDSHAKE, BitConverter.GetBytes(_ptrHost.ToInt32()), null);
                Trace("SO_SSL_PERFORM_HANDSHAKE:" + iResult.ToString());
            }
            catch
            {
                Trace("Handshake FAILURE");
                throw;
            }
        }

        /// <summary>
        /// The checks run in this order: certificate type, the unknown-issuer flag, parsing,
        /// expiry, not-yet-valid, then host name. The first check that fails returns its code, and
        /// only the first chain entry is read.
        /// </summary>
        private int ValidateCert(uint dwType, IntPtr pvArg, uint dwChainLen, IntPtr pCertChain, uint dwFlags)
        {
            Trace("Certificate Validation");

            if (dwType != SSL_CERT_X59)
            {
                Trace("SSL_ERR_BAD_TYPE");
                return SSL_ERR_BAD_TYPE;
            }

            if ((dwFlags & SSL_CERT_FLAG_ISSUER_UNKNOWN) != 0)
            {
                Trace("SSL_ERR_CERT_UNKNOWN");
                return SSL_ERR_CERT_UNKNOWN;
            }

            Debug.Assert(dwChainLen == 1);

            // A chain entry is read as a 32-bit length, followed 4 bytes later by a pointer to the
            // encoded certificate bytes.
            int iLength = Marshal.ReadInt32(pCertChain);
            IntPtr ptrX509Certificate = Marshal.ReadIntPtr(new IntPtr(pCertChain.ToInt32() + 4));

            byte[] cert = new byte[iLength];
            for (int i = 0; i < iLength; i++)
            {
                cert[i] = Marshal.ReadByte(ptrX509Certificate, i);
            }

            X509Certificate2 xCert;
            try
            {
                xCert = new X509Certificate2(cert);
            }
            catch (ArgumentException)
            {
                Trace("SSL_ERR_BAD_DATA");
                return SSL_ERR_BAD_DATA;
            }
            catch (CryptographicException)
            {
                Trace("SSL_ERR_BAD_DATA");
                return SSL_ERR_BAD_DATA;
            }

            // The expiry string is parsed with the current culture before it is compared with the
            // local clock.
            if(DateTime.Now > DateTime.Parse(xCert.GetExpirationDateString(), CultureInfo.CurrentCulture))
            {
                Trace("SSL_ERR_CERT_EXPIRED");
                return SSL_ERR_CERT_EXPIRED;
            }

            if (DateTime.Now < DateTime.Parse(xCert.GetEffectiveDateString(), CultureInfo.CurrentCulture))
            {
                Trace("SSL_ERR_FAILED");
                return SSL_ERR_FAILED;
            }

            //  This is the primary common name. 
            string strName = xCert.GetName();
            Trace("Certname:" + strName);

            // pvArg is read as the null-terminated host name.
            string strHost = ReadAnsiString(pvArg);
            if (!HasCommonName(strName, strHost))
            {
                Trace("SSL_ERR_FAILED");
                return SSL_ERR_FAILED;
            }

            Trace("SSL_ERR_OKAY");
            return SSL_ERR_OKAY;

        }

        /// <summary>
        /// Each call reads the whole of debug.txt if it exists, appends the text and rewrites the
        /// file, so every entry costs a full read and a full write.
        /// </summary>
        private static void Trace(string text)
        {
            FastStringBuilder sb = new FastStringBuilder();

            string fullPath = FileSystemHelper.ApplicationFolder + "\\debug.txt";
            if (File.Exists(fullPath))
            {
                byte[] content = FileSystemHelper.ManagedRead(fullPath, null);
                if (content != null)
                {
                    sb.AppendLine(StringHelper.FillStringFromASCII(content, content.Length));
                }
            }
            sb.AppendLine(text);
            FileSystemHelper.ManagedWrite(fullPath, sb.ToString(), null);
        }

        /// <summary>
        /// RemoteEndPoint and LocalEndPoint are checked for null, and each is logged only when it
        /// is set.
        /// </summary>
        private static void Trace(Socket sock)
        {
            FastStringBuilder sb = new FastStringBuilder();
            sb.AppendLine("handle         : " + sock.Handle.ToInt32().ToString());
            sb.AppendLine("connected      : " + sock.Connected.ToString());
            sb.AppendLine("blocking       : " + sock.Blocking.ToString());
            sb.AppendLine("available data : " + sock.Available.ToString());
            sb.AppendLine("address family : " + sock.AddressFamily.ToString());
            sb.AppendLine("protocol type  : " + sock.ProtocolType.ToString());
            sb.AppendLine("sock type      : " + sock.SocketType.ToString());

            if (sock.RemoteEndPoint != null)
            {
                sb.AppendLine("end point      : " + sock.RemoteEndPoint.ToString());
            }

            if (sock.LocalEndPoint != null)
            {
                sb.AppendLine("local point    : " + sock.LocalEndPoint.ToString());
            }

            Trace(sb.ToString());
        }

        /// <summary>
        /// Matches one comma-separated part of the subject exactly against "CN=" plus host,
        /// ignoring case. For example, subject "CN=mail.example.com, O=X" with host
        /// "MAIL.example.com" matches, but a wildcard CN does not.
        /// </summary>
        private static bool HasCommonName(string subject, string host)
        {
            string expected = "CN=" + host;
            foreach (string part in subject.Split(','))
            {
                if (string.Equals(part.Trim(), expected, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        private static void Trace(IntPtr ptr)
        {
            Trace("IntPtr @ " + ptr.ToInt32().ToString());
        }

        /// <summary>
        /// Copies bytes up to and including the first zero, then decodes everything except that
        /// zero as ASCII.
        /// </summary>
        private static string ReadAnsiString(IntPtr pvArg)
        {
            byte[] hostbytes = new byte[1024];
            int i = 0;
            do
            {
                hostbytes[i] = Marshal.ReadByte(pvArg, i);
                i++;
            } while (hostbytes[i - 1] != 0);

            String strHost = Encoding.ASCII.GetString(hostbytes, 0, i - 1);
            return strHost;
        }
    }
}
