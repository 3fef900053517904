namespace Lotki.src.Models
{
    /// <summary>
    /// Spec row that also records height, width and type, all stored as text.
    /// </summary>
    public class Sadf : SpecItem
    {
        public string Vysota { get; set; }
        public string Shirina { get; set; }
        public string Tip { get; set; }
        public Sadf()
        {

        }
    }
}
