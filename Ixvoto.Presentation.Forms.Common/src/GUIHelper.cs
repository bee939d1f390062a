using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Ixvoto.Presentation.Forms.Common
{
    public class GUIHelper
    {
        /// <summary>
        /// Populates the values in a ComboBox containing Enumeration values.
        /// </summary>
        /// <typeparam name="T">The Enumeration Type to use</typeparam>
        /// <param name="cb">The ComboBox to Populate</param>
        public static void FillComboBox<T>(ComboBox cb)
        {
            List<string> l = EnumList(typeof(T));
            cb.Items.Clear();
            // A non-enum T yields no names, so the box stays empty with nothing selected.
            if (l.Count > 0)
            {
                foreach (string item in l)
                    cb.Items.Add(item);
                cb.SelectedItem = cb.Items[0];
            }
        }
        /// <summary>
        /// Returns the Selected Item from a ComboBox Containing Enumeration values.
        /// </summary>
        /// <typeparam name="T">The Enumeration Type to use</typeparam>
        public static T GetEnum<T>(ComboBox cb)
        {
            string item = cb.SelectedItem as string;

            // Case is ignored when matching names. With no selection, item is null and Enum.Parse
            // throws.
            return (T)Enum.Parse(typeof(T), item, true);
        }
        /// <summary>
        /// Returns a list of the Enumeration Names
        /// </summary>
        private static List<string> EnumList(Type anEnum)
        {
            List<string> listItems = new List<string>();
            // A non-enum type returns an empty list rather than throwing.
            if (anEnum.IsEnum)
            {
                // Only the public static fields of an enum are its named values; the Static flag
                // leaves out the instance field that holds the underlying value.
                FieldInfo[] fields = anEnum.GetFields(BindingFlags.Public | BindingFlags.Static);
                foreach (FieldInfo fi in fields)
                    listItems.Add(fi.Name);
            }
            return listItems;
        }
    }
}
