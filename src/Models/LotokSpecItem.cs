/*
 * Extends SpecItem with height, width and type, each kept as text.
 */
namespace Lotki.src.Models
{
    public class LotokSpecItem : SpecItem
    {
        public string Vysota { get; set; }
        public string Shirina { get; set; }
        public string Tip { get; set; }
        public LotokSpecItem()
        {

        }
    }
}
