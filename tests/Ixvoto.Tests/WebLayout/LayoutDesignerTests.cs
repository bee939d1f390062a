using System;
using System.Linq;
using System.Web.Script.Serialization;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Service.Common.Layout;
using Ixvoto.Renvora.Service.Common.Layout.DTOs;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs;
using Ixvoto.Tests.Service;
using Xunit;

namespace Ixvoto.Tests.WebLayout
{
    /// <summary>
    /// The layout designer (Settings > Layout designer, LayoutDesigner02): the layout goes to the
    /// page as JSON ("load") and comes back with its elements added, changed or deleted ("save"),
    /// through the calls the page makes, against the running service.
    /// </summary>
    public class LayoutDesignerTests : IClassFixture<RenvoraServiceHost>
    {
        private readonly JavaScriptSerializer _serializer = new JavaScriptSerializer(new DtoTypeResolver());

        public LayoutDesignerTests(RenvoraServiceHost host)
        {
            LayoutPageManager.Type = ManagerType.WEB;
        }

        private LayoutDTO Load(int id)
        {
            string json = _serializer.Serialize(DtoConverter.ToDto(LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id)));
            return _serializer.Deserialize<LayoutDTO>(json);
        }

        private void Save(LayoutDTO layout)
        {
            LayoutDTO posted = _serializer.Deserialize<LayoutDTO>(_serializer.Serialize(layout));
            new LayoutImageManager().SetImageIndexes(posted);
            LayoutPageManager.Instance.SaveLayout(DtoConverter.ToDomainObject(posted));
        }

        [Fact]
        public void AnElementIsAddedChangedAndDeleted()
        {
            string name = "Designer " + Guid.NewGuid().ToString("N").Substring(0, 6);
            LayoutPageManager.Instance.LayoutPersister(new LayoutPageHeader { Name = name, Resolution = "1024", BackColor = 255 }, (int)LayoutActions.Save);
            int id = LayoutPageManager.Instance.LoadLayouts().Single(l => l.Name == name).Id;
            try
            {
                LayoutDTO layout = Load(id);
                layout.objects.Add(new ElementDTO { type = ObjectTypeDTO.text_value, x = 10, y = 20, w = 80, h = 20, caption = "Temperature", fontName = "Arial", unit = "", resources = { new ResourceDTO("230") } });
                Save(layout);

                LayoutObject added = LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id).Objects.Single();
                Assert.Equal(ObjectType.Numeric, added.Type);
                Assert.Equal("Temperature", added.Caption);
                Assert.Equal(150, added.Left);
                Assert.Equal(230, added.Resources.Single().Id);

                layout = Load(id);
                ElementDTO element = (ElementDTO)layout.objects.Single();
                element.caption = "Humidity";
                element.x = 30;
                Save(layout);

                LayoutObject changed = LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id).Objects.Single();
                Assert.Equal("Humidity", changed.Caption);
                Assert.Equal(450, changed.Left);

                layout = Load(id);
                layout.objects.Clear();
                Save(layout);
                Assert.Empty(LayoutPageManager.Instance.LoadFullLayouts().Single(l => l.Id == id).Objects);
            }
            finally
            {
                LayoutPageManager.Instance.LayoutPersister(new LayoutPageHeader { Id = id }, (int)LayoutActions.Delete);
            }
        }
    }
}
