using System;
using System.IO;
using Xunit;
using ZALRIREN.Framework.Components.Controls.CustomComponents;

namespace ZALRIREN.Tests.Components
{
    /// <summary>
    /// The toolbox's groups and components, as its data provider reads them from the file beside
    /// the program.
    /// </summary>
    [Collection("ProgramFolderFiles")]
    public class ComponentsToolBoxDataTests
    {
        [Fact]
        public void MenusAndComponents_ReadFromTheFileOnEveryCall()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource", "Config", "ComponentsToolBox.json");
            var shipped = File.ReadAllText(path);
            try
            {
                Assert.Equal(3, ComponentsDataProvider.GetMenuList().Count);
                Assert.Empty(ComponentsDataProvider.GetComponentCanUse());

                File.WriteAllText(path, "{ \"Menus\": [ { \"ID\": 7, \"Name\": \"行情\" } ], \"Components\": [ { \"ID\": 70, \"Name\": \"报价看板\", \"GroupID\": 7, "
                    + "\"AssemblyLocation\": \"Quotes.dll\", \"ClassName\": \"Quotes.Board\", \"Width\": 400, \"Height\": 300, \"ImageKey\": \"\\ue875\" } ] }");

                var menu = Assert.Single(ComponentsDataProvider.GetMenuList());
                Assert.Equal((7, "行情"), (menu.ID, menu.Name));
                var component = Assert.Single(ComponentsDataProvider.GetComponentCanUse());
                Assert.Equal((70, "报价看板", 7, "Quotes.dll", "Quotes.Board", 400d, 300d, "\ue875"),
                    (component.ID, component.Name, component.GroupID, component.AssemblyLocation, component.ClassName, component.Width, component.Height, component.ImageKey));
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
        }
    }
}
