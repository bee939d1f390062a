using System.Runtime.InteropServices;

namespace ExecGenerateFwxFile
{
    /// <summary>
    /// Classe che rappresenta un messaggio restituito dal <see cref="IDeviceManagerApi"/>
    /// </summary>
    [ComVisible(true)]
    public class DeviceManagerResponse
    {
        /// <summary>
        /// Plain field-backed properties with no validation, so every setter stores whatever the
        /// caller passes, including null.
        /// </summary>
        private bool _isError;

        /// <summary>
        /// Identifica se il risultato dell'operazione è positivo oppure si sono verificati errori
        /// </summary>
        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        private string _message;

        /// <summary>
        /// Messaggio di spiegazione dell'esito dell'operazione per l'utente
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private string _detailedMessage;

        /// <summary>
        /// Dettaglio dei messaggi relativi all'operazione per l'utente
        /// </summary>
        public string DetailedMessage
        {
            get { return _detailedMessage; }
            set { _detailedMessage = value; }
        }

        /// <summary>
        /// The code is kept as a string rather than a number, so any parsing or formatting is left
        /// to whoever reads it.
        /// </summary>
        private string _responseCode;

        /// <summary>
        /// Codice dell'errore eventualmente verificatosi
        /// </summary>
        public string ResponseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
    }
}
