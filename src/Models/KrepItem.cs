/*
 * Holds one KrepItem: text fields, width and tier limits, a list of SpecItem entries and nine size
 * tables, each keyed by a double and paired with a WPF Visibility flag of the same suffix. The
 * constructor makes every collection empty and sets each of those flags and the item's own
 * visibility to Collapsed. A new item therefore shows nothing until code switches a flag on. Foto
 * is computed from the running executable's folder and TipKreplenija, and Clone returns a shallow
 * copy. KrepTip gathers KrepItem objects under one Tip string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace Lotki.src.Models
{
    [Serializable]
    public class KrepItem : ICloneable
    {
        /// <summary>
        /// Must be non-null before Foto is read, because the Foto getter calls Trim on it and would
        /// throw NullReferenceException otherwise.
        /// </summary>
        public string TipKreplenija { get; set; }
        /// <summary>
        /// The getter takes the folder of the current process's main module file and appends
        /// Resources\FOTO, a fixed subfolder and the trimmed TipKreplenija, with no file extension.
        /// For example, an executable in C:\App with TipKreplenija " K1 " yields
        /// C:\App\Resources\FOTO\&lt;subfolder&gt;\K1.
        /// </summary>
        public string Foto
        {
            get
            {
                var str = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\Resources\\FOTO\\Крепления\\";

                return str + this.TipKreplenija.Trim();
            }
            set
            {
                this._foto = value;
            }
        }

        private String _foto { get; set; }
        public String Artikul { get; set; }
        public String Naimenovanije { get; set; }
        public string Opisanije { get; set; }

        public double MaxShirina { get; set; }
        public string Lotki { get; set; }
        public int MinJarus { get; set; }
        public int MaxJarus { get; set; }
        /// <summary>
        /// Created empty by the constructor, so items can be added at once without a null check.
        /// </summary>
        public List<SpecItem> kreplenija { get; set; }
        public Visibility visibility { get; set; }

        public KrepItem()
        {
            this.kreplenija = new List<SpecItem>();
            // Visibility.Visible is the enum's zero value, so without these assignments every flag
            // would start as Visible.
            this.visibility = Visibility.Collapsed;
            // All nine size tables start empty rather than null, so callers can add or look up
            // entries without a null check.
            this.RazmerXXX = new Dictionary<double, string>();
            this.RazmerXX = new Dictionary<double, string>();
            this.RazmerHHHH = new Dictionary<double, string>();
            this.RazmerHHH = new Dictionary<double, string>();
            this.RazmerHH = new Dictionary<double, string>();
            this.RazmerH = new Dictionary<double, string>();
            this.RazmerPPP = new Dictionary<double, string>();
            this.RazmerDDD = new Dictionary<double, string>();
            this.RazmerSS = new Dictionary<double, string>();

            this.RazmerXXX_V = Visibility.Collapsed;
            this.RazmerXX_V = Visibility.Collapsed;
            this.RazmerHHHH_V = Visibility.Collapsed;
            this.RazmerHHH_V = Visibility.Collapsed;
            this.RazmerHH_V = Visibility.Collapsed;
            this.RazmerH_V = Visibility.Collapsed;
            this.RazmerPPP_V = Visibility.Collapsed;
            this.RazmerSS_V = Visibility.Collapsed;
            this.RazmerDDD_V = Visibility.Collapsed;

        }
        /// <summary>
        /// Lookups in these tables need exact double equality. A key stored as 100 matches 100.0,
        /// but a computed value such as 99.99999 finds nothing.
        /// </summary>
        private Dictionary<double, string> _razmerXXX { get; set; }
        public Dictionary<double, string> RazmerXXX
        {
            get
            {
                return this._razmerXXX;
            }
            set
            {
                this._razmerXXX = value;
            }
        }

        private Dictionary<double, string> _razmerSS { get; set; }
        public Dictionary<double, string> RazmerSS
        {
            get
            {
                return this._razmerSS;
            }
            set
            {
                this._razmerSS = value;
            }
        }
        private Dictionary<double, string> _razmerXX { get; set; }
        public Dictionary<double, string> RazmerXX
        {
            get
            {
                return this._razmerXX;
            }
            set
            {
                this._razmerXX = value;
            }
        }

        private Dictionary<double, string> _razmerHHHH { get; set; }
        public Dictionary<double, string> RazmerHHHH
        {
            get
            {
                return this._razmerHHHH;
            }
            set
            {
                this._razmerHHHH = value;
            }
        }
        private Dictionary<double, string> _razmerDDD { get; set; }
        public Dictionary<double, string> RazmerDDD
        {
            get
            {
                return this._razmerDDD;
            }
            set
            {
                this._razmerDDD = value;
            }
        }

        private Dictionary<double, string> _razmerHHH { get; set; }
        public Dictionary<double, string> RazmerHHH
        {
            get
            {
                return this._razmerHHH;
            }
            set
            {
                this._razmerHHH = value;
            }
        }

        private Dictionary<double, string> _razmerHH { get; set; }
        public Dictionary<double, string> RazmerHH
        {
            get
            {
                return this._razmerHH;
            }
            set
            {
                this._razmerHH = value;
            }
        }

        private Dictionary<double, string> _razmerH { get; set; }
        public Dictionary<double, string> RazmerH
        {
            get
            {
                return this._razmerH;
            }
            set
            {
                this._razmerH = value;
            }
        }

        private Dictionary<double, string> _razmerPPP { get; set; }
        public Dictionary<double, string> RazmerPPP
        {
            get
            {
                return this._razmerPPP;
            }
            set
            {
                this._razmerPPP = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, so reading Master before any assignment returns "" rather
        /// than null.
        /// </summary>
        private String _master { get; set; } = "";
        public string Master
        {
            get
            {
                return this._master;
            }
            set
            {
                this._master = value;
            }
        }


        /// <summary>
        /// The class does not implement INotifyPropertyChanged, so setting this raises no change
        /// notification. A WPF binding reads the value when it binds but is not told of later
        /// changes.
        /// </summary>
        private Visibility _razmerH_V { get; set; }
        public Visibility RazmerH_V
        {
            get
            {
                return this._razmerH_V;
            }
            set
            {
                this._razmerH_V = value;
            }
        }
        private Visibility _razmerPPP_V { get; set; }
        public Visibility RazmerPPP_V
        {
            get
            {
                return this._razmerPPP_V;
            }
            set
            {
                this._razmerPPP_V = value;
            }
        }
        private Visibility _razmerHH_V { get; set; }
        public Visibility RazmerHH_V
        {
            get
            {
                return this._razmerHH_V;
            }
            set
            {
                this._razmerHH_V = value;
            }
        }
        private Visibility _razmerHHH_V { get; set; }
        public Visibility RazmerHHH_V
        {
            get
            {
                return this._razmerHHH_V;
            }
            set
            {
                this._razmerHHH_V = value;
            }
        }
        private Visibility _razmerHHHH_V { get; set; }
        public Visibility RazmerHHHH_V
        {
            get
            {
                return this._razmerHHHH_V;
            }
            set
            {
                this._razmerHHHH_V = value;
            }
        }
        private Visibility _razmerDDD_V { get; set; }
        public Visibility RazmerDDD_V
        {
            get
            {
                return this._razmerDDD_V;
            }
            set
            {
                this._razmerDDD_V = value;
            }
        }
        private Visibility _razmerXXX_V { get; set; }
        public Visibility RazmerXXX_V
        {
            get
            {
                return this._razmerXXX_V;
            }
            set
            {
                this._razmerXXX_V = value;
            }
        }
        private Visibility _razmerSS_V { get; set; }
        public Visibility RazmerSS_V
        {
            get
            {
                return this._razmerSS_V;
            }
            set
            {
                this._razmerSS_V = value;
            }
        }
        private Visibility _razmerXX_V { get; set; }
        public Visibility RazmerXX_V
        {
            get
            {
                return this._razmerXX_V;
            }
            set
            {
                this._razmerXX_V = value;
            }
        }
        /// <summary>
        /// MemberwiseClone copies fields one level deep. The copy shares the same kreplenija list
        /// and the same nine dictionary instances with the original, so adding to a table in one
        /// shows up in the other, while reassigning a property on one does not.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Groups KrepItem objects that share the same Tip value.
    /// </summary>
    public class KrepTip
    {
        public string Tip { get; set; }
        public List<KrepItem> krepGroup { get; set; }

        /// <summary>
        /// The list starts empty, never null, for a KrepTip built through this constructor.
        /// </summary>
        public KrepTip()
        {
            this.krepGroup = new List<KrepItem>();
        }
    }
}
