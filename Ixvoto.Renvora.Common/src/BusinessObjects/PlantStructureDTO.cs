/*
 * Wraps a collection of plant info objects and lets callers enumerate the wrapper directly with
 * foreach.
 */
using System.Collections;
using System.Collections.ObjectModel;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    public class PlantStructureDTO : IEnumerable
    {
        #region Private fields
        private Collection<PlantInfoDTO> _plantStructure;
		#endregion

		#region Contructor
        public PlantStructureDTO()
        {
            // The collection is created here and the property has no setter, so this one instance
            // lasts as long as the object; callers add to it rather than replace it.
            this._plantStructure = new Collection<PlantInfoDTO>();
        }

		#endregion

		#region Properties

        public Collection<PlantInfoDTO> PlantStructure
		{
            get { return _plantStructure; }
		}

		#endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _plantStructure.GetEnumerator();
		}
		#endregion
	}
}
