/*
 * Collects RVD item specifications one at a time and sorts each into a slot by its internal type.
 * Public items become background, graphic, button or general-info wrappers. Initialization and
 * refresher items are single slots where a later item replaces an earlier one, while
 * buffer-display prereads accumulate in a list. GetMemoryAddresses builds the address collection
 * from prereads and graphic conditions on its first call and caches it, so specifications added
 * after that call are not reflected.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace BinaryConversion
{
	internal class RvdLayout : IRVDLayout
	{
		/// <summary>
		/// Incremented on every AddSpecification call, including non-public and rejected items, so
		/// public wrappers get their position in the whole sequence. For example, Initialization,
		/// Background, Button gives the background order 2 and the button order 3.
		/// </summary>
		int _numGraphicItems;
		RvdInitializationItemSpecification _initValueDisplayPreRead;
		List<BufferDisplayPrereadSpecification> _rvdPreread;
		RVDRefresherItemSpecification _refresherPreRead;
		BackgroundElement _background;
		GeneralInfoAdapter _generalinfo;
		/// <summary>
		/// Null until the first GetMemoryAddresses call, then holds the cached result.
		/// </summary>
		MemoryAddressCollection _preReadMemoryAddresses;

        /// <summary>
        /// Holds the same objects as the interface list below; this typed list is the one scanned
        /// for conditions.
        /// </summary>
        List<PushButtonGraphicItem> _graphicItems = new List<PushButtonGraphicItem>();
		List<IRVDGraphicItem> _graphicItemInterfaces = new List<IRVDGraphicItem>();
		/// <summary>
		/// Keyed by item order, which the counter keeps unique, so Dictionary.Add cannot meet a
		/// duplicate key here.
		/// </summary>
		Dictionary<int, ButtonAdapter> _buttons = new Dictionary<int, ButtonAdapter>();
		List<IRVDButton> _buttonInterfaces = new List<IRVDButton>();

        public RvdLayout()
        {
            this._rvdPreread = new List<BufferDisplayPrereadSpecification>();
        }

		#region IRVDLayout Members

		IRVDGeneralInfo IRVDLayout.GeneralInfo
		{
			get { return _generalinfo; }
		}

		IRVDBackground IRVDLayout.Background
		{
			get { return _background; }
		}

		List<IRVDButton> IRVDLayout.Buttons
		{
			get { return _buttonInterfaces; }
		}

		List<IRVDGraphicItem> IRVDLayout.GraphicItems
		{
			get { return _graphicItemInterfaces; }
		}

		#endregion

		/// <summary>
		/// Returns false only for an unhandled internal type. The result of SetPublicItem is not
		/// passed on, so a public item of an unhandled RVDType still yields true.
		/// </summary>
		internal bool AddSpecification(RVDItemSpecification item)
		{
			_numGraphicItems++;
			switch (item.InternalType)
			{
                case InternalRVDType.Public:
					SetPublicItem(_numGraphicItems, item as PublicRVDItem);
					break;

				case InternalRVDType.Initialization:
					_initValueDisplayPreRead = item as RvdInitializationItemSpecification;
					break;

				case InternalRVDType.BufferDisplayPreread:
					_rvdPreread.Add(item as BufferDisplayPrereadSpecification);
					break;

				case InternalRVDType.Refresher:
					_refresherPreRead = item as RVDRefresherItemSpecification;
					break;

				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Wraps the item with its order. Background and General replace any earlier wrapper;
		/// Graphic and Button items are appended.
		/// </summary>
		private bool SetPublicItem(int itemOrder, PublicRVDItem item)
		{
			switch (item.RVDType)
			{
				case RVDType.Background:
					_background = new BackgroundElement(itemOrder, item as BackgroundItemSpecification);
					break;

				case RVDType.Graphic:
					PushButtonGraphicItem gi = new PushButtonGraphicItem(itemOrder, item as GraphicItemSpecification);
					_graphicItems.Add(gi);
					_graphicItemInterfaces.Add(gi);
					break;

				case RVDType.Button:
					ButtonAdapter button = new ButtonAdapter(itemOrder, item as ButtonItemSpecification);
                    _buttons.Add(itemOrder, button);
					_buttonInterfaces.Add(button);
					break;

				case RVDType.General:
					GeneralInfoAdapter gi2 = new GeneralInfoAdapter(itemOrder, item as GeneralInfoSpecification);
					_generalinfo = gi2;
					break;

				default:
					return false;
			}
			return true;
		}

		/// <summary>
		///  Collect all memories addresses that are behind each RVD Items (on GirVDG33, or Touch)
		/// </summary>
        /// <returns>the memory address collection</returns>
		internal MemoryAddressCollection GetMemoryAddresses()
		{
			if (_preReadMemoryAddresses == null)
			{
				MemoryAddressCollection memAddresses = new MemoryAddressCollection();
				// Preread programs are added first, then graphic-item conditions; a preread
				// without a program contributes nothing.
				foreach (BufferDisplayPrereadSpecification prep in this._rvdPreread)
				{
					if (prep.PrereadProgram != null)
						prep.PrereadProgram.AddAddresses(memAddresses);
				}
				foreach (PushButtonGraphicItem gitem in _graphicItems)
				{
					// Both blink and on conditions feed the collection; a null condition is
					// skipped.
					ECondition[] conditions = new ECondition[] { gitem.Item.BlinkCondition, gitem.Item.OnCondition };
					foreach (ECondition cond in conditions)
					{
						if (cond != null)
							cond.AddAddresses(memAddresses);
					}
				}
				_preReadMemoryAddresses = memAddresses;
			}
			return _preReadMemoryAddresses;
		}

		internal RvdInitializationItemSpecification Initialization
		{
			get { return _initValueDisplayPreRead; }
        }

        internal List<BufferDisplayPrereadSpecification> BufferDisplayPrereads
		{
			get { return _rvdPreread; }
		}

		internal RVDRefresherItemSpecification Refresher
		{
			get { return _refresherPreRead; }
		}

		internal List<PushButtonGraphicItem> GraphicItems
		{
			get { return _graphicItems; }
		}

		internal Dictionary<int, ButtonAdapter> ButtonsById
		{
			get { return _buttons; }
		}
	}
}
