using System;
using System.Runtime.Serialization;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Raised when a new profile is saved under a name another profile already has.
    /// </summary>
    [Serializable]
    public class ExProfilesNameAlreadyExists : ApplicationException
    {
        private readonly string _profileName;

        public ExProfilesNameAlreadyExists(string profileName)
            : base("A profile named '" + profileName + "' already exists")
        {
            _profileName = profileName;
        }

        public ExProfilesNameAlreadyExists(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string ProfileName
        {
            get { return _profileName; }
        }
    }
}
