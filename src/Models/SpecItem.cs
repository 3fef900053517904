using System;
using System.Data;

namespace Lotki.src.Models
{
    /// <summary>
    /// One row of the specification, and one item of a Metizy or Montaz catalogue group.
    /// </summary>
    [Serializable]
    public class SpecItem
    {
        public string Artikul { get; set; }
        public string Naimenovanije { get; set; }
        public string Material { get; set; }
        public Double? dlinna { get; set; }
        public Double? razmer { get; set; }
        public Double? brn { get; set; }
        public SpecItem()
        {
        }
        /// <summary>
        /// Reads a Metizy or Montaz row: Gruppa;Artikul;Naimenovanije;dlinna;razmer;Material;brn.
        /// Text cells become an empty string when DBNull. Numeric cells stay null when blank.
        /// </summary>
        public SpecItem(DataRow row) : this()
        {
            this.Artikul = row.ItemArray[1] is DBNull ? "" : row.ItemArray[1].ToString().Trim();
            this.Naimenovanije = row.ItemArray[2] is DBNull ? "" : row.ItemArray[2].ToString().Trim();
            if (!String.IsNullOrEmpty(row.ItemArray[3].ToString().Trim()))
                this.dlinna = Double.Parse(row.ItemArray[3].ToString().Trim());
            if (!String.IsNullOrEmpty(row.ItemArray[4].ToString().Trim()))
                this.razmer = Double.Parse(row.ItemArray[4].ToString().Trim());
            this.Material = row.ItemArray[5] is DBNull ? "" : row.ItemArray[5].ToString().Trim();
            if (!String.IsNullOrEmpty(row.ItemArray[6].ToString().Trim()))
                this.brn = Double.Parse(row.ItemArray[6].ToString().Trim());
        }
    }
}
