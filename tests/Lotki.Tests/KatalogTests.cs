/*
 * Checks that Katalog.ReadTable and the row constructors turn catalogue text into Lotok and
 * SpecItem values. Hand-written rows go through temporary files, and the shipped Resources files
 * get a full pass.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Lotki.src.Models;
using Xunit;

namespace Lotki.Tests
{
    public class KatalogTests
    {
        private static DataTable Tablica(string text)
        {
            var path = Path.GetTempFileName();
            // WriteAllText's default UTF-8 matches the encoding ReadTable reads with.
            File.WriteAllText(path, text);
            return Katalog.ReadTable(path);
        }

        private static string Papka(string file)
        {
            // AppContext.BaseDirectory is the test output folder, so the shipped catalogues must
            // be copied there.
            return Path.Combine(AppContext.BaseDirectory, "Resources", file);
        }

        [Fact]
        public void TraysAreBuiltFromTheCatalogueText()
        {
            // The names c0 to c22 give 23 columns, and each row below has 23 cells. In the third
            // row the 17 semicolons put S3 at index 19, the cell that holds S1 in the first row.
            var header = string.Join(";", Enumerable.Range(0, 23).Select(n => "c" + n));
            var lotki = Tablica(header + "\n"
                + "Tip;A1;Lotok 1;50;100;;1;Isp;f;Kr;#N/A;kf;Pg;P1;pf;Mt;M1;mf;Soed;S1;sf;Zagl;Z1\n"
                + "Tip;A2;Lotok 2;80;200;3000;1;Isp;f;Kr;K2;kf;Pg;#N/A;pf;Mt;#N/A;mf;Soed;#N/A;sf;;\n"
                + "Tip;A3;Lotok 3" + new string(';', 17) + "S3;;;\n")
                .Rows.Cast<DataRow>().Select(r => new Lotok(r)).ToList();

            Assert.Equal(50, lotki[0].LotokVysota);
            Assert.Equal(100, lotki[0].LotokShirina);
            // The blank sixth cell should leave the length null, while row two's 3000 fills it.
            Assert.Null(lotki[0].LotokDlinna);
            Assert.Equal("", lotki[0].KryskaArtikul);
            Assert.Equal("P1", lotki[0].PeregorodkaArtikul);
            // Row one expects exactly one accessory tuple. Row two, with #N/A in that article
            // cell, expects none.
            Assert.Equal(Tuple.Create("Soed", "S1", "sf"), Assert.Single(lotki[0].accessories));
            Assert.Equal(3000, lotki[1].LotokDlinna);
            Assert.Equal(new[] { "K2", "", "" }, new[] { lotki[1].KryskaArtikul, lotki[1].PeregorodkaArtikul, lotki[1].MetizArtikul });
            Assert.Empty(lotki[1].accessories);
            Assert.Equal(Tuple.Create("", "S3", ""), Assert.Single(lotki[2].accessories));
        }

        [Fact]
        public void HardwareRowBecomesSpecItem()
        {
            var item = new SpecItem(Tablica("Gruppa;Artikul;Naimenovanije;dlinna;razmer;Material;brn\nGaika;GK6;Gaika M6;;6;Stal;2\n").Rows[0]);

            Assert.Equal("GK6", item.Artikul);
            Assert.Equal("Gaika M6", item.Naimenovanije);
            Assert.Null(item.dlinna);
            Assert.Equal(6, item.razmer);
            Assert.Equal("Stal", item.Material);
            Assert.Equal(2, item.brn);
        }

        [Fact]
        public void EveryShippedRowBuilds()
        {
            var lotki = Katalog.ReadTable(Papka("Lotki.csv"));
            Assert.Equal(24, lotki.Columns.Count);
            // Every shipped row must build without throwing and give a non-empty article.
            Assert.All(lotki.Rows.Cast<DataRow>(), r => Assert.NotEmpty(new Lotok(r).LotokArtikul));
            foreach (var file in new[] { "Metizy.csv", "Montaz.csv" })
            {
                Assert.All(Katalog.ReadTable(Papka(file)).Rows.Cast<DataRow>(), r => Assert.NotEmpty(new SpecItem(r).Artikul));
            }
        }
    }
}
