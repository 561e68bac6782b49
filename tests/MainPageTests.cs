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
            // Output is redirected before Start, so anything written during launch and the first
            // navigation also goes to the writer.
            Console.SetOut(output);
            Phone.Start(app);
        }

        private string Box(string name)
        {
            // The cast throws if the name is missing or names something other than a TextBox, and
            // that fails the test.
            return ((TextBox)((FrameworkElement)app.RootVisual).FindName(name)).Text;
        }

        // Types and taps each line on the stand-in phone and returns what the app wrote meanwhile.
        private string Enter(params string[] lines)
        {
            // The buffer is cleared first, so the result holds only what these lines wrote, such
            // as message box text, and not earlier output.
            output.GetStringBuilder().Clear();
            foreach (string line in lines)
                Phone.Enter((FrameworkElement)app.RootVisual, line);
            // Console.WriteLine ends lines with Environment.NewLine, which is "\r\n" on Windows,
            // so removing "\r" lets the expected strings use "\n" on any platform.
            return output.ToString().Replace("\r", "");
        }

        private void AssertBoxes(string provinceName, string shortName, string city, string areaCode)
        {
            Assert.Equal(new[] { provinceName, shortName, city, areaCode },
                new[] { Box("ProvinceNameTextBox"), Box("ShortNameTextBox"), Box("CityTextBox"), Box("AreaCodeTextBox") });
        }

        [Fact]
        public void StartShowsMainPageWithEmptyBoxesInTheRootFrame()
        {
            // FindName on the frame also reaches the page, because the page is the frame's only
            // item.
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.Equal("简称查询", ((TextBlock)app.RootFrame.FindName("PageTitle")).Text);
            AssertBoxes("", "", "", "");
        }

        [Fact]
        public void SearchShortNameFindsAFullNameAndRefusesAnEmptyOrUnknownOne()
        {
            Assert.Equal("请输入省份全称查询简称和其他信息!\n", Enter("SearchShortNameButton"));
            AssertBoxes("", "", "", "");
            Assert.Equal("", Enter("ProvinceNameTextBox=浙江省", "SearchShortNameButton"));
            AssertBoxes("浙江省", "浙", "杭州", "0571");
            // "浙江" lacks the "省" of the full name and is refused; the province box ends up empty
            // while the earlier results stay.
            Assert.Equal("查询失败！请输入合法的省份全称！\n", Enter("ProvinceNameTextBox=浙江", "SearchShortNameButton"));
            AssertBoxes("", "浙", "杭州", "0571");
        }

        [Fact]
        public void SearchProvinceNameFindsEitherShortNameAndRefusesAnEmptyOrUnknownOne()
        {
            Assert.Equal("请输入省份简称查询全称和其他信息!\n", Enter("SearchProvinceNameButton"));
            AssertBoxes("", "", "", "");
            Enter("ShortNameTextBox=沪", "SearchProvinceNameButton");
            AssertBoxes("上海市", "沪", "上海", "021");
            Enter("ShortNameTextBox=蜀", "SearchProvinceNameButton");
            AssertBoxes("四川省", "蜀", "成都", "028");
            // The combined form "川/蜀" is refused even though "蜀" alone was found above.
            Assert.Equal("查询失败！请输入合法的省份简称！\n", Enter("ShortNameTextBox=川/蜀", "SearchProvinceNameButton"));
            AssertBoxes("四川省", "", "成都", "028");
        }

        [Fact]
        public void ResetEmptiesAllFourBoxes()
        {
            Enter("ProvinceNameTextBox=澳门特别行政区", "SearchShortNameButton");
            AssertBoxes("澳门特别行政区", "澳", "澳门", "00853");
            Enter("ResetButton");
            AssertBoxes("", "", "", "");
        }

        [Fact]
        public void HelpShowsTheHelpTextUnderItsCaption()
        {
            // Only the caption and the start of the help text are checked.
            Assert.StartsWith("软件说明\n        本软件可以根据中国省", Enter("HelpButton"));
        }
    }
}
