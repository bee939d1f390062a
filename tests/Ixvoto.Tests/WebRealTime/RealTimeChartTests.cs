/*
 * Covers the real-time chart path. A queue of samples, each a dictionary from resource id to
 * CdmValue, is turned by RenvoraDb.GetRealTimeDataValues into a value table and a column table for
 * the profile's resources. The Chart control then renders those tables into a PNG data URL. A
 * second test round-trips such a queue through a DataContractSerializer built with the known types
 * of the GetLastNResValues operation. AddResource is an internal helper that the historical table
 * test also calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Presentation.Web.UC;
using Ixvoto.Renvora.Service.Proxy;
using Ixvoto.Tests.Renvora;
using Xunit;

namespace Ixvoto.Tests.WebRealTime
{
    /// <summary>
    /// Data > Real-time chart: the last values the service keeps (a queue of samples) reach the page
    /// through the service, become the profile's chart table and are drawn by the chart control
    /// (ZedGraph) into a PNG.
    /// </summary>
    public class RealTimeChartTests
    {
        [Fact]
        public void TheLastValuesOfTheProfileResourcesAreDrawn()
        {
            string device = "RT chart " + Guid.NewGuid().ToString("N").Substring(0, 8);
            RenvoraDatabase.Scalar("INSERT INTO VirtualInstruments (Name, ValidateStartDate) VALUES (@n, @d)",
                new SqlParameter("@n", device), new SqlParameter("@d", DateTime.Now.AddDays(-1)));
            int instrument = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT MAX(ID_VirtualInstrument) FROM VirtualInstruments WHERE Name = @n", new SqlParameter("@n", device)));
            try
            {
                // The returned ids key both the samples and the profile's resources.
                int temperature = AddResource(instrument, "Temperature", 1);
                int door = AddResource(instrument, "Door", 2);

                Queue samples = new Queue();
                // Three samples: temperature 4.5, 5.5 and 6.5, door 0, 1 and 0.
                for (int i = 0; i < 3; i++)
                {
                    Dictionary<int, CdmValue> sample = new Dictionary<int, CdmValue>();
                    sample.Add(temperature, new CdmValue(DateTime.Now, temperature, 4.5 + i));
                    sample.Add(door, new CdmValue(DateTime.Now, door, i % 2));
                    sample.Add(-1, new CdmValue(DateTime.Now, -1, 99));   // not in the profile
                    samples.Enqueue(sample);
                }

                // The door is named the profile's digital resource, and a single default axis is
                // given.
                ProfileDTO profile = new ProfileDTO();
                profile.Resources = new List<ProfileResourceDTO> { new ProfileResourceDTO(temperature, Color.Red), new ProfileResourceDTO(door, Color.Blue) };
                profile.ChartSettings = new ProfileChartSettingsDTO();
                profile.ChartSettings.IDDigitalRes = door;
                profile.ChartAxes = new List<ProfileChartAxesDTO> { new ProfileChartAxesDTO() };

                DataTable values, columns;
                // The column table gets one row per profile resource, so the -1 entry is dropped
                // and 2 rows remain. The value table gets one row per sample, 3 rows.
                new RenvoraDb().GetRealTimeDataValues(samples, profile.Resources, out values, out columns);
                Assert.Equal(2, columns.Rows.Count);
                Assert.Equal(3, values.Rows.Count);
                // Row 2 is the third sample, so temperature is 4.5 + 2 = 6.5, read from the column
                // named ResourceID_ plus the id.
                Assert.Equal(6.5, Convert.ToDouble(values.Rows[2]["ResourceID_" + temperature]));

                // The control is used outside a page, so its private imgChart field is given an
                // Image by reflection for SetEntryValues to write into.
                Chart chart = new Chart();
                System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
                typeof(Chart).GetField("imgChart", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(chart, image);
                chart.SetEntryValues(profile, values, columns, true, DateTime.Now, DateTime.Now);

                // The picture arrives as a base64 data URL. Decoding it and loading it as a Bitmap
                // shows it is a real PNG.
                const string prefix = "data:image/png;base64,";
                Assert.StartsWith(prefix, image.ImageUrl);
                using (Bitmap png = new Bitmap(new MemoryStream(Convert.FromBase64String(image.ImageUrl.Substring(prefix.Length)))))
                {
                    Assert.True(png.Width > 0 && png.Height > 0);
                }
            }
            finally
            {
                // Resources are deleted before their device.
                RenvoraDatabase.Scalar("DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr = @i", new SqlParameter("@i", instrument));
                RenvoraDatabase.Scalar("DELETE FROM VirtualInstruments WHERE ID_VirtualInstrument = @i", new SqlParameter("@i", instrument));
            }
        }

        /// <summary>
        /// The round trip runs without a live service, using only the contract's description.
        /// </summary>
        [Fact]
        public void TheLastValuesCrossTheServiceBoundary()
        {
            // The service contract's GetLastNResValues answers a queue of samples, each a
            // Dictionary<int, CdmValue>: the serializer WCF uses must know them.
            OperationDescription operation = ContractDescription.GetContract(typeof(IWCFRenvoraServicePlantValues)).Operations.Find("GetLastNResValues");
            Queue samples = new Queue();
            Dictionary<int, CdmValue> sample = new Dictionary<int, CdmValue>();
            sample.Add(12, new CdmValue(DateTime.Now, 12, 4.5));
            samples.Enqueue(sample);

            // The serializer gets the operation's known types. If Dictionary<int, CdmValue> were
            // not among them, writing the queue's items would throw.
            DataContractSerializer serializer = new DataContractSerializer(typeof(Queue), operation.KnownTypes);
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, samples);
            stream.Position = 0;
            // The stream is rewound above so this read starts at the first byte written.
            Queue received = (Queue)serializer.ReadObject(stream);

            // Peek reads the first sample without taking it off the queue.
            CdmValue value = ((Dictionary<int, CdmValue>)received.Peek())[12];
            Assert.Equal(12, value.ResourceId);
            Assert.Equal(4.5, value.ResourceValue);
        }

        /// <summary>
        /// Inserts a resource and returns the largest resource id of the instrument. That is the
        /// new one only while no other insert for the same instrument runs in between.
        /// </summary>
        internal static int AddResource(int instrument, string name, int type)
        {
            RenvoraDatabase.Scalar("INSERT INTO VirtualResources (Ref_IDVirtualInstr, Name, ResourceType, ValidateStartDate) VALUES (@i, @n, @t, @d)",
                new SqlParameter("@i", instrument), new SqlParameter("@n", name), new SqlParameter("@t", type), new SqlParameter("@d", DateTime.Now.AddDays(-1)));
            return Convert.ToInt32(RenvoraDatabase.Scalar("SELECT MAX(ID_VirtualResource) FROM VirtualResources WHERE Ref_IDVirtualInstr = @i", new SqlParameter("@i", instrument)));
        }
    }
}
