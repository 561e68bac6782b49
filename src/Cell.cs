/*
 * One Province.xml cell: its property attribute and Data element text.
 */
namespace ChinaProvinceShortName
{
    public class Cell
    {
        public string Property { get; set; }
        public string Data { get; set; }
    }
}
