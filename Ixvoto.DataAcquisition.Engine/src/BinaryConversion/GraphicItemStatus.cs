/*
 * Holds a fixed status snapshot of one graphic item: its id and its blinking and on flags, exposed
 * read-only through IRVDGraphicItemStatus.
 */
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace BinaryConversion
{
      internal class GraphicItemStatus : IRVDGraphicItemStatus
      {
            private int _id;
            private bool _isBlinking;
            private bool _isOn;


            /// <summary>
            /// The internal constructor restricts creation to this assembly. There are no setters,
            /// so the three values never change after construction.
            /// </summary>
            internal GraphicItemStatus(int id, bool isBlinking, bool isOn)
            {
                  _id = id;
                  _isBlinking = isBlinking;
                  _isOn = isOn;
            }


            public int Id
            {
                  get
                  {
                        return _id;
                  }
            }


            public bool IsBlinking
            {
                  get
                  {
                        return _isBlinking;
                  }
            }


            public bool IsOn
            {
                  get
                  {
                        return _isOn;
                  }
            }
      }
}
