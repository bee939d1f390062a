/*
 * Tests the layout designer's load and save paths, both through the managers directly and on the
 * served site. Load and Save do what the page does: they turn the stored layout into a DTO and
 * back through the same JSON serializer, so only what survives JSON reaches the test or
 * SaveLayout. ScriptSave runs the designer's own script in Jint, with stubbed browser objects, to
 * produce the form fields it would post. One test makes, reopens, shows and deletes a layout on
 * the site. The other adds, changes and deletes one element through the managers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Service.Common.Layout;
using Ixvoto.Renvora.Service.Common.Layout.DTOs;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Jint;
using Xunit;

namespace Ixvoto.Tests.WebLayout
{
    /// <summary>
    /// The layout designer (Settings > Layout designer, LayoutDesigner02): the layout goes to the
    /// page as JSON ("load") and comes back with its elements added, changed or deleted ("save"),
    /// through the calls the page makes and on the served site, against the running service.
    /// </summary>
    public class LayoutDesignerTests : IClassFixture<RenvoraServiceHost>
    {
        /// <summary>
        /// The type resolver writes and reads the __type field, so the entries of a layout's
        /// objects list come back as ElementDTO; the script's rows carry the same field.
        /// </summary>
        private readonly JavaScriptSerializer _serializer = new JavaScriptSerializer(new DtoTypeResolver());

        public LayoutDesignerTests(RenvoraServiceHost host)
        {
            // The manager is set to its web type, as in the web application.
            LayoutPageManager.Type = ManagerType.WEB;
        }

        private LayoutDTO Load(int id)
        {
            // Single throws if the id is missing, so a layout that failed to save fails here.
            string json = _serializer.Serialize(DtoConverter.ToDto(LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id)));
            return _serializer.Deserialize<LayoutDTO>(json);
        }

        private void Save(LayoutDTO layout)
        {
            // The round trip means SaveLayout gets what a page post would deserialize, not the
            // instance the test edited.
            LayoutDTO posted = _serializer.Deserialize<LayoutDTO>(_serializer.Serialize(layout));
            // Image indexes are set on the DTO before it is converted, as the page does on save.
            new LayoutImageManager().SetImageIndexes(posted);
            LayoutPageManager.Instance.SaveLayout(DtoConverter.ToDomainObject(posted));
        }

        /// <summary>
        /// What the designer's script (ldSave in LayoutDesigner.js) posts for the rows of the element
        /// table: a button with a command, a link and a value, each on a device or resource id.
        /// </summary>
        private static IDictionary<string, string> ScriptSave(string loaded)
        {
            Engine js = new Engine();
            // The script is read relative to the test output folder, so it is the site's file, not
            // a copy.
            js.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Ixvoto.Renvora.Presentation.Web/site/media/js/LayoutDesigner.js")));
            // The XMLHttpRequest stub keeps the sent body in posted, and document returns one
            // table holding three rows. Each row gives kind, caption, resources and command: kind
            // 6 "Defrost" on resource 3 with command 3, kind 7 "Cold room" on 3, and kind 2
            // "Temperature" on 1. The test expects them back as a button, a link and a value.
            js.Execute(@"var posted = null;
                function XMLHttpRequest() { this.open = function () { }; this.setRequestHeader = function () { }; this.send = function (body) { posted = body; }; }
                function row(kind, caption, resources, command) {
                    return { element: { __type: 'ElementDTO', id: 0, type: 2, x: 10, y: 10, w: 80, h: 20, z: 0, caption: '', unit: '', fontName: 'Arial', fontSize: 10, resources: [] },
                        kind: { value: kind }, caption: { value: caption }, x: { value: '10' }, y: { value: '10' }, w: { value: '80' }, h: { value: '20' },
                        resources: { value: resources }, command: { value: command } };
                }
                var rows = [row('6', 'Defrost', '3', '3'), row('7', 'Cold room', '3', '0'), row('2', 'Temperature', '1', '0')];
                var document = { getElementById: function () { return { tBodies: [{ rows: rows }] }; } };");
            js.SetValue("loaded", loaded);
            // ldSave reads the layout from ldLayout, so the loaded JSON is parsed into it first.
            js.Execute("ldLayout = JSON.parse(loaded); ldSave();");
            // Split by hand: System.Web's HttpUtility would put the web configuration in place of the
            // test host's (Mono), and the tests after this one would lose its connection strings.
            return js.GetValue("posted").AsString().Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
        }

        /// <summary>
        /// Signed in, a layout of size 1024x768 is created on the layout list (LayoutDesigner01),
        /// opened in the designer, given a button, a link and a value through the designer's script,
        /// and comes back as made in the designer and on the run-time page (Layout02).
        /// </summary>
        [Fact]
        public void ALayoutIsMadeOnTheSiteAndShownAsItWasMade()
        {
            // A random suffix keeps the name unique, so the list and the id lookup match only this
            // layout.
            string name = "Site " + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (WebSite site = new WebSite())
            {
                site.Login();
                site.Get("/Settings/LayoutDesigner01.aspx");
                // Record id -1 with the saving action creates a new layout.
                string page = site.Post("/Settings/LayoutDesigner01.aspx", new Dictionary<string, string> { { "wdeUserAction", "saving" }, { "wdeRecordId", "-1" }, { "layoutname", name }, { "size", "1024x768" }, { "backcolor", "#FFFFFF" } });
                // The id is read from the list's HTML-escaped JSON, next to this layout's name.
                string id = Regex.Match(page, "wdeRecordId&quot;:(\\d+),&quot;layoutname&quot;:&quot;" + name).Groups[1].Value;
                try
                {
                    Assert.Contains(">" + name + "</a></td><td>1024x768</td>", page);
                    // Opening the record redirects to the designer page for that layout.
                    site.Post("/Settings/LayoutDesigner01.aspx", new Dictionary<string, string> { { "wdeUserAction", "opening" }, { "wdeRecordId", id } });
                    Assert.EndsWith("/Settings/LayoutDesigner02.aspx", site.Url.AbsolutePath);
                    string loaded = site.Post("/Settings/LayoutDesigner02.aspx", new Dictionary<string, string> { { "exec", "load" } });
                    // The page answers a successful save with 'state':'ack'.
                    Assert.Contains("'state':'ack'", site.Post("/Settings/LayoutDesigner02.aspx", ScriptSave(loaded)));

                    // The designer and the run-time page are each loaded again, and both must show
                    // what the script saved.
                    site.Get("/Settings/LayoutDesigner02.aspx");
                    LayoutDTO reopened = _serializer.Deserialize<LayoutDTO>(site.Post("/Settings/LayoutDesigner02.aspx", new Dictionary<string, string> { { "exec", "load" } }));
                    site.Get("/Tools/Layout02.aspx?id=" + id);
                    LayoutDTO shown = _serializer.Deserialize<LayoutDTO>(site.Post("/Tools/Layout02.aspx", new Dictionary<string, string> { { "exec", "load" } }));
                    foreach (LayoutDTO layout in new[] { reopened, shown })
                    {
                        Assert.Equal("1024x768", layout.resolution);
                        List<ElementDTO> elements = layout.objects.Cast<ElementDTO>().ToList();
                        Assert.Equal(new[] { ObjectTypeDTO.button, ObjectTypeDTO.text_link, ObjectTypeDTO.text_value }, elements.Select(e => e.type).ToArray());
                        Assert.Equal(new[] { "Defrost", "Cold room", "Temperature" }, elements.Select(e => e.caption).ToArray());
                        Assert.Equal(new[] { "3", "3", "1" }, elements.Select(e => e.resources.Single().id).ToArray());
                        // The button's command 3 comes back as its function code.
                        Assert.Equal(3, elements[0].functionCode);
                    }
                }
                finally
                {
                    // The list page is fetched before the delete post, as it was before the save.
                    site.Get("/Settings/LayoutDesigner01.aspx");
                    site.Post("/Settings/LayoutDesigner01.aspx", new Dictionary<string, string> { { "wdeUserAction", "deleting" }, { "wdeRecordId", id } });
                }
                // After the delete, the list no longer shows the name.
                Assert.DoesNotContain(name, site.Get("/Settings/LayoutDesigner01.aspx"));
            }
        }

        [Fact]
        public void AnElementIsAddedChangedAndDeleted()
        {
            string name = "Designer " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The layout is made through the manager with a unique name and then found by that
            // name.
            LayoutPageManager.Instance.LayoutPersister(new LayoutPageHeader { Name = name, Resolution = "1024", BackColor = 255 }, (int)LayoutActions.Save);
            int id = LayoutPageManager.Instance.LoadLayouts().Single(l => l.Name == name).Id;
            try
            {
                LayoutDTO layout = Load(id);
                // The resource id is posted as the string "230" and stored as the number 230.
                layout.objects.Add(new ElementDTO { type = ObjectTypeDTO.text_value, x = 10, y = 20, w = 80, h = 20, caption = "Temperature", fontName = "Arial", unit = "", resources = { new ResourceDTO("230") } });
                Save(layout);

                LayoutObject added = LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id).Objects.Single();
                Assert.Equal(ObjectType.Numeric, added.Type);
                Assert.Equal("Temperature", added.Caption);
                // The stored Left is 15 times the DTO's x: 10 gives 150, and 30 later gives 450.
                Assert.Equal(150, added.Left);
                Assert.Equal(230, added.Resources.Single().Id);

                layout = Load(id);
                // The element is edited on a freshly loaded layout; Single after the save shows it
                // was changed rather than added again.
                ElementDTO element = (ElementDTO)layout.objects.Single();
                element.caption = "Humidity";
                element.x = 30;
                Save(layout);

                LayoutObject changed = LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id).Objects.Single();
                Assert.Equal("Humidity", changed.Caption);
                Assert.Equal(450, changed.Left);

                layout = Load(id);
                // Saving a layout with an empty objects list removes its stored element.
                layout.objects.Clear();
                Save(layout);
                Assert.Empty(LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id).Objects);
            }
            finally
            {
                // The delete needs only the layout id.
                LayoutPageManager.Instance.LayoutPersister(new LayoutPageHeader { Id = id }, (int)LayoutActions.Delete);
            }
        }
    }
}
