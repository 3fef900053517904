/*
 * Loads four semicolon-separated catalogues from a Resources folder into lists that the XAML binds
 * to, and collects the chosen items in Spec. The constructor fills every list before it sets
 * DataContext to the window. The bindings therefore read finished lists, because plain List
 * properties give no change notice. Each Add handler takes the catalogue object from the clicked
 * element's DataContext, turns it into SpecItem rows and passes them to Dobavit, which appends
 * them to Spec in order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using Lotki.src.Models;
using Lotki.UserControls;

namespace Lotki
{
    public partial class MainWindow : Window
    {
        public List<Lotok> LotokList { get; set; }
        public List<KrepTip> KrepTipList { get; set; }
        public List<MetizGroup> MetizList { get; set; }
        public List<MontazGroup> MontazList { get; set; }
        /// <summary>
        /// An ObservableCollection, so rows added by Dobavit reach the bound view without
        /// rebinding.
        /// </summary>
        public ObservableCollection<SpecItem> Spec { get; set; }

        /// <summary>
        /// Reads the four catalogue files from the Resources folder beside the exe, the same way
        /// KrepItem.Foto builds its path.
        /// </summary>
        public MainWindow()
        {
            // The folder comes from the running process's main module, not the working directory,
            // and the backslashes are written literally.
            var str = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\Resources\\";
            this.LotokList = Katalog.ReadTable(str + "Lotki.csv").Rows.Cast<DataRow>().Select(r => new Lotok(r)).ToList();
            // GroupBy keeps each TipKreplenija in the order it first appears, and a type's rows
            // keep their file order even if types interleave.
            this.KrepTipList = Katalog.ReadTable(str + "Krepleniya.csv").Rows.Cast<DataRow>().Select(NovyjKrep)
                .GroupBy(k => k.TipKreplenija).Select(g => new KrepTip { Tip = g.Key, krepGroup = g.ToList() }).ToList();
            this.MetizList = Gruppy(str + "Metizy.csv").Select(g => new MetizGroup { Name = g.Key, Items = g.ToList() }).ToList();
            this.MontazList = Gruppy(str + "Montaz.csv").Select(g => new MontazGroup { Name = g.Key, Items = g.ToList() }).ToList();
            this.Spec = new ObservableCollection<SpecItem>();
            InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>
        /// One Metizy or Montaz group a Gruppa, its rows as SpecItem.
        /// </summary>
        private static IEnumerable<IGrouping<string, SpecItem>> Gruppy(string path)
        {
            // Grouping uses the trimmed first cell. The grouping is deferred until the
            // constructor's ToList forces it.
            return Katalog.ReadTable(path).Rows.Cast<DataRow>().GroupBy(r => r[0].ToString().Trim(), r => new SpecItem(r));
        }

        /// <summary>
        /// A Krepleniya row: eight named columns, then parts of two cells (article, name); a part
        /// with a blank article is left out.
        /// </summary>
        private static KrepItem NovyjKrep(DataRow row)
        {
            // These numeric cells are parsed with the current culture and have no blank check. An
            // empty cell gives DBNull, whose text is empty, and the parse throws.
            var krep = new KrepItem
            {
                TipKreplenija = row[0].ToString().Trim(),
                Artikul = row[1].ToString().Trim(),
                Naimenovanije = row[2].ToString().Trim(),
                Opisanije = row[3].ToString().Trim(),
                MaxShirina = Double.Parse(row[4].ToString()),
                Lotki = row[5].ToString().Trim(),
                MinJarus = int.Parse(row[6].ToString()),
                MaxJarus = int.Parse(row[7].ToString())
            };
            // The bound Length - 1 keeps nI + 1 in range. With 13 columns the pairs are 8–9 and
            // 10–11, and the unpaired cell 12 is skipped.
            for (int nI = 8; nI < row.ItemArray.Length - 1; nI += 2)
            {
                // A DBNull article gives an empty string here, so the pair is dropped even when
                // its name cell is filled.
                if (!String.IsNullOrEmpty(row[nI].ToString().Trim()))
                    krep.kreplenija.Add(new SpecItem { Artikul = row[nI].ToString().Trim(), Naimenovanije = row[nI + 1].ToString().Trim() });
            }
            return krep;
        }

        /// <summary>
        /// Every "Добавить" comes here: nothing selected adds nothing; else the item and its parts
        /// go into the specification and a popup says so.
        /// </summary>
        private void Dobavit(SpecItem item, params SpecItem[] chasti)
        {
            if (item == null)
            {
                return;
            }
            this.Spec.Add(item);
            foreach (var chast in chasti)
            {
                this.Spec.Add(chast);
            }
            new PopupTimer(this) { IsOpen = true };
        }

        private void DobavitLotok_Click(object sender, RoutedEventArgs e)
        {
            // With as, any other DataContext gives null, and Dobavit then adds nothing.
            var lotok = ((FrameworkElement)sender).DataContext as Lotok;
            this.Dobavit(lotok == null ? null : new LotokSpecItem
            {
                Artikul = lotok.LotokArtikul,
                Naimenovanije = lotok.LotokNaimenovanije,
                dlinna = lotok.LotokDlinna,
                Vysota = lotok.LotokVysota.ToString(),
                Shirina = lotok.LotokShirina.ToString(),
                Tip = lotok.LotokTip
            });
        }

        private void DobavitKrep_Click(object sender, RoutedEventArgs e)
        {
            // The fastener goes in first, then its parts in the order NovyjKrep read them.
            var krep = (KrepItem)((FrameworkElement)sender).DataContext;
            this.Dobavit(new SpecItem { Artikul = krep.Artikul, Naimenovanije = krep.Naimenovanije }, krep.kreplenija.ToArray());
        }

        private void DobavitMetiz_Click(object sender, RoutedEventArgs e)
        {
            // If SelectedSpecItem is null, Dobavit adds nothing and opens no popup.
            this.Dobavit(((MetizGroup)((FrameworkElement)sender).DataContext).SelectedSpecItem);
        }

        private void DobavitMontaz_Click(object sender, RoutedEventArgs e)
        {
            this.Dobavit(((MontazGroup)((FrameworkElement)sender).DataContext).SelectedSpecItem);
        }
    }
}
