/*
 * Links one resource to a profile chart configuration, together with the color used to draw it.
 * The color is kept as a Win32 color integer and converted on each property access. Equals and
 * hashing use the configuration id plus the resource id, and ignore the color.
 */
using System;
using System.Drawing;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    [Serializable()]
    public class ProfileResourceDTO : ICloneable
    {
        #region Private Fields
        private int _idGraphCfg;
        private int _iDResource;
        private int _iDColor;
        private ProfileDTO _profileDTO;
        #endregion

        #region Constructors
        public ProfileResourceDTO()
        { 
        }

        public ProfileResourceDTO(int idRes)
            : this(idRes, Color.Red)
        {
        }

        public ProfileResourceDTO(int idRes, Color resColor)
        {
            _iDResource = idRes;
            // ToWin32 packs red, green and blue into one int and drops alpha, so Color.Red becomes
            // 255. Reading IDColor rebuilds an opaque color from those components.
            _iDColor = ColorTranslator.ToWin32(resColor);
        }
        #endregion

        #region Public properties

        public virtual int IdGraphCfg
        {
            get { return _idGraphCfg; }
            set { _idGraphCfg = value; }
        }

        public virtual int IDResource
        {
            get { return _iDResource; }
            set { _iDResource = value; }
        }

        public virtual Color IDColor
        {
            get { return ColorTranslator.FromWin32(_iDColor); }
            set { _iDColor = ColorTranslator.ToWin32(value); }
        }

        public virtual ProfileDTO ProfileDTO
        {
            get { return _profileDTO; }
            set { _profileDTO = value; }
        }
        #endregion

        #region Public methods
        public object Clone()
        {
            // Copies only the resource id and the color. IdGraphCfg stays 0 and ProfileDTO stays
            // null, so the clone is Equal to its source only when the source's IdGraphCfg is 0.
            ProfileResourceDTO profileResource = new ProfileResourceDTO();
            profileResource._iDResource = this._iDResource;
            profileResource._iDColor = this._iDColor;
            return profileResource;
        }

        public override bool Equals(object obj)
        {
            ProfileResourceDTO _profileResource = obj as ProfileResourceDTO;
            if (_profileResource == null) return false;
            else return (_profileResource._idGraphCfg == this._idGraphCfg) && (_profileResource._iDResource == this._iDResource);
        }

        public override int GetHashCode()
        {
            return _idGraphCfg.GetHashCode() ^ _iDResource.GetHashCode();
        }
        #endregion
    }
}
