using System;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    /// <summary>
    /// Chooses which profiles are loaded (real-time ones only, with or without the empty "all"
    /// entry) or, by id or name, one profile of a loaded list.
    /// </summary>
    [Serializable()]
    public class ProfileFilterDTO
    {
        #region Private Fields
        private short _idProfile = -1;
        private string _name;
        private bool _isRealTime;
        private bool _addNullProfile;
        #endregion

        #region Constructors
        public ProfileFilterDTO()
        {
        }

        public ProfileFilterDTO(bool isRealTime)
            : this(isRealTime, false)
        {
        }

        public ProfileFilterDTO(bool isRealTime, bool addNullProfile)
        {
            _isRealTime = isRealTime;
            _addNullProfile = addNullProfile;
        }

        public ProfileFilterDTO(short idProfile)
        {
            _idProfile = idProfile;
        }

        public ProfileFilterDTO(string name)
        {
            _name = name;
        }
        #endregion

        #region Public properties

        public short IdProfile
        {
            get { return _idProfile; }
            set { _idProfile = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// When true only the profiles of the newest network configuration are loaded.
        /// </summary>
        public bool IsRealTime
        {
            get { return _isRealTime; }
            set { _isRealTime = value; }
        }

        /// <summary>
        /// When true the list starts with an empty profile (id -1).
        /// </summary>
        public bool AddNullProfile
        {
            get { return _addNullProfile; }
            set { _addNullProfile = value; }
        }

        #endregion
    }
}
