/*
 * Holds a serializable list of profiles, with lookup by id, a name existence check and a way to
 * attach chart axes to a listed profile. A BusinessException can travel with the list in
 * ProfileListException.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using Ixvoto.Common;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    [Serializable()]
    public class ProfileListDTO : IEnumerable
    {
        #region Private fields
        Collection<ProfileDTO> _profilesList;
        BusinessException _ProfileListException;
		#endregion

		#region Contructor
        public ProfileListDTO(bool nullProfile)
        {
            _profilesList = new Collection<ProfileDTO>();
            // When nullProfile is true, the list starts with a ProfileDTO built by its
            // parameterless constructor, ahead of any profiles added later.
            if(nullProfile) 
                _profilesList.Add(new ProfileDTO()); //Empty ProfileDTO
        }

		#endregion

		#region Properties

        public Collection<ProfileDTO> ProfilesList
		{
			get {return _profilesList;}
            set { _profilesList = value; }
		}

		public BusinessException ProfileListException
		{
			set{ _ProfileListException = value;}
			get{ return _ProfileListException; }
		}
		#endregion
        
		#region Public Methods

        /// <summary>
        /// Returns the first profile whose Id equals the filter's IdProfile, or null when none
        /// does.
        /// </summary>
        public ProfileDTO GetProfile(ProfileFilterDTO profileFilter)
        {
            foreach(ProfileDTO _profile in _profilesList)
            {
                if (_profile.Id == profileFilter.IdProfile) return _profile;
            }
            return null;
        }

        public bool ExistsProfileName(ProfileFilterDTO profileFilter)
        {                          
            foreach (ProfileDTO _profile in _profilesList)
            {
                // Compares the two names after passing both through StringHelper.ToUpperInvariant
                // and stops at the first match; only Name is read from the filter.
                if (StringHelper.ToUpperInvariant(_profile.Name) == StringHelper.ToUpperInvariant(profileFilter.Name)) return true;
            }
            return false;
        }

        public void SetProfile(ProfileFilterDTO profileFilter, Collection<ProfileChartAxesDTO> chartAxesList)
        {
            // Requires a profile with the filter's IdProfile to be in the list; otherwise
            // GetProfile returns null and this assignment throws NullReferenceException.
            ProfileDTO _profile = GetProfile(profileFilter);
            _profile.ChartAxes = chartAxesList;
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _profilesList.GetEnumerator();
		}
		#endregion
	}
}
