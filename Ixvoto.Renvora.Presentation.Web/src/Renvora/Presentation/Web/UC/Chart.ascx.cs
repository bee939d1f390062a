using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Enums;
using ZedGraph;

namespace Ixvoto.Renvora.Presentation.Web.UC
{
    /// <summary>
    /// Chart of a profile's resources, drawn with ZedGraph into a PNG shown by the control's image.
    /// The values table has the time stamp in column 0 and one column per resource; data column i
    /// is described by row i-1 of the columns table (instrument and resource names, type, unit).
    /// The look (header, colours, grids, markers, the digital input that shades the chart) and the
    /// Y axes come from the profile.
    /// </summary>
    public class Chart : WebUserControl
    {
        #region Members

        protected System.Web.UI.WebControls.Image imgChart;

        private const int ChartWidth = 780;
        private const int ChartHeight = 420;

        #endregion

        #region Public methods

        /// <summary>
        /// Draws the chart of the given values. Real-time values carry the sample order as their
        /// time, so the X axis then shows elapsed time and fits the samples; historical values are
        /// shown from start to end.
        /// </summary>
        public void SetEntryValues(ProfileDTO profile, DataTable values, DataTable columns, bool isRealTime, DateTime start, DateTime end)
        {
            ProfileChartSettingsDTO settings = profile.ChartSettings ?? new ProfileChartSettingsDTO();

            GraphPane pane = new GraphPane(new RectangleF(0, 0, ChartWidth, ChartHeight), settings.Header, string.Empty, string.Empty);
            pane.Fill = new Fill(Color.White);
            pane.Chart.Fill = new Fill(settings.ColorBack);
            pane.Legend.Position = LegendPos.Bottom;

            #region X axis

            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.Format = isRealTime ? "HH:mm:ss" : "dd/MM HH:mm";
            if (!isRealTime && end > start)
            {
                pane.XAxis.Scale.Min = new XDate(start);
                pane.XAxis.Scale.Max = new XDate(end);
                SetSteps(pane.XAxis.Scale, settings.NumSeparatorXMain, settings.NumSeparatorXSec);
            }
            SetGrids(pane.XAxis.MajorGrid, pane.XAxis.MinorGrid, settings);

            #endregion

            #region Y axes

            // One Y axis per profile axis, on its side, in its order; resources are put on the axis
            // of their measure unit, or on the first axis.
            Dictionary<string, Axis> axesByUnit = new Dictionary<string, Axis>();
            List<ProfileChartAxesDTO> profileAxes = new List<ProfileChartAxesDTO>();
            if (profile.ChartAxes != null)
                profileAxes.AddRange(profile.ChartAxes);
            profileAxes.Sort(delegate(ProfileChartAxesDTO a, ProfileChartAxesDTO b) { return a.NumOrder.CompareTo(b.NumOrder); });

            int leftCount = 0;
            int rightCount = 0;
            Axis firstAxis = pane.YAxis;
            foreach (ProfileChartAxesDTO profileAxis in profileAxes)
            {
                Axis axis;
                if (profileAxis.PositionAxis == ChartAxisPosition.Left)
                {
                    axis = leftCount == 0 ? (Axis)pane.YAxis : pane.YAxisList[pane.AddYAxis(profileAxis.UM)];
                    leftCount++;
                }
                else
                {
                    axis = rightCount == 0 ? (Axis)pane.Y2Axis : pane.Y2AxisList[pane.AddY2Axis(profileAxis.UM)];
                    rightCount++;
                }
                axis.IsVisible = true;
                axis.Title.Text = profileAxis.UM;
                axis.Scale.Min = profileAxis.YMin;
                axis.Scale.Max = profileAxis.YMax;
                SetSteps(axis.Scale, settings.NumSeparatorYMain, settings.NumSeparatorYSec);
                if (axesByUnit.Count == 0)
                    firstAxis = axis;
                if (!axesByUnit.ContainsKey(profileAxis.UM ?? string.Empty))
                    axesByUnit.Add(profileAxis.UM ?? string.Empty, axis);
            }
            SetGrids(firstAxis.MajorGrid, firstAxis.MinorGrid, settings);

            #endregion

            #region Curves and sections

            if (values != null && columns != null)
            {
                for (int col = 1; col < values.Columns.Count && col - 1 < columns.Rows.Count; col++)
                {
                    DataRow desc = columns.Rows[col - 1];
                    int resourceId = Convert.ToInt32(desc["ID_VirtualResource"]);
                    ResourceType resourceType = (ResourceType)Convert.ToInt32(desc["ResourceType"]);

                    if (resourceType == ResourceType.Analog)
                    {
                        PointPairList points = new PointPairList();
                        foreach (DataRow row in values.Rows)
                        {
                            double x = new XDate(Convert.ToDateTime(row[0]));
                            points.Add(x, row[col] == DBNull.Value ? PointPair.Missing : Convert.ToDouble(row[col]));
                        }

                        string label = desc["VIName"] + " - " + desc["VRName"];
                        LineItem curve = pane.AddCurve(label, points, ProfileDTO.GetResColor(profile.Resources, resourceId), SymbolType.Circle);
                        curve.Symbol.IsVisible = settings.ViewMarker;
                        curve.Symbol.Size = 4;

                        Axis axis;
                        string unit = WebHelper.GetDescResourceUnit(Convert.ToInt32(desc["MeasureUnitID"]));
                        if (!axesByUnit.TryGetValue(unit, out axis))
                            axis = firstAxis;
                        curve.IsY2Axis = axis is Y2Axis;
                        curve.YAxisIndex = curve.IsY2Axis ? pane.Y2AxisList.IndexOf((Y2Axis)axis) : pane.YAxisList.IndexOf((YAxis)axis);
                    }
                    else if (resourceId == settings.IDDigitalRes)
                    {
                        AddSections(pane, values, col, settings.ColorSection);
                    }
                }
            }

            #endregion

            imgChart.ImageUrl = "data:image/png;base64," + Convert.ToBase64String(Draw(pane));
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Main divisions split the scale into that many steps; secondary divisions split each main
        /// step. Zero leaves ZedGraph's own steps.
        /// </summary>
        private static void SetSteps(Scale scale, short mainDivisions, short secDivisions)
        {
            if (mainDivisions > 0)
            {
                scale.MajorStep = (scale.Max - scale.Min) / mainDivisions;
                if (secDivisions > 0)
                    scale.MinorStep = scale.MajorStep / secDivisions;
            }
        }

        private static void SetGrids(MajorGrid mainGrid, MinorGrid secGrid, ProfileChartSettingsDTO settings)
        {
            mainGrid.IsVisible = true;
            mainGrid.Color = settings.ColorGridMain;
            mainGrid.PenWidth = Math.Max((short)1, settings.MainGridWidth);
            secGrid.IsVisible = settings.ViewSecGrid;
            secGrid.Color = settings.ColorGridSec;
            secGrid.PenWidth = Math.Max((short)1, settings.SecGridWidth);
        }

        /// <summary>
        /// Shades, behind the grid, each stretch of time in which the digital input is on.
        /// </summary>
        private static void AddSections(GraphPane pane, DataTable values, int col, Color color)
        {
            double sectionStart = double.NaN;
            double x = 0;
            foreach (DataRow row in values.Rows)
            {
                x = new XDate(Convert.ToDateTime(row[0]));
                bool isOn = row[col] != DBNull.Value && Convert.ToDouble(row[col]) != 0;
                if (isOn && double.IsNaN(sectionStart))
                {
                    sectionStart = x;
                }
                else if (!isOn && !double.IsNaN(sectionStart))
                {
                    AddSection(pane, sectionStart, x, color);
                    sectionStart = double.NaN;
                }
            }
            if (!double.IsNaN(sectionStart))
                AddSection(pane, sectionStart, x, color);
        }

        private static void AddSection(GraphPane pane, double from, double to, Color color)
        {
            BoxObj box = new BoxObj(from, 0, to - from, 1, Color.Empty, color);
            box.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            box.IsClippedToChartRect = true;
            box.ZOrder = ZOrder.F_BehindGrid;
            pane.GraphObjList.Add(box);
        }

        private static byte[] Draw(GraphPane pane)
        {
            using (Bitmap bitmap = new Bitmap(ChartWidth, ChartHeight))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    pane.AxisChange(graphics);
                    pane.Draw(graphics);
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }

        #endregion

        #region Labels and images

        protected override void SetLabels()
        {
        }

        protected override void SetImages()
        {
        }

        #endregion
    }
}
