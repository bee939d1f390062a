/*
 * Checks how the naming page's ApplyTemplate matches the resources of a template file to a
 * device's resources. The test writes one XML template into a fresh temporary folder, lists it
 * through NetworksTemplateManager.GetAll and loads it by its file name. It then applies the
 * template to a device with four resources and checks which resources got names and delays. The
 * folder is deleted in the finally block even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Ixvoto.Enums;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Settings;
using Xunit;

namespace Ixvoto.Tests.WebDiscover
{
    /// <summary>
    /// Settings > Networks > Naming: a template of the /Templates/ folder chosen in the list gives
    /// the resources of a selected device its names and alarm delays (Apply template).
    /// </summary>
    public class NamingTemplateTests
    {
        // The page's own ApplyTemplate, on a page not constructed: a constructed page starts
        // System.Web's runtime, which takes over the configuration of the whole test run.
        private static void ApplyTemplate(NetworksGridPostedDeviceInfo device, NetworksDeviceTemplate template)
        {
            // No constructor or field initializer runs, so every field of the page keeps its
            // default value.
            object page = FormatterServices.GetUninitializedObject(typeof(Networks_Naming));
            // ApplyTemplate is private, so it is found by reflection; an exception inside it
            // reaches the test wrapped in a TargetInvocationException.
            typeof(Networks_Naming).GetMethod("ApplyTemplate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { device, template });
        }

        private static NetworksGridPostedResourceInfo Resource(NetworksGridPostedDeviceInfo device, string code, ResourceType type)
        {
            NetworksGridPostedResourceInfo resource = new NetworksGridPostedResourceInfo(code, type);
            // "unnamed" marks a resource that no template entry matched.
            resource.Name = "unnamed";
            device.PostedResources.Add(resource);
            return resource;
        }

        [Fact]
        public void TheTemplateNamesTheSensorsByTheirOrderAndTheOtherResourcesByTheirCode()
        {
            string folder = Path.Combine(Path.GetTempPath(), "naming-templates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "Cold room.xml"),
                    "<DeviceTemplate><Resource Code=\"1\" Type=\"DigitalSensor\" Delay=\"5\" Name=\"Door\" />" +
                    "<Resource Code=\"0\" Type=\"AnalogSensor\" Delay=\"10\" Name=\"Air\" />" +
                    "<Resource Code=\"10\" Type=\"Alarm\" Delay=\"2\" Name=\"High temperature\" /></DeviceTemplate>");
                // Single requires exactly one listed template; FileName comes without its
                // extension, so ".xml" is added when loading.
                NetworksDeviceTemplate listed = NetworksTemplateManager.GetAll(folder).Single();
                NetworksDeviceTemplate template = NetworksTemplateManager.LoadFromFile(Path.Combine(folder, listed.FileName + ".xml"));

                NetworksGridPostedDeviceInfo device = new NetworksGridPostedDeviceInfo();
                // Sensors match by their position among sensors of the same type, not by their own
                // code. The analog entry has Code 0, so it names the first analog sensor, air
                // ("7"). The digital entry has Code 1, so it names the second digital sensor, door
                // ("4"), and light stays unnamed.
                NetworksGridPostedResourceInfo air = Resource(device, "7", ResourceType.AnalogSensor);
                NetworksGridPostedResourceInfo light = Resource(device, "3", ResourceType.DigitalSensor);
                NetworksGridPostedResourceInfo door = Resource(device, "4", ResourceType.DigitalSensor);
                // The alarm entry matches by its own code, 10.
                NetworksGridPostedResourceInfo alarm = Resource(device, "10", ResourceType.Alarm);
                ApplyTemplate(device, template);

                Assert.Equal("Air", air.Name);
                Assert.Equal(10, air.Delay);
                Assert.Equal("unnamed", light.Name);
                Assert.Equal("Door", door.Name);
                Assert.Equal(5, door.Delay);
                Assert.Equal("High temperature", alarm.Name);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
