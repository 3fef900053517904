/*
 * Builds a Lotok from one DataRow by fixed column position. Columns 0 to 17 fill the tray, cover,
 * partition and fastener fields. Blank or DBNull text becomes an empty string, and blank number
 * cells leave their value null. From column 18 on, cells are read as triples that fill the
 * accessories list. The Serializable attribute allows an instance to be written by .NET binary
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Lotki.src.Models
{
    [Serializable]
    public class Lotok
    {
        public string LotokTip { get; set; }
        public string LotokArtikul { get; set; }
        public string LotokNaimenovanije { get; set; }
        public Double? LotokVysota { get; set; }
        public Double? LotokShirina { get; set; }
        public Double? LotokDlinna { get; set; }
        public Double? LotokTolhina { get; set; }
        public string LotokIspolnenije { get; set; }
        public string LotokFoto { get; set; }
        public string LotokOpisanije { get; set; }


        public string PeregorodkaNaimenovanije { get; set; }

        public string PeregorodkaArtikul { get; set; }

        public string PeregorodkaPhoto { get; set; }


        public string KryskaNaimenovanije { get; set; }
        public string KryskaArtikul { get; set; }
        public string KryskaPhoto { get; set; }

        public List<Tuple<String, String, String>> accessories { get; set; }

        public string MetizNaimenovanije { get; set; }
        public string MetizArtikul { get; set; }
        public string MetizPhoto { get; set; }
        /// <summary>
        /// Leaves every member null, including accessories, which only the DataRow constructor
        /// creates.
        /// </summary>
        public Lotok()
        {
        }
        /// <summary>
        /// Every text column is trimmed. A DBNull cell becomes "" instead of null, so later string
        /// comparisons need no null check.
        /// </summary>
        public Lotok(DataRow row) : this()
        {


            this.LotokTip = row.ItemArray[0] is DBNull ? "" : row.ItemArray[0].ToString().Trim();
            this.LotokArtikul = row.ItemArray[1] is DBNull ? "" : row.ItemArray[1].ToString().Trim();
            this.LotokNaimenovanije = row.ItemArray[2] is DBNull ? "" : row.ItemArray[2].ToString().Trim();
            // DBNull.ToString() returns an empty string, so a missing cell leaves the value null.
            // Non-empty text goes through Double.Parse with the current culture: "12.5" and "12,5"
            // parse differently depending on the system's decimal separator, and non-numeric text
            // throws FormatException out of the constructor.
            if (!String.IsNullOrEmpty(row.ItemArray[3].ToString().Trim()))
                this.LotokVysota = Double.Parse(row.ItemArray[3].ToString().Trim());
            if (!String.IsNullOrEmpty(row.ItemArray[4].ToString().Trim()))
                this.LotokShirina = Double.Parse(row.ItemArray[4].ToString().Trim());
            if (!String.IsNullOrEmpty(row.ItemArray[5].ToString().Trim()))
                this.LotokDlinna = Double.Parse(row.ItemArray[5].ToString().Trim());
            if (!String.IsNullOrEmpty(row.ItemArray[6].ToString().Trim()))
                this.LotokTolhina = Double.Parse(row.ItemArray[6].ToString().Trim());
            this.LotokIspolnenije = row.ItemArray[7] is DBNull ? "" : row.ItemArray[7].ToString().Trim();
            this.LotokFoto = row.ItemArray[8] is DBNull ? "" : row.ItemArray[8].ToString().Trim();
            this.KryskaNaimenovanije = row.ItemArray[9] is DBNull ? "" : row.ItemArray[9].ToString().Trim();
            // "#N/A" is the spreadsheet's lookup-error text and is stored as an empty article
            // number.
            this.KryskaArtikul = (row.ItemArray[10] is DBNull || row.ItemArray[10].ToString() == "#N/A") ? "" : row.ItemArray[10].ToString().Trim();
            this.KryskaPhoto = row.ItemArray[11] is DBNull ? "" : row.ItemArray[11].ToString().Trim();
            this.PeregorodkaNaimenovanije = row.ItemArray[12] is DBNull ? "" : row.ItemArray[12].ToString().Trim();
            this.PeregorodkaArtikul = (row.ItemArray[13] is DBNull || row.ItemArray[13].ToString() == "#N/A") ? "" : row.ItemArray[13].ToString().Trim();
            this.PeregorodkaPhoto = row.ItemArray[14] is DBNull ? "" : row.ItemArray[14].ToString().Trim();
            this.MetizNaimenovanije = row.ItemArray[15] is DBNull ? "" : row.ItemArray[15].ToString().Trim();
            this.MetizArtikul = (row.ItemArray[16] is DBNull || row.ItemArray[16].ToString() == "#N/A") ? "" : row.ItemArray[16].ToString().Trim();
            this.MetizPhoto = row.ItemArray[17] is DBNull ? "" : row.ItemArray[17].ToString().Trim();

            // The bound Length - 2 keeps nI + 2 inside the row. With 24 columns, nI takes 18 and
            // 21 and reads up to column 23. With 23 columns, only nI = 18 runs, and columns 21 and
            // 22 are ignored as an incomplete triple.
            this.accessories = new List<Tuple<string, string, string>>();
            for (int nI = 18; nI < row.ItemArray.Length - 2; nI += 3)
            {
                // A group is kept only when its middle cell, the article number, is present, is
                // not "#N/A" and is not empty. A blank name or photo cell becomes an empty string.
                if (!(row.ItemArray[nI + 1] is DBNull) && !(row.ItemArray[nI + 1].ToString() == "#N/A") && !string.IsNullOrEmpty(row.ItemArray[nI + 1].ToString()))
                    this.accessories.Add(Tuple.Create(row.ItemArray[nI].ToString().Trim(), row.ItemArray[nI + 1].ToString().Trim(), row.ItemArray[nI + 2].ToString().Trim()));
            }
        }

    }
}
