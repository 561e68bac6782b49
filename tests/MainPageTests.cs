using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Stubs;
using Xunit;

namespace ChinaProvinceShortName.Tests
{
    // One class, so its tests, which share the stand-in phone's static state and standard output, run one at a time.
    public class MainPageTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly App app = new App();

        public MainPageTests()
        {
            Console.SetOut(output);
            Phone.Start(app);
        }

        private string Box(string name)
        {
            return ((TextBox)((FrameworkElement)app.RootVisual).FindName(name)).Text;
        }

        [Fact]
        public void StartShowsMainPageWithEmptyBoxesInTheRootFrame()
        {
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.Equal("简称查询", ((TextBlock)app.RootFrame.FindName("PageTitle")).Text);
            Assert.All(new[] { "ProvinceNameTextBox", "ShortNameTextBox", "CityTextBox", "AreaCodeTextBox" }, name => Assert.Equal("", Box(name)));
        }
    }
}
