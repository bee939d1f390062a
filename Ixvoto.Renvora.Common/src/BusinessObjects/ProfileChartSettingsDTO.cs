/*
 * Holds how one profile's chart looks and has no logic of its own. ProfileDTO.Clone copies it by
 * reading and writing every public property through reflection. Any property added here must
 * therefore be public with both get and set: Clone would throw on a getter-only one, and data kept
 * outside public properties would not be copied. A new instance has white section and back
 * colours, a black main grid, a gray secondary grid and an empty header; the numbers start at 0
 * and both view flags at false.
 */
using System;
using System.Drawing;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    /// <summary>
    /// The look of a profile's chart: header, colours and grid, as stored in the GraphCfg row.
    /// </summary>
    [Serializable()]
    public class ProfileChartSettingsDTO
    {
        #region Private Fields
        private bool _viewMarker;
        /// <summary>
        /// Starts empty rather than null, so the header can be drawn or compared without a null
        /// check.
        /// </summary>
        private string _header = string.Empty;
        private Color _colorSection = Color.White;
        private Color _colorBack = Color.White;
        private Color _colorGridMain = Color.Black;
        /// <summary>
        /// The main grid counts and width stay 0 until they are set; nothing here checks their
        /// range.
        /// </summary>
        private short _numSeparatorXMain;
        private short _numSeparatorYMain;
        private short _mainGridWidth;
        /// <summary>
        /// The secondary grid has its own colour, counts and width, independent of the main grid.
        /// </summary>
        private Color _colorGridSec = Color.Gray;
        private short _numSeparatorXSec;
        private short _numSeparatorYSec;
        private short _secGridWidth;
        /// <summary>
        /// Starts false, so the secondary grid is hidden until it is turned on.
        /// </summary>
        private bool _viewSecGrid;
        private int _iDDigitalRes;
        #endregion

        #region Public properties

        /// <summary>
        /// Every property is public and read-write; Clone in ProfileDTO depends on both accessors
        /// being reachable through reflection.
        /// </summary>
        public virtual bool ViewMarker
        {
            get { return _viewMarker; }
            set { _viewMarker = value; }
        }

        public virtual string Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public virtual Color ColorSection
        {
            get { return _colorSection; }
            set { _colorSection = value; }
        }

        public virtual Color ColorBack
        {
            get { return _colorBack; }
            set { _colorBack = value; }
        }

        public virtual Color ColorGridMain
        {
            get { return _colorGridMain; }
            set { _colorGridMain = value; }
        }

        public virtual short NumSeparatorXMain
        {
            get { return _numSeparatorXMain; }
            set { _numSeparatorXMain = value; }
        }

        public virtual short NumSeparatorYMain
        {
            get { return _numSeparatorYMain; }
            set { _numSeparatorYMain = value; }
        }

        public virtual short MainGridWidth
        {
            get { return _mainGridWidth; }
            set { _mainGridWidth = value; }
        }

        public virtual Color ColorGridSec
        {
            get { return _colorGridSec; }
            set { _colorGridSec = value; }
        }

        public virtual short NumSeparatorXSec
        {
            get { return _numSeparatorXSec; }
            set { _numSeparatorXSec = value; }
        }

        public virtual short NumSeparatorYSec
        {
            get { return _numSeparatorYSec; }
            set { _numSeparatorYSec = value; }
        }

        public virtual short SecGridWidth
        {
            get { return _secGridWidth; }
            set { _secGridWidth = value; }
        }

        public virtual bool ViewSecGrid
        {
            get { return _viewSecGrid; }
            set { _viewSecGrid = value; }
        }

        public virtual int IDDigitalRes
        {
            get { return _iDDigitalRes; }
            set { _iDDigitalRes = value; }
        }

        #endregion
    }
}
