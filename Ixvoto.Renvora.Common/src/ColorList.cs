/*
 * Hands out chart colors in a fixed cycle shared by the whole process. A lock guards the shared
 * enumerator, so concurrent GetNextColor calls each get the next entry. The list is built on first
 * use or replaced through FilterColorList, and either path leaves the enumerator on the first
 * color.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public static class ColorList
	{
		#region private
        static bool _initialized = false;
        static IEnumerator _colorEnum = null;
        static ArrayList _colorList = null;
        
        // Sync object
        static object _synchObj = new object();

        #endregion

		#region static methods
        public static Color GetNextColor()
        {
            Color returncolor;

            lock (_synchObj)
            {
                if (!_initialized)
                {
                    InitializeColorList();
                }
            
                // Returns the current color and then advances; after the last entry it resets and
                // steps onto the first. With the 24 default colors, call 24 returns Black and call
                // 25 returns Red again.
                returncolor = (Color)_colorEnum.Current;
			
                if (!_colorEnum.MoveNext())
                {
                    _colorEnum.Reset();
                    _colorEnum.MoveNext();
                }    
            }

            return returncolor;
        }

        public static void InitializeColorList()
        {
            // Builds the default cycle and moves the enumerator onto its first entry, so Current
            // is valid on the first GetNextColor call.
            _colorList = new ArrayList();	
			_colorList.Add(Color.Red);
			_colorList.Add(Color.Yellow);
			_colorList.Add(Color.Lime);
			_colorList.Add(Color.FromArgb(255,255,128,0));
			_colorList.Add(Color.Blue);
			_colorList.Add(Color.Fuchsia);
			_colorList.Add(Color.Aqua);
			_colorList.Add(Color.White);
			_colorList.Add(Color.FromArgb(255,255,192,192));
			_colorList.Add(Color.FromArgb(255,255,224,192));
			_colorList.Add(Color.FromArgb(255,255,255,192));
			_colorList.Add(Color.FromArgb(255,192,255,192));
			_colorList.Add(Color.FromArgb(255,192,192,255));
			_colorList.Add(Color.FromArgb(255,255,128,128));
			_colorList.Add(Color.FromArgb(255,255,192,128));		
			_colorList.Add(Color.FromArgb(255,230,230,230));		
			_colorList.Add(Color.Silver);
			_colorList.Add(Color.FromArgb(255,110,110,110));
			_colorList.Add(Color.Maroon);
			_colorList.Add(Color.Olive);
			_colorList.Add(Color.Green);
			_colorList.Add(Color.Navy);
			_colorList.Add(Color.Purple);
			_colorList.Add(Color.Black);
			// Initialize the Enumerator
			_colorEnum = _colorList.GetEnumerator();
			_colorEnum.MoveNext();
			_initialized = true;
		}
		
        #endregion
        #region Properties

        public static ArrayList FilterColorList
        {
            set
            {
                lock (_synchObj)
                {
                    // Setting null makes the next GetNextColor rebuild the default list. Any other
                    // list restarts the cycle at its first entry, and that list needs at least one
                    // entry or reading Current throws.
                    _colorList = value;
                    if (value == null)
                    {
                        _initialized = false;
                        return;
                    }
                    _colorEnum = _colorList.GetEnumerator();
                    _colorEnum.MoveNext();
                    _initialized = true;
                }
            }
            // Adding to or removing from the returned list invalidates the shared enumerator, and
            // the next MoveNext in GetNextColor throws InvalidOperationException.
            get { return _colorList; }
        }
        #endregion

        #region Public Methods

        public static Color ConvertInt32toColor(object colorId)
        {
            // colorId must be a boxed Int32 in Win32 color layout, with red in the low byte; any
            // other boxed type throws InvalidCastException.
            return ColorTranslator.FromWin32((Int32)colorId);
        }
        #endregion
    }
}
