/*
 * Keeps an ordered array of root UIDataItem trees gathered from IUIable sources, and sends
 * lookups, validation and value setting to the node found for a coordinate string. Roots are
 * searched in array order, and the first match wins. Every change to the array goes through the
 * GUI setter, which rejects any sibling set that UIDataItem.ValidateBrothers refuses. Merging
 * trees that clash at root level therefore throws and leaves the current array as it was. Union
 * and the Merge overloads combine data by appending roots.
 */
using System;
using System.Collections.Generic;



using Ixvoto.Enums;

namespace Ixvoto.Common
{
    public class UIData : IUIUnifiable
    {
        private Dictionary<string, UIDataItem> _fastSearch;
        public UIData(IUIable[] uiAbles)
        {
            // Clear must run first, because AddGUITree reads GUI.Length and GUI is null until
            // Clear sets it.
            Clear();
            AddIUIAbles(uiAbles);
        }

        public ErrorCode SetData(string coords, string dataAsString)
        {
            UIDataItem node = FindNode(coords);
            if (node != null)
            {
                ErrorCode setRes = node.Set(dataAsString);
                return setRes;
            }
            else
            {
                // An unknown coordinate returns the pool's error for this code instead of
                // throwing.
                return UIDataFunctionPool.ReturnError("APP90001");
            }
        }

        public ErrorCode Validate(string coords, string dataAsString)
        {
            UIDataItem node = FindNode(coords);
            if (node != null)
            {
                ErrorCode validationResult = node.Validate(dataAsString);
                return validationResult;
            }
            else
            {
                return UIDataFunctionPool.ReturnError("APP90001");
            }
        }

        public UIDataItem FindNode(String coords)
        {
            UIDataItem ret;
            foreach (UIDataItem rootItem in GUI)
            {
                ret = rootItem.FindNode(coords);
                if (ret != null)
                    return ret;
            }
            return null;
        }

        public bool AddRoot(UIRootBuilder rootBuilder)
        {
            if (rootBuilder == null) return false;
            // The new root takes the whole current array as its children, so afterwards GUI has
            // exactly one element. For example, roots [A, B] become [R], with R.Children = [A, B].
            UIDataItem[] newGUI = new UIDataItem[] { rootBuilder };
            newGUI[0].Children = GUI;
            GUI = newGUI;
            return true;
        }        
        public void Merge(IUIable iuiAble)
        {
            // The IUIable is expanded through a temporary UIData, so its SeedMap roots are
            // appended the same way as at construction.
            UIData tmpUIData = new UIData(new IUIable[] { iuiAble });
            this.Merge(tmpUIData);
        }

        public void Merge(UIData uiData)
        {
            if (uiData == null)
            {
                return;
            }

            Merge(uiData.GUI);


        }

        public void Merge(params UIDataItem[] guiTree)
        {
            if (guiTree == null)
            {
                return;
            }

            // Array.Clone copies only the array, so the UIDataItem objects are still shared with
            // the caller.
            UIDataItem[] clonedGUI = (UIDataItem[])guiTree.Clone();

            AddGUITree(clonedGUI);
        }

        /// <summary>
        /// Create new instance of UIData providing data can be of type UIData, IUIable or UIDataItem
        /// Data in returned instance is a union from all of the data params.
        /// </summary>
        /// <typeparam name="T">Anything that implements IUIUnifiable inteface (UIData, IUIable or UIDataItem)</typeparam>
        /// <param name="data">You can provide as many data instances as you wish.Data is a combined structure of union from the input params.</param>
        public static UIData Union<T>(params T[] data) where T : IUIUnifiable
        {
            UIData uid = new UIData(new IUIable[] { });

            foreach (T item in data)
            {
                // The tests run in this order, so an item that fits more than one kind is merged
                // once, by the first test it passes. Null items and items of none of these kinds
                // are skipped.
                if (item is IUIable)
                {
                    uid.Merge(item as IUIable);
                    continue;
                }

                if (item is UIData)
                {
                    uid.Merge(item as UIData);
                    continue;
                }

                if (item is UIDataItem)
                {
                    uid.Merge(item as UIDataItem);
                    continue;
                }
            }

            return uid;
        }

        private void Clear()
        {
            GUI = new UIDataItem[] { };
            _fastSearch = new Dictionary<string, UIDataItem>();
        }

        private void AddIUIAbles(IUIable[] iuiAbles)
        {
            foreach (IUIable iuia in iuiAbles)
            {
                AddGUITree(iuia.SeedMap);
            }
        }

        private void AddGUITree(UIDataItem[] dataItems)
        {
            // New roots are appended after the existing ones. For example, 2 existing roots and 3
            // new ones give a 5-element array, which the GUI setter checks as a whole.
            UIDataItem[] ret = new UIDataItem[GUI.Length + dataItems.Length];
            Array.Copy(GUI, 0, ret, 0, GUI.Length);
            Array.Copy(dataItems, 0, ret, GUI.Length, dataItems.Length);
            GUI = ret;
        }

        private static bool HasId(IUITypeable typeable)
        {
            // True when the Data bit is set in Type, whatever other UIType bits are also set.
            return (typeable.Type & UIType.Data) == UIType.Data;
        }

        private UIDataItem[] _guiTree;
        public UIDataItem[] GUI
        {
            get { return _guiTree; }
            private set
            {
                // The check runs before assignment, so a rejected array leaves _guiTree unchanged.
                if (!UIDataItem.ValidateBrothers(value))
                {
                    SolviZa.Break();
                    throw new Exception("Duplicate child in UIDataItem"); 
                }
                _guiTree = value;
            }
        }

    }
    

}
