/*
 * Creates one auto-sized check box on a WinForms control for each BindToGUIAttribute found on a
 * public property of T, lays the boxes out in columns, and copies bool values between the boxes
 * and a linked T object by reflection. Link must run first, because it sets the shared
 * ParentControl, ParentObject and Links that every other instance method uses. Before building the
 * new boxes, Link removes the boxes left by any earlier link. After Link, ToControls, ToObject,
 * EnableAll and DisableAll each walk Links.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Reflection;

    using Ixvoto.DataAcquisition.Common.GUIBinding;
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.Common;

    #endregion Using Directives

    public class CBField<T>
    {
        #region Public Properties

        public T ParentObject { get; private set; }

        #endregion Public Properties

        #region Private Properties

        private Control ParentControl { get; set; }

        private List<Pair<CheckBox, PropertyInfo>> Links { get; set; }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Removes the previous link's check boxes from their old parent so that linking again does
        /// not leave stale boxes on screen.
        /// </summary>
        private void CleanControl()
        {
            // On the first Link both ParentControl and Links are still null, so this return also
            // keeps the loop from running over a null list.
            if (ParentControl == null)
            {
                return;
            }

            foreach (Pair<CheckBox, PropertyInfo> i in Links)
            {
                ParentControl.Controls.Remove(i.FirstItem);
            }
        }

        /// <summary>
        /// Boxes are sorted by width, widest first; each box that starts a column also sets that
        /// column's width, so no later, narrower box in the column overlaps the next column.
        /// </summary>
        private void SetupControlPositions()
        {
            int height = ParentControl.DisplayRectangle.Height;
            int maxHeight = 1;
            List<ComparableItem<CheckBox>> linksSorted = new List<ComparableItem<CheckBox>>();
            foreach (Pair<CheckBox, PropertyInfo> i in Links)
            {
                CheckBox cb = i.FirstItem;
                if (cb.Height > maxHeight)
                {
                    maxHeight = cb.Height;
                }
                linksSorted.Add(new ComparableItem<CheckBox>(cb, cb.Width));
            }

            linksSorted.Sort();
            linksSorted.Reverse();

            // Example: a height of 100 and boxes 20 high give 3, and because currentRow starts at
            // int.MaxValue and counts 0 to 3, each column holds 4 boxes at y = 20, 40, 60 and 80.
            // A result of 0 or less puts every box in its own column.
            int maxRows = (height / maxHeight) - 2;

            int fixedX = maxHeight;
            int yPos = maxHeight;
            int xPos = maxHeight;

            int currentRow = int.MaxValue;
            foreach (ComparableItem<CheckBox> i in linksSorted)
            {
                CheckBox cb = i.Item;
                if (currentRow >= maxRows)
                {
                    fixedX = xPos;
                    xPos += cb.Width;
                    yPos = maxHeight;
                    currentRow = 0;
                }
                else
                {
                    yPos += maxHeight;
                    currentRow += 1;
                }
                cb.Location = new System.Drawing.Point(fixedX, yPos);
            }
        }

        /// <summary>
        /// Reads public properties of T, including attributes inherited from base members; each
        /// matching attribute instance yields its own box, labelled with the attribute's
        /// Description.
        /// </summary>
        private static List<Pair<CheckBox, PropertyInfo>> PopulateComplexList(Control setupControl)
        {
            List<Pair<CheckBox, PropertyInfo>> result = new List<Pair<CheckBox, PropertyInfo>>();

            Type type = typeof(T);
            PropertyInfo[] propInfos = type.GetProperties();
            foreach (var propInfo in propInfos)
            {
                object[] attrs = propInfo.GetCustomAttributes(typeof(BindToGUIAttribute), true);
                foreach (object attr in attrs)
                {
                    BindToGUIAttribute boolAttr = attr as BindToGUIAttribute;
                    if (boolAttr != null)
                    {
                        CheckBox checkBoxToAdd = new CheckBox();
                        setupControl.Controls.Add(checkBoxToAdd);
                        checkBoxToAdd.AutoSize = true;
                        checkBoxToAdd.Text = boolAttr.Description;
                        Pair<CheckBox, PropertyInfo> pairToAdd = new Pair<CheckBox, PropertyInfo>(checkBoxToAdd, propInfo);
                        result.Add(pairToAdd);
                    }
                }
            }

            return result;
        }

        #endregion Private Methods

        #region Public Methods

        public void Link(Control control, T obj)
        {
            // This must run before ParentControl is overwritten, since it removes the boxes from
            // the old control.
            CleanControl();

            ParentControl = control;
            ParentObject = obj;
            Links = PopulateComplexList(control);
            SetupControlPositions();
        }

        public void ToControls()
        {
            foreach (Pair<CheckBox, PropertyInfo> i in Links)
            {
                CheckBox cb = i.FirstItem;
                PropertyInfo prop = i.SecondItem;
                object value = prop.GetValue(ParentObject, null);
                // A null value leaves the box unchanged; any value that is not a bool makes the
                // cast throw.
                if (value != null)
                {
                    bool isChecked = (bool)value;
                    cb.Checked = isChecked;
                }
            }
        }

        /// <summary>
        /// Writes the state of every linked box back, so each bound property ends up true or false.
        /// </summary>
        public void ToObject()
        {
            foreach (Pair<CheckBox, PropertyInfo> i in Links)
            {
                CheckBox cb = i.FirstItem;
                PropertyInfo prop = i.SecondItem;
                bool checkState = cb.Checked;
                prop.SetValue(ParentObject, checkState, null);
            }
        }

        /// <summary>
        /// The boxes made for the throwaway control start unchecked, so ToObject sets every bound
        /// property of obj to false.
        /// </summary>
        public static void Clear(T obj)
        {
            CBField<T> field = new CBField<T>();
            field.Link(new Control(), obj);
            field.ToObject();
        }

        /// <summary>
        /// Like the other instance methods, this needs a prior Link, because Links stays null until
        /// then.
        /// </summary>
        public void DisableAll()
        {
            foreach (Pair<CheckBox, PropertyInfo> i in Links)
            {
                CheckBox cb = i.FirstItem;
                cb.Enabled = false;
            }
        }

        public void EnableAll()
        {
            foreach (Pair<CheckBox, PropertyInfo> i in Links)
            {
                CheckBox cb = i.FirstItem;
                cb.Enabled = true;
            }
        }

        #endregion Public Methods
    }
}
