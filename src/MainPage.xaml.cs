/*
 * Loads province records from Province.xml once, when the page is built, and answers two lookups
 * from that in-memory list: full name to short name, or short name to full name. Each lookup also
 * fills the capital city and area code boxes. Each button handler rejects empty input with a
 * message before calling its search. A failed search shows an error and clears only the box the
 * user typed in, while Reset clears all four boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Xml.Linq;

namespace ChinaProvinceShortName
{
    public partial class MainPage : PhoneApplicationPage
    {

        /// <summary>
        /// Help text shown as-is by HelpButton_Click; the leading spaces and line breaks in this
        /// verbatim string appear in the message box.
        /// </summary>
        private const string ABOUT=@"        本软件可以根据中国省(直辖市、自治区、特别行政区)的全称查询简称、省会城市和省会区号，或者根据简称查询全称、省会城市和省会区号，使用方法如下：
        1、输入全称查询简称：输入中国省(直辖市、自治区、特别行政区)的全称：如'浙江省'、'北京市'、'内蒙古自治区'、'香港特别行政区'，点击'查简称'按钮，就会得到查询结果，若全称不合法或者范围过大，会弹出错误提示，请重新输入正确的全称查询。
        2、输入简称查询全称：输入中国省(直辖市、自治区、特别行政区)的简称，如：'浙'、'京'、'沪'，点击'查全称'按钮，就会得到查询结果，若简称不合法或者范围过大，会弹出错误提示，请重新输入正确的简称查询。
";
        /// <summary>
        /// Filled once by PrepareList from the constructor; both searches scan it in file order and
        /// stop at the first match.
        /// </summary>
        List<Province> provinceList = new List<Province>();
        List<Cell> cellList;
        
        public MainPage()
        {
            InitializeComponent();
            PrepareList();
           
        }
        private void PrepareList()
        {
            XDocument xdoc = XDocument.Load("Province.xml");
            var query = from cell in xdoc.Descendants("Cell")
                        select new Cell
                        {
                            Property=(string)cell.Attribute("property"),
                            Data=(string)cell.Element("Data")
                        };
            cellList = query.ToList();
            // Cells are taken in document order, and each run of four forms one province: full
            // name, short name, capital city, area code. The cell count must be a multiple of
            // four, since a trailing partial group would index past the end of cellList.
            for (int i = 0; i < cellList.Count;i+=4 )
            {
                Province province = new Province();
                province.ProvinceName = cellList[i].Data;
                province.ShortName = cellList[i + 1].Data;
                province.City = cellList[i + 2].Data;
                province.AreaCode = cellList[i + 3].Data;
                provinceList.Add(province);
            }
            
        }
        private void SearchShortNameButton_Click(object sender, RoutedEventArgs e)
        {
            string provinceName = ProvinceNameTextBox.Text;
            if (String.IsNullOrEmpty(provinceName))
            {
                MessageBox.Show("请输入省份全称查询简称和其他信息!");
                return;
            }
            SearchShortName(provinceName);
        }
        private void SearchShortName(string provinceName)
        {   
            int i;
            for (i = 0; i < provinceList.Count; i++)
            {
                // Exact, case-sensitive comparison, so input with extra surrounding spaces does
                // not match.
                if (provinceList[i].ProvinceName == provinceName)
                {
                    ShortNameTextBox.Text = provinceList[i].ShortName;
                    CityTextBox.Text = provinceList[i].City;
                    AreaCodeTextBox.Text = provinceList[i].AreaCode;
                    return;
                }
            }
            // Reached only when the loop ran to the end without returning, meaning no province
            // matched.
            if (i == provinceList.Count)
            {
                MessageBox.Show("查询失败！请输入合法的省份全称！");
                ProvinceNameTextBox.Text = "";
            }   
        }

        private void SearchProvinceNameButton_Click(object sender, RoutedEventArgs e)
        {
            string shortName = ShortNameTextBox.Text;
            if (string.IsNullOrEmpty(shortName))
            {
                MessageBox.Show("请输入省份简称查询全称和其他信息!");
                return;
            }
            SearchProvinceName(shortName);
        }
        private void SearchProvinceName(string shortName)
        {
            int i;
            for (i = 0; i < provinceList.Count; i++)
            {
                // A short name may hold alternatives separated by '/', so "A/B" splits into ["A",
                // "B"] and input "B" finds that province.
                string[] singleName = provinceList[i].ShortName.Split('/');
                for (int j = 0; j < singleName.Length; j++)
                {
                    if (singleName[j] == shortName)
                    {
                        // The full name goes into the name box, and the typed short name is left
                        // as entered.
                        ProvinceNameTextBox.Text = provinceList[i].ProvinceName;
                        CityTextBox.Text = provinceList[i].City;
                        AreaCodeTextBox.Text = provinceList[i].AreaCode;
                        return;
                    }
                }
            }
            if (i == provinceList.Count)
            {
                MessageBox.Show("查询失败！请输入合法的省份简称！");
                ShortNameTextBox.Text = "";
            } 
        }
        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            ProvinceNameTextBox.Text = "";
            ShortNameTextBox.Text = "";
            CityTextBox.Text = "";
            AreaCodeTextBox.Text = ""; 
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(ABOUT, "软件说明", MessageBoxButton.OK);
        }

    }
}
