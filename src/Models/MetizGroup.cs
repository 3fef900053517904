/*
 * Holds a named list of spec items behind a WPF collection view that hides items not matching
 * optional length, size and material filters. Assigning Items rebuilds the view and re-announces
 * the option lists, which are derived from Items. Changing any filter refreshes the view and
 * clears the selected item. The option lists are recomputed from Items on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace Lotki.src.Models
{
    [Serializable]
    public class MetizGroup : INotifyPropertyChanged
    {
        private List<SpecItem> _items;
        /// <summary>
        /// The view is not serialized, so it can be null; the filter setters reach it through ?.
        /// and skip the refresh in that case.
        /// </summary>
        [NonSerialized]
        private System.ComponentModel.ICollectionView _filteredItems;
        private double? _lengthFilter;
        private double? _sizeFilter;
        private string _materialFilter;
        private SpecItem _selectedSpecItem;

        public string Name { get; set; }
        public List<SpecItem> Items

        {
            get => _items;
            set
            {
                // A null assignment becomes an empty list. InitializeView runs before the
                // notifications so that listeners see the new view.
                _items = value ?? new List<SpecItem>();
                InitializeView();
                OnChanged(nameof(Items));
                OnChanged(nameof(LengthOptions));
                OnChanged(nameof(SizeOptions));
                OnChanged(nameof(MaterialOptions));
            }
        }

        public ICollectionView FilteredItems
        {
            get => _filteredItems;
            private set { _filteredItems = value; OnChanged(nameof(FilteredItems)); }
        }

        public double? LengthFilter
        {
            get => _lengthFilter;
            set
            {
                if (_lengthFilter != value)
                {
                    _lengthFilter = value;
                    OnChanged(nameof(LengthFilter));
                    // Refresh reruns FilterFunc over every item. The selection is cleared
                    // afterwards because the selected item may now be filtered out.
                    FilteredItems?.Refresh();
                    SelectedSpecItem = null;
                }
            }
        }

        public double? SizeFilter
        {
            get => _sizeFilter;
            set
            {
                if (_sizeFilter != value)
                {
                    _sizeFilter = value;
                    OnChanged(nameof(SizeFilter));
                    FilteredItems?.Refresh();
                    SelectedSpecItem = null;
                }
            }
        }

        public string MaterialFilter
        {
            get => _materialFilter;
            set
            {
                if (_materialFilter != value)
                {
                    _materialFilter = value;
                    OnChanged(nameof(MaterialFilter));
                    FilteredItems?.Refresh();
                    SelectedSpecItem = null;
                }
            }
        }

        public SpecItem SelectedSpecItem
        {
            get { return _selectedSpecItem; }
            set
            {
                if (_selectedSpecItem != value)
                {
                    _selectedSpecItem = value;
                    OnChanged(nameof(SelectedSpecItem));
                }
            }
        }

        /// <summary>
        /// Gives the distinct values sorted ascending, with a null dlinna kept and sorted first;
        /// for example, 40, null, 20, 40 gives null, 20, 40.
        /// </summary>
        public IEnumerable<double?> LengthOptions
            => Items?.Select(i => i.dlinna).Distinct().OrderBy(x => x) ?? Enumerable.Empty<double?>();

        public IEnumerable<double?> SizeOptions
            => Items?.Select(i => i.razmer).Distinct().OrderBy(x => x) ?? Enumerable.Empty<double?>();

        public IEnumerable<string> MaterialOptions
            => Items?.Select(i => i.Material).Distinct().OrderBy(x => x) ?? Enumerable.Empty<string>();

        public MetizGroup()
        {
            Items = new List<SpecItem>();
        }

        private void InitializeView()
        {
            // GetDefaultView returns the shared default view of this list instance, so this filter
            // also applies to any other binding that uses that default view.
            FilteredItems = CollectionViewSource.GetDefaultView(Items);
            FilteredItems.Filter = FilterFunc;
            FilteredItems.Refresh();
        }

        private bool FilterFunc(object obj)
        {
            if (!(obj is SpecItem item)) return false;

            // An unset filter matches everything. With LengthFilter 40, an item whose dlinna is
            // null is rejected, because null != 40 is true for nullable values. The match on
            // doubles is exact.
            if (LengthFilter.HasValue && item.dlinna != LengthFilter)
                return false;

            if (SizeFilter.HasValue && item.razmer != SizeFilter)
                return false;

            // A null or empty filter matches all materials; otherwise string != compares ordinally
            // and is case-sensitive.
            if (!string.IsNullOrEmpty(MaterialFilter) && item.Material != MaterialFilter)
                return false;

            return true;
        }


        /// <summary>
        /// The attribute targets the event's backing field, so subscribers are left out of
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

}
