/*
 * One province record built from four consecutive cells; MainPage searches these by name.
 */
namespace ChinaProvinceShortName
{
    public class Province
    {
        public string ProvinceName { get; set; }

        public string ShortName { get; set; }

        public string City { get; set; }

        public string AreaCode { get; set; }       
    }
}
